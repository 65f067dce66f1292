using UnityEngine;

/// <summary>
/// A screen of the menus, switched by F_StateManager. A panel is loaded once it is enabled; Open
/// shows it and runs SetupPanel, Close hides it. Subclasses fill in SetupPanel.
/// </summary>
public class F_Panel : BaseMonoBehaviour
{
	public bool isStatic;
	public GameObject[] crossSceneElements = new GameObject[0];

	public bool PanelLoaded { get; set; }

	/// <summary>
	/// Nothing is drawn, so the panel's bounds are an empty box at its position.
	/// </summary>
	public Bounds bounds
	{
		get { return new Bounds(transform.position, Vector3.zero); }
	}

	private void OnEnable()
	{
		PanelLoaded = true;
	}

	public virtual void SetupPanel()
	{
	}

	public void Open()
	{
		gameObject.SetActive(true);
		SetupPanel();
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Runs what was stacked up for the panel while it was closed; nothing in the game stacks
	/// anything, so there is nothing to run.
	/// </summary>
	public void executeRingStack()
	{
	}

	public Transform FindInChildren(string childName)
	{
		foreach (Transform child in GetComponentsInChildren<Transform>(true))
		{
			if (child.name == childName)
				return child;
		}
		return null;
	}
}
