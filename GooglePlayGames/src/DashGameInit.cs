/*
 * Brings the scene's parts up on demand: each INIT_ event activates one named child of this
 * object, and DESTROY_SCENE destroys the object together with every child under it. Each handler
 * touches only its own child, so nothing here fixes an order between the events.
 */
using UnityEngine;

public class DashGameInit : BaseMonoBehaviour, F_EventListener
{
	public const string INIT_UTIL 		= "INIT_UTIL";
	public const string INIT_DASH_CAM 	= "INIT_DASH_CAM";
	public const string INIT_GAMEMANAGER = "INIT_GAMEMANAGER";
	public const string INIT_GAME_CAMERA = "INIT_GAME_CAMERA";
	public const string DESTROY_SCENE 	= "DESTROY_SCENE";
	public const string INIT_AWAKE		= "initAwake";

	private GameObject topParent;

	private const string UTILS 		= "Utils";
	private const string DASH_CAM 	= "DashCam";
	private const string GAME_CAMERA 	= "GameCamera";
	private const string GAMEMANAGER	= "GameManager";
	
	public static bool GameRestarted = false;
	//-----------------------------------------------
	private void Awake()
	{
		topParent = gameObject;
		F_Event.RegisterEventListener(INIT_UTIL, this, handleInitUtil);
		F_Event.RegisterEventListener(INIT_DASH_CAM, this, handleInitDashCam);
		F_Event.RegisterEventListener(INIT_GAME_CAMERA, this, handleInitGameCamera);
		F_Event.RegisterEventListener(INIT_GAMEMANAGER, this, handleInitGameManager);
		F_Event.RegisterEventListener(DESTROY_SCENE, this, handleDestroyScene);
	}
	//-----------------------------------------------
	private void OnDestroy()
	{
		// Takes the handlers off the bus so later events do not reach a destroyed object.
		F_Event.RemoveListener(this);
	}
	//-------------------------------------------------
	private void handleInitUtil(EventParamsInfo epi)
	{
		ActivateChild(UTILS);
	}
	//-----------------------------------------------
	private void handleInitDashCam(EventParamsInfo epi)
	{
		ActivateChild(DASH_CAM);
	}
	//-----------------------------------------------
	private void handleInitGameCamera(EventParamsInfo epi)
	{
		ActivateChild(GAME_CAMERA);
	}
	//-----------------------------------------------
	private void handleInitGameManager(EventParamsInfo epi)
	{
		ActivateChild(GAMEMANAGER);
	}
	//-----------------------------------------------
	private void handleDestroyScene(EventParamsInfo epi)
	{
		// Destroying the top object takes all of its children with it, including any that were
		// activated by the init events.
		Destroy(topParent);
	}
	//-----------------------------------------------
	private void ActivateChild(string name)
	{
		// The name must match a direct child of this object; otherwise Transform.Find returns null
		// and this call throws. Activating a child that is already active changes nothing.
		topParent.transform.Find(name).gameObject.SetActive(true);
	}
}
