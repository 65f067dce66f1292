using System.Collections.Generic;

/// <summary>
/// The race scene's layout: each racer's arc of splines, by rank. The player's arc holds the
/// track's splines.
/// </summary>
public class SceneSetup : SingletonManager<SceneSetup>
{
	public enum Rank
	{
		PLAYER
	}

	public Dictionary<Rank, TrackArc> Arcs = new Dictionary<Rank, TrackArc>();

	protected override void Awake()
	{
		base.Awake();
		TrackArc playerArc = new TrackArc();
		playerArc.Spline = FindObjectsOfType<Spline>();
		Arcs[Rank.PLAYER] = playerArc;
	}
}
