using FathomUtils;
using FathomUtils.Analytics;

using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/*
	Summary Screen, launched when a user fails the track and ends the game.
	
	This screen displays overall results for the player's play session. Information presented includes:
	
		 + Overall Score
		 + Score Multiplier (if any)
		 + Gold collected
		 + Gold multiplier (if any)
		 
	Lower overall, there is a row of 3 battons, each representing an action becuase available at this stage:
	
		 A) Home. Celebration Death - Travel to the home screen, possibly unlocking a CelebrationDeath.
		 B) Replay. Replay the last track presented (the current user speed, track, rider and glider are retained).
		 C) Leaderboards. Displays the leaderboard-specific screen.
		 
	Format of the screen (based on the screenshot on POR):

	
	+-------------------------------------------------------+
	|                 GamesummaryScreen GUI                 |
	|+-----------------------------------------------------+|
	||          SummaryPlayerFrame			[button:play]  ||
	||   +------------------------------+                  ||	
	||   |      player animation        |        [total    ||
	||   | (loops full end goal anim    |         number   ||
	||   |     with no falling/death)   |         [plus    ||
	||   .........................................          << -score
	||    combo/multiplier                                      -coins
	||                 info                            .....  || <<------ count up anims
	||                                          [nbr][multi] ||
	||   display z high score     >-----------------[ X2  ] ||
	||      (if present)                            [  icon]||
	||                                              [gold  ]||
	||	                                                   ||
	||  [shop][replay][x2 gold]                             ||   << change to 3-up button row
	||  [buttons]                                            ||
	||Special College Kudos [star] [star] [star]             ||	<<--- textual display under container
	||by track type
	|+-----------------------------------------------------+|
	+-------------------------------------------------------+
	
*/
public partial class SummaryScreen : F_Panel, F_EventListener
{
	// ------ EVENT NAME CONSTANTS -----------
	public const string GAMESUMMARY_SCREEN_ACTIVE			= "GamesummaryScreen";
	 

	public const string RIDER_IN_DISPLAYED					= "SummaryRiderInDisplayed";

	public const string SCORE_TEXT_DISPLAYED				= "SummaryScoreTextDisplayed";
	public const string SCORE_BONUS_DISPLAYED				= "SummaryScoreBonusDisplayed";
	public const string SCORE_PERCENTAGE_DISPLAYED			= "SummaryScorePercentageDisplayed";
	public const string SCORE_SUMMARY_1_DISPLAYED			= "SummaryScoreSummary1Displayed";
	public const string SCORE_SUMMARY_2_DISPLAYED			= "SummaryScoreSummary2Displayed";

	public const string COIN_TEXT_DISPLAYED					= "SummaryCoinTextDisplayed";
	public const string COIN_BONUS_DISPLAYED				= "SummaryCoinBonusDisplayed";
	public const string COIN_PERCENTAGE_DISPLAYED			= "SummaryCoinPercentageDisplayed";
	public const string COIN_SUMMARY_1_DISPLAYED			= "SummaryCoinSummary1Displayed";
	public const string COIN_SUMMARY_2_DISPLAYED			= "SummaryCoinSummary2Displayed";

	public const string SUGGESTION_DISPLAYED				= "SummarySuggestionDisplayed";
	public const string SHARE_DISPLAYED						= "SummaryShareDisplayed";

	// For event leaderboard tracking
	private const string	EVENTS_PARTICIPATED_KEY			= "EVENTS_PARTICIPATED";

	// constants
	public const float highscoreZOffset = -100.0f;
	/// <summary>
	/// Lengths of the score and coin count-up animations; the coin count gets less time than the
	/// score.
	/// </summary>
	private const float SCORE_COUNT_DURATION				= 1.5f;
	private const float COIN_COUNT_DURATION					= 1.0f;
	/// <summary>
	/// Standard .NET "N0" pattern: group separators and no decimals. With the ',' separator set in
	/// SetupNumberFormat, 1234567 prints as "1,234,567".
	/// </summary>
	private const string NUMBER_FORMAT 						= "N0";
	/// <summary>
	/// Inventory id looked up in CoinDoublerOnClick; the player must already hold this item for the
	/// doubler to be consumed.
	/// </summary>
	private const string COINDOUBLER_PRODUCTID 				= "spdash.boosts.coindoubler";

	// score/coins anims
	[SerializeField] GameObject mainRoot;
	[SerializeField] GameObject scoreRoot;

