using UnityEngine;

public class DashGameInit : BaseMonoBehaviour, F_EventListener
{
	/// <summary>
	/// Event names for each start-up step. Listeners must register under these exact strings.
	/// </summary>
	public const string INIT_UTIL 		= "INIT_UTIL";
	public const string INIT_DASH_CAM 	= "INIT_DASH_CAM";
	public const string INIT_GAMEMANAGER = "INIT_GAMEMANAGER";
	public const string INIT_GAME_CAMERA = "INIT_GAME_CAMERA";
	public const string DESTROY_SCENE 	= "DESTROY_SCENE";
	public const string INIT_AWAKE		= "initAwake";

	private GameObject topParent;

	/// <summary>
	/// Child object names. They must match the scene hierarchy for lookups by name to succeed.
	/// </summary>
	private const string UTILS 		= "Utils";
	private const string DASH_CAM 	= "DashCam";
	private const string GAME_CAMERA 	= "GameCamera";
	private const string GAMEMANAGER	= "GameManager";
	
	/// <summary>
	/// Static, so it outlives scene loads within the process and keeps its value until set again.
	/// </summary>
	public static bool GameRestarted = false;
	//-----------------------------------------------
	private void Awake()
	{
	}
	//-----------------------------------------------
	private void OnDestroy()
	{
	}
	//-------------------------------------------------
	private void handleInitUtil(EventParamsInfo epi)
	{
	}
	//-----------------------------------------------
	private void handleInitDashCam(EventParamsInfo epi)
	{
	}
	//-----------------------------------------------
	private void handleInitGameCamera(EventParamsInfo epi)
	{
	}
	//-----------------------------------------------
	private void handleInitGameManager(EventParamsInfo epi)
	{
	}
	//-----------------------------------------------
	private void handleDestroyScene(EventParamsInfo epi)
	{
	}
	//-----------------------------------------------
	private void ActivateChild(string name)
	{
	}
}
