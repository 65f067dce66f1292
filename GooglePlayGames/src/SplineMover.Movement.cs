using System.Collections;
using UnityEngine;

/// <summary>
/// The mover's run along its spline: each frame, while moving, it goes actualMoveSpeed × deltaTime
/// further along the nodes of currentSpline, from currentNode toward the next one. At the last node
/// it goes on to the spline of the next spline group, telling of the new tile (NEWTILE); where no
/// group follows, it stops and calls the no-node callback. The scroll and dead-end events start and
/// stop it.
/// </summary>
public partial class SplineMover
{
	/// <summary>
	/// The speed along the spline, set at once without easing. Any speed but 0 sets the mover
	/// moving.
	/// </summary>
	public float speed
	{
		get { return actualMoveSpeed; }
		set
		{
			targetSpeed = value;
			actualMoveSpeed = value;
			moving = (value != 0);
		}
	}

	protected override void Awake()
	{
		base.Awake();
		F_Event.RegisterEventListener(START_SCROLL, this, StartScrolling);
		F_Event.RegisterEventListener(STOP_SCROLL, this, StopScrolling);
		F_Event.RegisterEventListener(ChoiceGroup.DEAD_END, this, DeadEndEvent);
	}

	/// <summary>
	/// Puts the mover on the spline's first node; the position is set apart, by SetCurrentPos.
	/// </summary>
	public void SetSpline(Spline spline)
	{
		currentSpline = spline;
		currentNode = spline.nodes[0];
	}

	/// <summary>
	/// Places the mover at the position, going on from the current spline's node nearest to it.
	/// </summary>
	public void SetCurrentPos(Vector3 position)
	{
		transform.position = position;
		Node nearest = currentSpline.nodes[0];
		foreach (Node node in currentSpline.nodes)
		{
			if ((node.transform.position - position).magnitude < (nearest.transform.position - position).magnitude)
				nearest = node;
		}
		currentNode = nearest;
	}

	void Update()
	{
		if (!moving)
			return;

		AdjustSpeed();
		float step = actualMoveSpeed * Time.deltaTime;
		while (step > 0f)
		{
			int next = currentNode.nodeIndex + 1;
			SplineGroup group = currentSpline.splineGroup;
			if (next >= currentSpline.nodes.Count && group != null && group.nextGroup != null)
			{
				// On to the next tile's spline in the same place of its group.
				currentSpline = group.nextGroup.splines[Mathf.Min(group.splines.IndexOf(currentSpline), group.nextGroup.splines.Count - 1)];
				currentNode = currentSpline.nodes[0];
				F_EventManager.SendEvent(NEWTILE, new EventParamsInfo(group.nextGroup) { sender = gameObject });
				continue;
			}
			if (next >= currentSpline.nodes.Count)
			{
				// The spline has run out of nodes: rest on the last one.
				moving = false;
				if (NoNodeCallback != null)
					NoNodeCallback();
				return;
			}

			Vector3 toNext = currentSpline.nodes[next].transform.position - transform.position;
			float distance = toNext.magnitude;
			if (distance > step)
			{
				transform.position += toNext * (step / distance);
				ApplyRotation(toNext);
				return;
			}

			transform.position = currentSpline.nodes[next].transform.position;
			currentNode = currentSpline.nodes[next];
			step -= distance;
		}
	}

	/// <summary>
	/// While the hovercraft is invincible, the time it has left is at least the acceleration
	/// penalty saved by SetAccelerationPenaltyDuration.
	/// </summary>
	private void RefreshInvincibilityTimeRemaining()
	{
		HovercraftController hovercraft = HovercraftController.Instance;
		if (hovercraft.controlState == HovercraftController.ControlState.Invincible)
			hovercraft.invincibilityTimeRemaining = Mathf.Max(hovercraft.invincibilityTimeRemaining, accelerationPenaltyDuration);
	}

	/// <summary>
	/// Each frame of a lane change, looks for a collider on the obstacle layer within fudgeRadius.
	/// The first one found is kept as the one to bounce off, and the lane change ends there.
	/// </summary>
	private IEnumerator CheckForLaneChangeObstaclesNEW()
	{
		while (changingLanes)
		{
			foreach (Collider obstacle in FindObjectsOfType<Collider>())
			{
				if (obstacle.gameObject.layer == obstacleLayer && (obstacle.transform.position - transform.position).magnitude < fudgeRadius)
				{
					bounceCollider = obstacle;
					bouncingOffObstacle = true;
					changingLanes = false;
					break;
				}
			}
			yield return null;
		}
	}

	/// <summary>
	/// Waits for Start (which sets the mover's own spline up) and for a spline group marked as the
	/// starting one, then snaps the mover to the start of that group's spline number
	/// startSplineIndex.
	/// </summary>
	private IEnumerator AttachCoroutine()
	{
		yield return null;
		SplineGroup startingGroup = null;
		while (startingGroup == null)
		{
			foreach (SplineGroup group in FindObjectsOfType<SplineGroup>())
			{
				if (group.isStartingGroup)
					startingGroup = group;
			}
			if (startingGroup == null)
				yield return null;
		}
		SnapToNode(startingGroup.splines[startSplineIndex], 0, 1, 0f);
	}

	/// <summary>
	/// Uses up one revive and keeps the hovercraft invincible until its time runs out, then puts it
	/// back on the ground.
	/// </summary>
	private IEnumerator RevivePlayer()
	{
		HovercraftController hovercraft = HovercraftController.Instance;
		if (StateManager.Instance.invincibleReviveRevivesRemaining > 0)
			StateManager.Instance.invincibleReviveRevivesRemaining--;
		while (hovercraft.invincibilityTimeRemaining > 0f)
		{
			hovercraft.invincibilityTimeRemaining -= Time.deltaTime;
			yield return null;
		}
		hovercraft.invincibilityTimeRemaining = 0f;
		hovercraft.SetControlState(HovercraftController.ControlState.Grounded, false);
	}

	/// <summary>
	/// Turns the stopped mover, at rotateSpeed, until it faces along its spline.
	/// </summary>
	private IEnumerator RotateTowardPressure()
	{
		Vector3 along = currentSpline.nodes[currentNode.nodeIndex + 1].transform.position - currentSpline.nodes[currentNode.nodeIndex].transform.position;
		while (Vector3.Angle(transform.forward, along) > 1f)
		{
			ApplyRotation(along);
			yield return null;
		}
	}
}