	[SerializeField] F_AnimatorGroup upperDockAnimGroup;
	[SerializeField] F_AnimatorGroup lowerDockAnimGroup;
	[SerializeField] F_Animator starContainerAnimator;
	[SerializeField] F_Animator playerContainerAnimator;
	[SerializeField] F_Animator scoreTextAnimator;
	[SerializeField] F_Animator scoreContainerAnimator;
	[SerializeField] F_Animator scoreMultiplierTextAnimator;
	[SerializeField] F_Animator scoreMultiplierIconAnimator;
	[SerializeField] F_Animator scoreMultiplierRayAnimator;
	[SerializeField] F_Animator coinTextAnimator;
	[SerializeField] F_Animator coinsContainerAnimator;
	[SerializeField] F_Animator coinIconAnimator;
	[SerializeField] F_Animator coinMultiplierTextAnimator;
	[SerializeField] F_Animator coinMultiplierIconAnimator;
	[SerializeField] F_Animator coinMultiplierRayAnimator;
	[SerializeField] F_Animator coinDoublerIconAnimator;
	
	[SerializeField] TextMeshPlus purchaseDoublerPromptText;
	[SerializeField] F_Animator purchaseDoublerContainerAnimator;
	[SerializeField] F_Animator purchaseDoublerPromptAnimator;
	
	[SerializeField] F_Animator socialContainerAnimator;
	[SerializeField] F_Animator socialPromptAnimator;

	[SerializeField] F_Button homeButton;
	[SerializeField] F_Button replayButton;
	[SerializeField] GameObject dockContainer;
	[SerializeField] F_Button leaderboardButton;

	// score summary display
	[SerializeField] TextMeshPlus score;
	[SerializeField] TextMeshPlus scoreMultiplier;
	
	// Gold Coins
	[SerializeField] TextMeshPlus coinQuantityCollectedText;
	[SerializeField] TextMeshPlus coinMultiplier;
	[SerializeField] F_Button coinDoublerButton;

	// formatting
	private NumberFormatInfo wholeNumbers;

	// player animation root reference
	[SerializeField] Transform playerMeshAnchor;
	GameObject riderRoot = null;
	Animator playerAnimator;
	
	[SerializeField] GameObject challengesContainer;
	
	[SerializeField] GameObject racePlacementGO;
	[SerializeField] TextMeshPlus racePlaceText;

	bool newHighScore = false;
	bool userProceeded = false;

	/// <summary>
	/// Story characters are cleared first so they don't stay in the summary scene. The delayed
	/// rider setup starts only when a rider definition with a base model prefab is selected,
	/// because SetupPlayer reads that prefab.
	/// </summary>
	void Start()
	{
		// remove the story character's from this scene
		if( StoryController.instance != null )
			StoryController.instance.CleanUpCharacters();
		
		if( (CharacterButton.selectedRiderDefinition != null) && (CharacterButton.selectedRiderDefinition.BaseModelPrefab != null) )
			StartCoroutine( CoDelaySetupPlayer() );
	}
	
	/// <summary>
	/// Hides every result container, then starts the animation coroutine that reveals them. The
	/// number format and listeners are set up before StartCoroutine, because a coroutine runs its
	/// first step at once.
	/// </summary>
	public override void SetupPanel()
	{
		PlayerInfo pi = PlayerInfo.Get();
				
		// hide child containers
		scoreContainerAnimator.gameObject.SetActive( false );
		coinsContainerAnimator.gameObject.SetActive( false );
		challengesContainer.SetActive( false );
		// Stays hidden until SetupRacePlaceDisplay finds a participating leaderboard event.
		racePlacementGO.SetActive( false );
		
		SetupNumberFormat();
		
		// set up event reception
		RegisterEvents();
		AddButtonListeners();
		
		StartCoroutine( CoHandleAnimation() );
		
		if( WingroveManager.instance != null )
			WingroveManager.instance.FadeInLoop("AcousticGuitar", 4.0f);			
	}
	
	private void SetupNumberFormat()
	{
		// A new NumberFormatInfo starts from invariant settings, so this grouping does not change
		// with the device's locale.
		wholeNumbers = new NumberFormatInfo();
		wholeNumbers.NumberDecimalDigits = 0;
		wholeNumbers.NumberGroupSeparator = ",";
	}
	
	private void RegisterEvents()
	{
		// Paired with RemoveListener in OnDestroy; this event drives CoinDoublerGranted.
		F_EventController.instance.AddEventListener( PlayerInfo.COIN_DOUBLE_GRANTED, this, CoinDoublerGranted );
	}
	
	private void AddButtonListeners()
	{
		AddButtonClickListener( homeButton,					HomeButtonOnClick );
		AddButtonClickListener( replayButton,				ReplayButtonOnClick );
		AddButtonClickListener( leaderboardButton,			LeaderboardButtonOnClick );
		AddButtonClickListener( coinDoublerButton, 			CoinDoublerOnClick );
	}
	
	/// <summary>
	/// A score equal to the personal best also counts as new. The flag is only ever set here, never
	/// cleared.
	/// </summary>
	private void DetermineIfNewHighScore()
	{
		if( ScoreGameLogic.instance.GetScore( ScoreGameLogic.ScoreValues.SCORE_COMPLETE ) >= PlayerInfo.Get().Personalbest )
			newHighScore = true;
	}
	
	/// <summary>
	/// Uploads the same final score to each of the four day events separately. An event that is
	/// missing or ENDED is skipped without affecting the others.
	/// </summary>
	private void SaveEventLeaderboardScore()
	{
		EventController eventCont = EventController.instance;
		
		if(  eventCont != null )
		{
			var evt = eventCont.GetEvent( "Day1" );

			if( evt != null && evt.status != EventParamInfo.Status.ENDED )
			{
				string score = ScoreGameLogic.instance.GetScore( ScoreGameLogic.ScoreValues.SCORE_COMPLETE ).ToString();
				eventCont.UploadEvent( "Day1", EventController.ProcessDependentPoints(score), EventController.UseDependentPoints() );
			}
			
			evt = eventCont.GetEvent( "Day2" );
			
			if( evt != null && evt.status != EventParamInfo.Status.ENDED )
			{
				string score = ScoreGameLogic.instance.GetScore( ScoreGameLogic.ScoreValues.SCORE_COMPLETE ).ToString();
				eventCont.UploadEvent( "Day2", EventController.ProcessDependentPoints(score), EventController.UseDependentPoints() );
			}
			
			evt = eventCont.GetEvent( "Day3" );
			
			if( evt != null && evt.status != EventParamInfo.Status.ENDED )
			{
				string score = ScoreGameLogic.instance.GetScore( ScoreGameLogic.ScoreValues.SCORE_COMPLETE ).ToString();
				eventCont.UploadEvent( "Day3", EventController.ProcessDependentPoints(score), EventController.UseDependentPoints() );
			}
			
			evt = eventCont.GetEvent( "Day4" );
			
			if( evt != null && evt.status != EventParamInfo.Status.ENDED )
			{
				string score = ScoreGameLogic.instance.GetScore( ScoreGameLogic.ScoreValues.SCORE_COMPLETE ).ToString();
				eventCont.UploadEvent( "Day4", EventController.ProcessDependentPoints(score), EventController.UseDependentPoints() );
			}
		}
	}
	
	/// <summary>
	/// Call once per button. Each call adds one more subscription, so a repeat would fire the click
	/// and highlight handlers twice.
	/// </summary>
	private void AddButtonClickListener( F_Button button, Action<F_Button> listener )
	{
		button.Clicked += listener;
		button.PointerEnter += ButtonHighlightHandler;
		button.PointerExit += ButtonHighlightHandler;
		button.PointerUp += ButtonHighlightHandler;
		button.PointerDown += ButtonHighlightHandler;
	}
	
	protected override void OnDestroy()
	{
		// Undoes RegisterEvents; skipped when no event controller instance exists.
		if( F_EventController.instance != null )
			F_EventController.instance.RemoveListener( this );
		
		// Leaving the summary, the race's scene goes.
		F_EventManager.SendEvent( DashGameInit.DESTROY_SCENE );
		base.OnDestroy();
	}
	
	/*
	 _____ _               _            _     
	/  __ \ |             | |          | |    
	| /  \/ |__   ___  ___| | _____  __| |    
	| |   | '_ \ / _ \/ __| |/ / _ \/ _` |    
	| \__/\ | | |  __/ (__|   <  __/ (_| |    
	 \____/_| |_|\___|\___|_|\_\___|\__,_|    
                                          
	*/
	private void ReactivateMainRoot()
	{
		// enable the score root, where this all lives
		scoreRoot.SetActive( true );
		
		// reactivate MainRoot
		mainRoot.SetActive( true );
	}
	
	private void DeactivateScoreRoots()
	{
		// disable the score root, where this all lives
		scoreRoot.SetActive( false );
	}
	
	// disable the root holding the learderboard screen
	private void DeactivateCoinRoots()
	{
		// TopGameClientController's object is hidden, then enabled turns this SummaryScreen
		// component back on.
		TopGameClientController.instance.SetActive( false );
		
		// enable the Leaderboard's Socieal Controller
		enabled = true;
	}
	
	void OnHighscoreActivate( EventParamsInfo epi )
	{
		// The offset is applied as the Y rotation, so the rider turns -100 degrees while the high
		// score shows. riderRoot exists only after OnRiderCreated has run.
		riderRoot.transform.eulerAngles = new Vector3( 0.0f, highscoreZOffset, 0.0f );
	}
	
	void OnHighscoreDeactivate( EventParamsInfo epi )
	{
		// Resets to zero rotation rather than restoring an earlier angle.
		riderRoot.transform.eulerAngles = new Vector3( 0.0f, 0.0f, 0.0f );
	}

	
	/*
	 _____               _   _                   
	/  __ \             | | (_)                  
	| /  \/ ___  _ __ ___| |_ _  ___  _ __  ___  
	| |    / _ \| '__/ _ \ __| |/ _ \| '_ \/ __| 
	| \__/\ (_) | | |  __/ |_| | (_) | | | \__ \ 
	 \____/\___/|_|  \___|\__|_|\___/|_| |_|___/ 
	                                             
	*/	
	
	private void ReplayButtonOnClick( F_Button button )
	{
		// Music stops before the replay coroutine starts.
		if( AudioController.instance != null )
			AudioController.instance.StopMusic();

		StartCoroutine( CoHandleReplayButtonOnClick() );			
	}
		
	private void LeaderboardButtonOnClick( F_Button button )
	{
		// The leaderboard button opens the prize centre panel.
		F_PanelManager.Instance.OpenPanel( F_PanelManager.PRIZE_CENTER );
	}
	
	private void MapButtonOnClick( F_Button button )
	{
		// Back to the world map, the music stopped as for the other ways out.
		if( AudioController.instance != null )
			AudioController.instance.StopMusic();
		F_PanelManager.Instance.OpenPanel( typeof(WorldDrumScreen).Name );
	}
	
	/*
	 _____                           _     
	/  ___|                         | |    
	\ `--.  ___  ___ ___  _ __   __| | ___
	 `--. \/ _ \/ __/ _ \| '_ \ / _` |/ __|
	/\__/ /  __/ (_| (_) | | | | (_| |\__ \
	\____/ \___|\___\___/|_| |_|\__,_||___/
	*/
	private void CoinDoublerOnClick( F_Button button )
	{
		// Consumes the coin doubler item from inventory. The button is hidden straight after, so
		// it cannot be consumed twice from this screen.
		PlayerInfo pi = PlayerInfo.Get();
		int productIndex = pi.GetInventoryItemProductIndexById( COINDOUBLER_PRODUCTID );
		
		StoreController.ConsumeItem( pi.inventoryItemList[productIndex] );
		
		button.gameObject.SetActive( false );
	}
	
	private void CoinDoublerGranted( EventParamsInfo epi )
	{
		// when we get this event, try to refresh...
		coinMultiplier.text = "X";
		// Count text is reset along with the multiplier, then the coin window is refreshed after
		// the grant.
		coinQuantityCollectedText.text = "0";
		UICoinController.instance.UpdateCoinsWindow();
	}
	

	
	/*
	______              _     
	|  _  \            | |    
	| | | |__ _ ___  __| |__  
	| | | / _` / __|/ _` '_ \ 
	| |/ / (_| \__ \ (_| | | |
	|___/ \__,_|___/\__,_| |_|
	                          
	*/
	private void DashOnClick( F_Button button )
	{
		// Only stops the music; no panel change happens here.
		if( AudioController.instance != null )
			AudioController.instance.StopMusic();
	}
	
	void SetupRacePlaceDisplay()
	{
		// The placement row is shown only while a participating leaderboard event name is
		// returned.
		string curEventName = EventController.instance.GetParticipatingLeaderboardEventName();
		
		if( curEventName != "" )
		{
			// show the race place display
			racePlacementGO.SetActive( true );
			
			// get the NPCBot data
			List<NPCBot> npcData = EventController.instance.avgRatedBots;

			// sort it
			npcData.Sort( delegate( NPCBot bot1, NPCBot bot2 ) {

				// The comparison orders bots by descending score. List.Sort works in place, so
				// EventController's avgRatedBots list is itself reordered, and bots with equal
				// scores may land in any order.
				if( bot1.Score >  bot2.Score )
					return -1;
				else if( bot1.Score == bot2.Score )
					return 0;
				
				return 1;
			});

			// get out index of the user by looking for the first score below ours; +1 turns the
			// zero-based index into a place
			int playerIndex = npcData.FindIndex( (arg1) => { return ScoreGameLogic.instance.GetScore( ScoreGameLogic.ScoreValues.SCORE_COMPLETE ) > arg1.Score; } );
			if( playerIndex >= 0 )
				racePlaceText.text = SpiderUtility.reorderStringNumbers( (playerIndex+1) + "/" + npcData.Count );
			else
			{
				// Tie case: the first bot with exactly the player's score sets the place, and +1
				// turns the zero-based index into a place, so index 2 of 10 shows as 3/10. With no
				// equal score only the bot count is shown, which is "0" for an empty list.
				playerIndex = npcData.FindIndex( (arg1) => { return ScoreGameLogic.instance.GetScore( ScoreGameLogic.ScoreValues.SCORE_COMPLETE ) == arg1.Score; } );
				
				// we didn't find us in the standings, set the place to last
				if( playerIndex < 0 )
					racePlaceText.text = npcData.Count.ToString();
				else // we found a match, so then we show 'our' place
					racePlaceText.text = SpiderUtility.reorderStringNumbers( (playerIndex+1) + "/" + npcData.Count );
			}	
		}
		else
			racePlacementGO.SetActive( false );
	}

	private void SetupPlayer()
	{
		// With no anchor no model is built, so riderRoot and playerAnimator stay null. The glider
		// prefab is read here as well as the rider's.
		if( playerMeshAnchor != null )
		{
			RiderDisplay.SetupPlayerModel( playerMeshAnchor.gameObject,
						CharacterButton.selectedRiderDefinition.BaseModelPrefab,
						CharacterButton.selectedGliderDefinition.BaseModelPrefab,
						gameObject,
						OnRiderCreated );
		}
	}
	
	private void OnRiderCreated( GameObject newRider )
	{
		// The only place riderRoot is set; the high score rotation handlers depend on it.
		riderRoot = newRider;
		playerAnimator = riderRoot.GetComponent<Animator>();
	}
	
	/*
	 _____       _            _       _ 
	|_   _|     | |          (_)     | |
	  | |_   _  | |_ ___  _ __ _  __ _| |
	  | | | | | | __/ _ \| '__| |/ _` | |
	  | | |_| | | || (_) | |  | | (_| | |
	  \_/\__,_|  \__\___/|_|  |_|\__,_|_|
	*/
	private void DisplayTutorialHandForTutorial()
	{
		// create the tutorial object if not there and display it.
		if( StoryController.instance  != null &&
			StoryController.instance.isInStory &&
			StoryController.instance.currentTrackDefinition == MapSelectScreen.tutorialTrack )		
			
		{
			// show the tutorial glow on the next button if not there, yet
			if( TutorialManager.instance.pointerGlow == null )
				TutorialManager.instance.showTut( TutorialManager.POINTERGLOW, TutorialManager.PANELSUMMARY );
			else
				TutorialManager.instance.pointerGlow.transform.localPosition = replayButton.transform.localPosition;

			// show the tutorial pointer if not there, yet
			if( TutorialManager.instance.pointer == null )
			{
				// The next line reads pointer straight away, so showTut must have created it.
				TutorialManager.instance.showTut( TutorialManager.POINTER, TutorialManager.PANELSUMMARY );
				TutorialManager.instance.pointer.transform.localPosition = replayButton.transform.localPosition;
				// The pointer sits 1.4 units above the replay button, at the button's depth. A
				// button at (2, -3, 0) puts it at (2, -1.6, 0).
				TutorialManager.instance.pointer.transform.localPosition = new Vector3( TutorialManager.instance.pointer.transform.localPosition.x,
																						TutorialManager.instance.pointer.transform.localPosition.y + 1.4f,
																						replayButton.transform.localPosition.z );
				// The -10 degree tilt is applied only when the pointer is created, so repeat calls
				// do not keep adding to it.
				TutorialManager.instance.pointer.transform.Rotate( new Vector3(0.0f, 0.0f, -10.0f) );
			}
			else
			{
				TutorialManager.instance.pointer.transform.localPosition = replayButton.transform.localPosition;
				TutorialManager.instance.pointer.transform.localPosition = new Vector3( TutorialManager.instance.pointer.transform.localPosition.x,
																						TutorialManager.instance.pointer.transform.localPosition.y + 1.4f,
																						replayButton.transform.localPosition.z );
			}
			
		}			
	}
}
