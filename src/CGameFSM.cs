/*
 * Runs the game's top-level screen flow as a singleton state machine, and holds match-wide state
 * that other code reads and writes. States are collected in a static list through AddState. Init
 * hands each one this machine and its transition event, and AddTransition files a state in a
 * dictionary under that event. TransitionTo looks the event up, calls OnExit on the old state and
 * OnEnter on the new one. Each frame, Update, FixedUpdate and LateUpdate fan out to the in-game
 * machine, UI manager, chat manager and current state unless PauseGame is set. SetPhotonIds seats
 * network players around the board, and SetPlayerDisconnected ranks leavers and can end the match.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using I2.Loc;
using UnityEngine.UI;
using System.IO;

public class CGameFSM : CFSM
{

	/// <summary>
	/// Session mode that later code branches on. Besides match types it carries values for menus
	/// such as SETTING or RULE. This file tests it for COMPUTER, LOCAL_PLAYER, MULTI_PLAYER,
	/// PLAY_WITH_FRIEND and TOURNAMENT, AddWinXP matches it against each CModeXPData.GameMode, and
	/// ChangeToMainMenu resets it to None.
	/// </summary>
	public enum EGameMode
	{
		None,
		COMPUTER,
		LOCAL_PLAYER,
		MULTI_PLAYER,
		PLAY_WITH_FRIEND,
		DOUBLE_DICE,
		MULTI_PLAYER_COMPUTER_AI,
		LOAD_DATA,
		WEEKTOUR,
		DOUBLEDICE,
		SETTING,
		EDITPROFILE,
		RULE,
		INFORMATION,
		MORECOINS,
		MOREBOARDS,
		HOURLYBONUS,
		PLAY,
		SPEEDLUDO,
		TOURNAMENT
	}


	public Image menuBgObj;
	public Canvas canvasObj;
	public Text winTextLB;
	public Text winTextLT;
	public Text winTextRB;
	public Text winTextRT;
	public bool playerOneDiceSelected = false;
	public int playerWinListCounter = 0;
	/// <summary>
	/// Finishing order: the array index is the place (0 is first) and the value is an index into
	/// the in-game player list, with -1 meaning nobody holds that place yet. It has four slots to
	/// cover the largest table, and disconnect handling fills it from the back, so early leavers
	/// take the worst places.
	/// </summary>
	public int[] playerWinList = new int[]{-1, -1, -1, -1};
	public string[] playerNameWinList = new string[]{string.Empty, string.Empty, string.Empty, string.Empty};
	public bool loadGameOver = false;
	public bool callAfterDiceRollOnce = false;
	public int reRollUsedCounter = 0;
	public bool sendEventWhenMenuStartOnce = true;
	public bool doOnceReRoll = true;
	public bool reRollUsed = true;

	public int numPlayersTournament = 2;
	public bool speedModeTournament = true;
	public string matchId = string.Empty;
	public string playerName = "Player";
	public string playerFBID = string.Empty;
	/// <summary>
	/// Picture id per board corner; each suffix is the one the label switches pair with a board
	/// position (LB with Left_Bottom, LT with Left_Top, RT with Right_Top, RB with Right_Bottom),
	/// and LB holds the local player after SetPhotonIds. When pictures are shown, a string longer
	/// than three characters is fetched as a Facebook profile image, one to three characters are
	/// parsed as an avatar index, and an empty string leaves that corner untouched.
	/// </summary>
	public string playerFBIDLB = string.Empty;
	public string playerFBIDLT = string.Empty;
	public string playerFBIDRT = string.Empty;
	public string playerFBIDRB = string.Empty;
	public int chatSenderPhotonId = 0;
	public int chatIdReceived = -1;
	public int emojiIdReceived = -1;
	public int emojiFromId = -1;
	public int emojiToId = -1;
	public bool emojiReceived = false;
	public bool chatReceived = false;
	public GameObject tempFixedNumberObj;
	public Text noConnectionObj;

	public bool speedLudoIsOn = false;

	/// <summary>
	/// Name and avatar index for a bot filling a seat. SetPhotonIds consumes m_lstOfBots in list
	/// order and stores avatarId as a decimal string in the corner's picture id, so the value later
	/// passes back through int.TryParse and GetProfilePicForID.
	/// </summary>
	[System.Serializable]
	public class BotData
	{
		public string name = "Alex";
		public int avatarId; 
	}

	public bool playerWon = false;
	public bool selectPawn = false;
	/// <summary>
	/// How many leading entries of m_lstOfBots SetPhotonIds uses. The two-player path handles one
	/// bot and the four-player path handles one, two or three; any other value there means every
	/// other seat is read from the network.
	/// </summary>
	public int numberOfBots = 0;
	public bool findingABot = false;
	public List<BotData> m_lstOfBots;
	public bool fbPopupFromPWF = false;
	public bool fbPopupFromONMU = false;
	public bool isMasterClientSwitched = false;
	public bool waitingOtherPlayerRequest = false;
	public float waitingOtherPlayerRequestCounter = 20;
	public bool showLoadingOnGameRefocus = false;

	public bool dontSetCurrentTurnFoprBot = false;

	public bool startOnlineBotGame = false;
	public bool playWithFriendsClicked = false;
	public bool multiplayerClicked = false;
	public bool tournamentClicked = false;
	public bool t = false;
	public float timeTakenToSearchOpp = 0f;
	public bool youCantMove = false;
	public bool moveIsOn = false;
	public int bidAmountForOnline = 0;
	public bool delayTurnStartTimer = false;
	public bool matchFoundStopTimer = false;
	public bool anyPawnMoved = false;

	public Text playerNameLB;
	public Text playerNameLT;
	public Text playerNameRT;
	public Text playerNameRB;

	public int playerXPLB;
	public int playerXPLT;
	public int playerXPRT;
	public int playerXPRB;

	public PhotonNetworkManager photonNetworkManager;

	/// <summary>
	/// Red life-dot count per player list index. It is raised elsewhere, and PlayDotAnimation
	/// treats a count of exactly 5 as the point where that player is disconnected.
	/// </summary>
	public int[] numberOfRedDots = new int[4];
	private Color m_selectedColor;

	private int m_myPhotonId;
	public bool forcedMove = false;
	public bool masterTriggeredTurn = false;
	public bool isThisTurnMasterTriggeredTurn = false;
	public bool joinRoomFailedPWF = false;
	public bool playWithFriendsNoSuffocinetCoins = false;

	public bool loseByForce = false;

	public GameObject GameCanvas;

	public Font SemiBoldEnglish;
	public Font Hindi;
	public Font MediumEnglish;

	public bool startPlayWithFriend = false;

	private int[] turnSequence = new int[]{1, 2, 3, 4};

	public GameObject m_LBDisconnectedText;
	public GameObject m_LTDisconnectedText;
	public GameObject m_RTDisconnectedText;
	public GameObject m_RBDisconnectedText;

	/// <summary>
	/// Disconnect flag per player list index. RemovePlayerLocalMultiplayer lights the disconnected
	/// labels from these flags by index (0 to LB, 1 to LT, 2 to RT, 3 to RB), while the per-player
	/// switch it runs first goes by board position.
	/// </summary>
	public bool[] playerDisconnected = new bool[]{ false, false, false, false };
	public bool playerWonByOppDisconnect;
	public int numberOfPlayersPWF = 1;
	public int numberOfPlayersMultiplayer = 1;
	public int speeLudoPoints;
	public int fixedDiceNumber;
	public bool shareInviteJoinRoomOn = false;
	public string shareInviteRoomName = string.Empty;
	public bool shareInviteNoSuchRoom = false;
	public string playWithFriendsRoomName = string.Empty;
	public GameObject profielPicLBSprite;
	public GameObject profielPicLTSprite;
	public GameObject profielPicRTSprite;
	public GameObject profielPicRBSprite;
	public bool playerQuitFromMultiplayer = false;
	/// <summary>
	/// Players still in the match. Both disconnect handlers decrement it once per handled leaver,
	/// and SetPlayerDisconnected reads it before decrementing to pick a ranking rule, so its
	/// ranking branches expect it to start at the table size.
	/// </summary>
	public int playersRemainingCount;
	public int playersRank = 1;

	public List<Sprite> m_lstOfAvatar;

	public Sprite ComputerAvatar;

	private float m_TimeScaleOnQuitToMatchPopupPause = 1f;

	public static bool skipStadiumdownload = true;

	#region NEW FSM
	/// <summary>
	/// Event-to-state map searched by TransitionTo. Init replaces it with an empty dictionary,
	/// discarding anything registered before. Because AddTransition uses Dictionary.Add,
	/// registering the same event twice throws ArgumentException.
	/// </summary>
	private static Dictionary<CGameState.StateEvents, CGameState> m_DictGameStates;
	/// <summary>
	/// Every state handed to AddState, kept across Init calls; setupStates walks it to initialise
	/// the states, and GetStateByStateEvents searches it.
	/// </summary>
	private static List<CGameState> m_lstGameStates;
	private EGameMode m_currentGameMode = EGameMode.None;
	/// <summary>
	/// Local player's network id; SetPhotonIds passes it to the name lookup for the LB label.
	/// </summary>
	public int MyPhotonId {
		get { return m_myPhotonId; }
		set { m_myPhotonId = value; }
	}

	/// <summary>
	/// Creates the dictionary on first read so callers never get null, even before Init has run.
	/// </summary>
	public static Dictionary<CGameState.StateEvents, CGameState> DictOfGameState
	{
		get
		{
			if( m_DictGameStates == null )
			{
				m_DictGameStates = new Dictionary<CGameState.StateEvents, CGameState>();
			}
			return CGameFSM.m_DictGameStates;
		}
	}

	public static List<CGameState> ListOfGameState
	{
		get
		{
			if( m_lstGameStates == null )
			{
				m_lstGameStates = new List<CGameState>();
			}
			return CGameFSM.m_lstGameStates;
		}
	}

	public EGameMode CurrentGameMode
	{
		get
		{
			return m_currentGameMode;
		}
		set
		{
			m_currentGameMode = value;
		}
	}


	CGameState m_currentState = null;
	public CGameState CurrentState
	{
		get
		{
			return m_currentState;
		}
		set
		{
			m_currentState = value;
		}
	}

	/// <summary>
	/// Static; apart from its setter, only the private TransitionTo writes it, just before the
	/// outgoing state's OnExit, so it stays null until a second transition happens.
	/// </summary>
	static CGameState m_previousState;
	public static CGameState PreviousState
	{
		get
		{
			return m_previousState;
		}
		set
		{
			m_previousState = value;
		}
	}

	/// <summary>
	/// Singleton reference assigned in Awake; Instance returns null until that has run.
	/// </summary>
	public static CGameFSM S_FSM; 
	public static CGameFSM Instance
	{
		get
		{
			return CGameFSM.S_FSM;
		}
	}

	public bool m_bPauseGame = false;
	public bool PauseGame
	{
		get{ return m_bPauseGame;}
		set{ m_bPauseGame = value;}
	}

	private EGameMode m_previousGameMode;
	public EGameMode PreviousGameMode
	{
		get
		{
			return m_previousGameMode;
		}
		set
		{
			m_previousGameMode = value;
		}
	}


	/// <summary>
	/// Fetches CInGameFSM.InGameFSM on first read and caches it; while that source is null the
	/// getter keeps retrying. Methods here that use the m_InGameFSM field directly, such as
	/// SetPhotonIds, rely on this getter having already succeeded once.
	/// </summary>
	CInGameFSM m_InGameFSM;
	public CInGameFSM InGameFSM
	{
		get
		{
			if( m_InGameFSM == null )
			{
				m_InGameFSM = CInGameFSM.InGameFSM;
			}
			return m_InGameFSM;
		}
	}


	public RI_UIManager m_UIManager;
	public CGameSoundManager	m_SoundManager;
	public MatchData m_matchData;
	public int CurrentSelectedPawnID;


	public void PlaySoundSFX(SoundType a_soundtype)
	{
		m_SoundManager.PlaySound(a_soundtype);
	}

	private bool m_ShowQuitGamePopUp =  false;
	public static bool ignorecalls = false;
	public static bool test1;
	public App42Manager m_App42Manager;
	public CShephertzDataManager DataManager;
	public bool m_showHourlyBonus = false;

	/// <summary>
	/// Brings the machine and its collaborators up in a fixed order: base init, fresh match data
	/// and state dictionary, UI and chat managers started, states initialised, camera sized,
	/// backend and user data loaded, then the LB label font chosen by language. Start calls it once
	/// before entering SPLASH.
	/// </summary>
	public override void Init()
	{
		// In the editor the app keeps running when unfocused and connects to Photon straight away.
		if (Application.isEditor) {
			Application.runInBackground = true;
			photonNetworkManager.ConnectToPhoton ();
		}

		base.Init();
		m_currentState = null;
		m_matchData = new MatchData();

		// The dictionary is recreated before setupStates runs, so transitions registered while the
		// states initialise land in the new map.
		m_DictGameStates = new Dictionary<CGameState.StateEvents, CGameState>();
		RI_UIManager.Instance.m_bGenuineStart = true;
		RI_UIManager.Instance.DoStart();
		LudoChatManager.Instance.m_bGenuineStart = true;
		LudoChatManager.Instance.DoStart();

		// The chat data is serialised only to be logged.
		string aJsonString = JsonUtility.ToJson (LudoChatManager.Instance.m_LudoChat);
		Debug.Log (aJsonString);
		setupStates ();
		CurrentSelectedPawnID = -1;

		setCameraOrthograhicSize ();

		m_App42Manager.Init ();
		DataManager.SetUserData ();

		// Only the LB name label gets a font here: English selects SemiBoldEnglish, anything else
		// Hindi.
		if (CGameSoundManager.s_SoundManager.m_Englishlang) {
			playerNameLB.font = Instance.SemiBoldEnglish;
		} else {
			playerNameLB.font = Instance.Hindi;
		}
	}

	/// <summary>
	/// Keeps the board in view on tall screens by growing the orthographic size with the
	/// height-to-width ratio, never going below the base size. A 1080x1920 screen uses the base
	/// 9.642185 directly.
	/// </summary>
	void setCameraOrthograhicSize(){
		float height = 1.77f;
		float size = 9.642185f;
		if (Screen.width == 1080 && Screen.height == 1920) {
			Camera.main.orthographicSize = size;
		} else {
			float screenWidth = Screen.width;
			float screenHeight = Screen.height;
			// Example: 1080x2340 gives a ratio of about 2.1667, so 9.642185 * 2.1667 / 1.77 is
			// about 11.80, which is used. A 1536x2048 screen gives 1.3333 and about 7.26, below
			// the base, so 9.642185 is kept.
			float requiredScreenHeight = (screenHeight / screenWidth);
			float requiredSize = size * requiredScreenHeight / height;
			if (requiredSize <= size) {
				Camera.main.orthographicSize = size;
			} else {
				Camera.main.orthographicSize = requiredSize;
			}
		}

	}

	/// <summary>
	/// Initialises every non-null listed state with its own TransitionEvent. If AddState was never
	/// called, the list is still null here and nothing happens.
	/// </summary>
	void setupStates()
	{
		if( m_lstGameStates != null )
		{
			foreach( CGameState state in m_lstGameStates )
			{
				if(state != null)
				{
					InitialiseState( state, state.TransitionEvent );
				}
			}
		}
	}

	private void InitialiseState(CGameState a_state,CGameState.StateEvents a_event)
	{
		a_state.Init( this, a_event );
	}

	/// <summary>
	/// Stamps the event onto the state before storing it, which is what lets GetStateByStateEvents
	/// find the state by event in the list. A second call with the same event throws.
	/// </summary>
	public void AddTransition(
		CGameState a_state
		, CGameState.StateEvents a_stateEvent
	)
	{
		a_state.m_stateEvent = a_stateEvent;
		m_DictGameStates.Add( a_stateEvent, a_state );
	}

	/// <summary>
	/// Records the outgoing state as previous and calls its OnExit before switching, so OnExit
	/// still sees itself as current. Transitioning to the state that is already current calls
	/// OnExit and OnEnter on the same object.
	/// </summary>
	void TransitionTo(CGameState a_state)
	{
		if( m_currentState != null )
		{
			m_previousState = m_currentState;
			m_currentState.OnExit();
		}
		m_currentState = a_state;
		m_currentState.OnEnter();
	}

	/// <summary>
	/// Scans the dictionary for the event and transitions to the first match. An event that was
	/// never registered leaves the current state unchanged without any error.
	/// </summary>
	virtual public void TransitionTo(CGameState.StateEvents a_stateEvent, bool aUseLoading = false)
	{
		foreach( KeyValuePair<CGameState.StateEvents, CGameState> keyValue in m_DictGameStates)
		{
			if( keyValue.Key == a_stateEvent )
			{
				CGameState state = keyValue.Value;
				TransitionTo( state );
				break;
			}
		}
	}

	[System.Obsolete("Use the get property 'CurrentState' instead")]
	public CGameState GetCurrentState()
	{
		return m_currentState;
	}

	/// <summary>
	/// Casts the current state to the requested type. Returns null when there is no state, and
	/// throws InvalidCastException when the current state is of another type.
	/// </summary>
	public STATE GetCurrentState<STATE>() where STATE: CGameState
	{
		return (STATE)m_currentState;
	}

	public bool ShowQuitGamePopUpBool
	{
		get
		{
			return m_ShowQuitGamePopUp;
		}
	}


	/// <summary>
	/// Runs the base update, then forwards to the current state if there is one.
	/// </summary>
	public override void GameUpdate(float a_fDeltaTime)
	{
		base.GameUpdate(a_fDeltaTime);
		if( m_currentState != null )
		{
			m_currentState.GameUpdate( a_fDeltaTime );
			return;
		}
	}

	/// <summary>
	/// When a state is current, only its LateGameUpdate runs; the in-game machine's LateGameUpdate
	/// is reached only while no state is current.
	/// </summary>
	public override void LateGameUpdate(float a_fDeltaTime)
	{
		base.LateGameUpdate(a_fDeltaTime);
		if( m_currentState != null )
		{
			m_currentState.LateGameUpdate( a_fDeltaTime );
			return;
		}
		if( InGameFSM != null )
		{
			InGameFSM.LateGameUpdate( a_fDeltaTime );
		}
	}

	/// <summary>
	/// Direct dictionary lookup by event. Returns null when nothing is registered under the event,
	/// and throws InvalidCastException if the stored state is not of the requested type.
	/// </summary>
	public STATE_TYPE GetStateByTransitionEvent<STATE_TYPE>(CGameState.StateEvents a_transitionEvent)
		where STATE_TYPE : CGameState
	{
		CGameState state = null;
		if( m_DictGameStates.TryGetValue( a_transitionEvent, out state ) )
		{
			return (STATE_TYPE)state;
		}
		return null;
	}
	#endregion

	/// <summary>
	/// Publishes the singleton during Awake, which Unity runs before any Start, so Start here and
	/// in other objects can use Instance.
	/// </summary>
	private void Awake()
	{
		S_FSM = this;
	}

	private void Start()
	{
		// A flag in ObscuredPrefs marks that the first launch has been seen. Only when it is
		// absent is it written and the one-time install action logged, so that action fires once
		// per install for as long as the prefs survive.
		if (ObscuredPrefs.HasKey("ONE_TIME_GAME_INSTALL")) 
		{
			Debug.Log ("Got the Key");
		}
		else
		{
			Debug.Log ("Once Game Install");
			ObscuredPrefs.SetBool ("ONE_TIME_GAME_INSTALL", true);
			CGameFSM.Instance.DataManager.LogSwrveAction ("action.once_per_game_installandstart");
		}

		// Init must come before the first transition because it rebuilds the dictionary that
		// TransitionTo searches.
		Init();
		Debug.Log("GameFSM Added");
		
		TransitionTo (CGameState.StateEvents.SPLASH);
	}

	/// <summary>
	/// Per-frame driver. While PauseGame is set nothing below runs, including the current state.
	/// Otherwise the in-game machine, the UI manager, the chat manager and finally this machine's
	/// own GameUpdate run, in that order.
	/// </summary>
	private void Update()
	{
		if( Input.GetKeyUp (KeyCode.Escape) )
		{
		}
		if( PauseGame )
		{
			return;
		}
		if( InGameFSM != null )
		{
			InGameFSM.GameUpdate(Time.deltaTime);
		}
		if( RI_UIManager.Instance != null )
		{
			RI_UIManager.Instance.GameUpdate(Time.deltaTime);
		}
		if( LudoChatManager.Instance != null )
		{
			LudoChatManager.Instance.GameUpdate(Time.deltaTime);
		}
		GameUpdate(Time.deltaTime);
	}

	/// <summary>
	/// Inside FixedUpdate, Unity's Time.deltaTime returns the fixed step. The chat manager and this
	/// machine's LateGameUpdate run here as well as in LateUpdate, so they are called once per
	/// physics step and again once per frame.
	/// </summary>
	private void FixedUpdate()
	{
		if( PauseGame )
		{
			return;
		}
		if( RI_UIManager.Instance != null )
		{
			RI_UIManager.Instance.FixGameUpdate(Time.deltaTime);
		}
		if( LudoChatManager.Instance != null )
		{
			LudoChatManager.Instance.LateGameUpdate(Time.deltaTime);
		}
		LateGameUpdate( Time.deltaTime );
	}

	private void LateUpdate()
	{
		if( PauseGame )
		{
			return;
		}
		if( RI_UIManager.Instance != null )
		{
			RI_UIManager.Instance.LateGameUpdate(Time.deltaTime);
		}
		if( LudoChatManager.Instance != null )
		{
			LudoChatManager.Instance.LateGameUpdate(Time.deltaTime);
		}
		LateGameUpdate( Time.deltaTime );
	}

	/// <summary>
	/// Static registration used before Init; nulls are ignored and duplicates are kept. The
	/// ListOfGameState getter creates the list, so the null test on it always passes.
	/// </summary>
	public static void AddState( CGameState a_state )
	{
		if( ListOfGameState != null && a_state != null )
		{
			ListOfGameState.Add( a_state );
		}
	}
	/// <summary>
	/// Linear search of the list by the event stamped in AddTransition, returning the first match
	/// or null. A state whose transition was never added keeps its default event and may not be
	/// found.
	/// </summary>
	public static CGameState GetStateByStateEvents(CGameState.StateEvents a_stateEvent)
	{
		foreach( CGameState a_state in ListOfGameState )
		{
			if( a_state.m_stateEvent == a_stateEvent )
			{
				return a_state;
			}
		}
		return null;
	}


	/// <summary>
	/// Seats everyone around the board from the local player's view: list index 0 is the local
	/// player and always ends at LB. photonId serves as a seat number counting up cyclically from
	/// the local player's, while exactPhotonId is the network id used to look up names and picture
	/// ids. Names and picture ids go into the corner labels and fields and are copied onto the
	/// player objects; in networked modes the corner pictures are then shown.
	/// </summary>
	public void SetPhotonIds()
	{
		// Two players: the opponent takes RT, and LT and RB are blanked. If the local seat is 1
		// the opponent is seat 2, otherwise seat 1.
		if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.TwoPlayer) {

			if (m_InGameFSM.m_lstOfPlayers [0].photonId == 1) {
				m_InGameFSM.m_lstOfPlayers [1].photonId = 2;

				Instance.playerNameLB.text = Instance.DataManager.m_userProfile.GetPlayerName (Instance.playerNameLB.text);
				Instance.playerNameRT.text = Instance.playerNameLT.text;
				// The local label shows the profile's form of the network name for MyPhotonId.
				Instance.playerNameLB.text = Instance.DataManager.m_userProfile.GetPlayerName (Instance.photonNetworkManager.GetPlayerNameFromPhotonId (MyPhotonId));
				// With one bot the opponent is that bot: its name comes from m_lstOfBots[0] and
				// the player is flagged as a bot.
				if (numberOfBots == 1) {
					Instance.playerNameRT.text = m_lstOfBots [0].name;
					m_InGameFSM.m_lstOfPlayers [1].isBotOn = true;
				} else {
					Instance.playerNameRT.text = Instance.photonNetworkManager.GetPlayerNameFromPhotonId (InGameFSM.m_lstOfPlayers [1].exactPhotonId);
				}

				InGameFSM.m_lstOfPlayers [0].name = Instance.playerNameLB.text;
				InGameFSM.m_lstOfPlayers [1].name = Instance.playerNameRT.text;
				playerNameLT.text = string.Empty;
				playerNameRB.text = string.Empty;

				// Picture ids are fetched per network id; with one bot the RT id is then replaced
				// by the bot's avatar index.
				playerFBIDLB = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [0].exactPhotonId);
				playerFBIDRT = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [1].exactPhotonId);
				if (numberOfBots == 1)
					playerFBIDRT = m_lstOfBots [0].avatarId.ToString ();
				playerFBIDLT = string.Empty;
				playerFBIDRB = string.Empty;

				Debug.Log ("1 " + InGameFSM.m_lstOfPlayers [0].name + " 2 " + InGameFSM.m_lstOfPlayers [1].name);
			} else {
				m_InGameFSM.m_lstOfPlayers [1].photonId = 1;
				InGameFSM.m_lstOfPlayers [1].name = Instance.playerNameLT.text;
				Instance.playerNameRT.text = Instance.playerNameLB.text;

				Instance.playerNameLB.text = Instance.DataManager.m_userProfile.GetPlayerName (Instance.playerNameLT.text);
				Instance.playerNameLB.text = Instance.DataManager.m_userProfile.GetPlayerName (Instance.photonNetworkManager.GetPlayerNameFromPhotonId (MyPhotonId));
				if (numberOfBots == 1) {
					Instance.playerNameRT.text = m_lstOfBots [0].name;
				} else {
					Instance.playerNameRT.text = Instance.photonNetworkManager.GetPlayerNameFromPhotonId (InGameFSM.m_lstOfPlayers [1].exactPhotonId);
				}

				InGameFSM.m_lstOfPlayers [0].name = Instance.playerNameLB.text;
				InGameFSM.m_lstOfPlayers [1].name = Instance.playerNameRT.text;

				Debug.Log ("1 " + InGameFSM.m_lstOfPlayers [0].name + " 2 " + InGameFSM.m_lstOfPlayers [1].name);
				Instance.playerNameLT.text = string.Empty;
				Instance.playerNameRB.text = string.Empty;

				playerFBIDRT = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [1].exactPhotonId);
				playerFBIDLB = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [0].exactPhotonId);
				playerFBIDLT = string.Empty;
				playerFBIDRB = string.Empty;
			}
		} else if (GameSettings.m_NoOfPlayer == GameSettings.NoOfPlayer.ThreePlayer) {

			if (m_InGameFSM.m_lstOfPlayers [0].photonId < 3) {
				m_InGameFSM.m_lstOfPlayers [1].photonId = m_InGameFSM.m_lstOfPlayers[0].photonId + 1;
			} else {
				m_InGameFSM.m_lstOfPlayers [1].photonId = 1;
			}
			if (m_InGameFSM.m_lstOfPlayers [1].photonId < 3) {
				m_InGameFSM.m_lstOfPlayers [2].photonId = m_InGameFSM.m_lstOfPlayers [1].photonId + 1;
			} else {
				m_InGameFSM.m_lstOfPlayers [2].photonId = 1;
			}

			// Seats map to corners clockwise from LB as if a fourth seat existed, and that fourth
			// corner stays blank. Local seat 1 uses LT and RT with RB blank, seat 2 uses LT and RB
			// with RT blank, and seat 3 uses RT and RB with LT blank.
			if (m_InGameFSM.m_lstOfPlayers [0].photonId == 1) {
				Instance.playerNameLB.text = Instance.DataManager.m_userProfile.GetPlayerName (Instance.playerNameLB.text);
				Instance.playerNameLT.text = Instance.playerNameLT.text;
				Instance.playerNameRT.text = Instance.playerNameRT.text;
				Instance.playerNameLB.text = Instance.DataManager.m_userProfile.GetPlayerName (Instance.photonNetworkManager.GetPlayerNameFromPhotonId (MyPhotonId));
				Instance.playerNameLT.text = Instance.photonNetworkManager.GetPlayerNameFromPhotonId (InGameFSM.m_lstOfPlayers [1].exactPhotonId);
				Instance.playerNameRT.text = Instance.photonNetworkManager.GetPlayerNameFromPhotonId (InGameFSM.m_lstOfPlayers [2].exactPhotonId);

				InGameFSM.m_lstOfPlayers [0].name = Instance.playerNameLB.text;
				InGameFSM.m_lstOfPlayers [1].name = Instance.playerNameLT.text;
				InGameFSM.m_lstOfPlayers [2].name = Instance.playerNameRT.text;
				playerFBIDLB = playerFBIDLB;
				playerFBIDLT = playerFBIDLT;
				playerFBIDRT = playerFBIDRT;
				playerFBIDRB = string.Empty;

				playerFBIDLB = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [0].exactPhotonId);
				playerFBIDRB = string.Empty;
				playerFBIDLT = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [1].exactPhotonId);
				playerFBIDRT = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [2].exactPhotonId);
				Debug.Log ("1 " + InGameFSM.m_lstOfPlayers [0].name + " 2 " + InGameFSM.m_lstOfPlayers [1].name + " 3 " + InGameFSM.m_lstOfPlayers [2].name);
			} 
			// Local seat 2: list entry 1 (seat 3) goes to LT and entry 2 (seat 1) to RB, leaving
			// RT blank.
			if (m_InGameFSM.m_lstOfPlayers [0].photonId == 2) {
				string temp = Instance.playerNameLB.text;

				Instance.playerNameLB.text = Instance.DataManager.m_userProfile.GetPlayerName (Instance.playerNameLT.text);
				Instance.playerNameLT.text = Instance.playerNameRT.text;
				Instance.playerNameRT.text = " ";
				Instance.playerNameRB.text = temp;

				Instance.playerNameLB.text = Instance.DataManager.m_userProfile.GetPlayerName (Instance.photonNetworkManager.GetPlayerNameFromPhotonId (MyPhotonId));
				Instance.playerNameLT.text = Instance.photonNetworkManager.GetPlayerNameFromPhotonId (InGameFSM.m_lstOfPlayers [1].exactPhotonId);
				Instance.playerNameRB.text = Instance.photonNetworkManager.GetPlayerNameFromPhotonId (InGameFSM.m_lstOfPlayers [2].exactPhotonId);

				InGameFSM.m_lstOfPlayers [0].name = Instance.playerNameLB.text;
				InGameFSM.m_lstOfPlayers [1].name = Instance.playerNameLT.text;
				InGameFSM.m_lstOfPlayers [2].name = Instance.playerNameRB.text;


				string temp1 = playerFBIDLB;
				playerFBIDLB = playerFBIDLT;
				playerFBIDLT = playerFBIDRT;
				playerFBIDRB = temp1;
				playerFBIDRT = string.Empty;

				playerFBIDLB = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [0].exactPhotonId);
				playerFBIDRT = string.Empty;
				playerFBIDLT = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [1].exactPhotonId);
				playerFBIDRB = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [2].exactPhotonId);

				Debug.Log ("1 " + InGameFSM.m_lstOfPlayers [0].name + " 2 " + InGameFSM.m_lstOfPlayers [1].name + " 3 " + InGameFSM.m_lstOfPlayers [2].name);
			}
			// Local seat 3: list entry 1 (seat 1) goes to RT and entry 2 (seat 2) to RB, leaving
			// LT blank.
			if (m_InGameFSM.m_lstOfPlayers [0].photonId == 3) {
				string temp1x = Instance.playerNameLB.text;

				Instance.playerNameLB.text = Instance.DataManager.m_userProfile.GetPlayerName (Instance.playerNameRT.text);
				string temp2x = Instance.playerNameLT.text;
				Instance.playerNameLT.text = " ";
				Instance.playerNameRT.text = temp1x;
				Instance.playerNameRB.text = temp2x;

				Instance.playerNameLB.text = Instance.DataManager.m_userProfile.GetPlayerName (Instance.photonNetworkManager.GetPlayerNameFromPhotonId (MyPhotonId));
				Instance.playerNameRT.text = Instance.photonNetworkManager.GetPlayerNameFromPhotonId (InGameFSM.m_lstOfPlayers [1].exactPhotonId);
				Instance.playerNameRB.text = Instance.photonNetworkManager.GetPlayerNameFromPhotonId (InGameFSM.m_lstOfPlayers [2].exactPhotonId);

				InGameFSM.m_lstOfPlayers [0].name = Instance.playerNameLB.text;
				InGameFSM.m_lstOfPlayers [1].name = Instance.playerNameRT.text;
				InGameFSM.m_lstOfPlayers [2].name = Instance.playerNameRB.text;


				string temp1 = playerFBIDLB;
				playerFBIDLB = playerFBIDRT;
				string temp2 = playerFBIDLT;
				playerFBIDLT = string.Empty;
				playerFBIDRT = temp1;
				playerFBIDRB = temp2;

				playerFBIDLB = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [0].exactPhotonId);
				playerFBIDLT = string.Empty;
				playerFBIDRT = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [1].exactPhotonId);
				playerFBIDRB = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [2].exactPhotonId);

				Debug.Log ("1 " + InGameFSM.m_lstOfPlayers [0].name + " 2 " + InGameFSM.m_lstOfPlayers [1].name + " 3 " + InGameFSM.m_lstOfPlayers [2].name);
			}
		} else {

			if (m_InGameFSM.m_lstOfPlayers [0].photonId < 4) {
				m_InGameFSM.m_lstOfPlayers [1].photonId = m_InGameFSM.m_lstOfPlayers [0].photonId + 1;
			} else {
				m_InGameFSM.m_lstOfPlayers [1].photonId = 1;
			}
			if (m_InGameFSM.m_lstOfPlayers [1].photonId < 4) {
				m_InGameFSM.m_lstOfPlayers [2].photonId = m_InGameFSM.m_lstOfPlayers [1].photonId + 1;
			} else {
				m_InGameFSM.m_lstOfPlayers [2].photonId = 1;
			}
			if (m_InGameFSM.m_lstOfPlayers [2].photonId < 4) {
				m_InGameFSM.m_lstOfPlayers [3].photonId = m_InGameFSM.m_lstOfPlayers [2].photonId + 1;
			} else {
				m_InGameFSM.m_lstOfPlayers [3].photonId = 1;
			}


			// One bot occupies seat 4: whichever entry holds seat 4 takes the bot's name and
			// avatar index and is flagged as a bot. If the local player holds seat 4, no other
			// entry matches, and all three corners use network data.
			if (numberOfBots == 1) {
				Instance.playerNameLB.text = Instance.DataManager.m_userProfile.GetPlayerName (Instance.photonNetworkManager.GetPlayerNameFromPhotonId (MyPhotonId));

				playerFBIDLB = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [0].exactPhotonId);


				if (m_InGameFSM.m_lstOfPlayers [1].photonId == 4) {
					Instance.playerNameLT.text = m_lstOfBots [0].name;
					playerFBIDLT = m_lstOfBots [0].avatarId.ToString ();
					m_InGameFSM.m_lstOfPlayers [1].isBotOn = true;
				} else {
					playerFBIDLT = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [1].exactPhotonId);
					Instance.playerNameLT.text = Instance.photonNetworkManager.GetPlayerNameFromPhotonId (InGameFSM.m_lstOfPlayers [1].exactPhotonId);
				}
				if (m_InGameFSM.m_lstOfPlayers [2].photonId == 4) {
					Instance.playerNameRT.text = m_lstOfBots [0].name;
					playerFBIDRT = m_lstOfBots [0].avatarId.ToString ();
					m_InGameFSM.m_lstOfPlayers [2].isBotOn = true;
				} else {
					playerFBIDRT = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [2].exactPhotonId);
					Instance.playerNameRT.text = Instance.photonNetworkManager.GetPlayerNameFromPhotonId (InGameFSM.m_lstOfPlayers [2].exactPhotonId);
				}
				if (m_InGameFSM.m_lstOfPlayers [3].photonId == 4) {
					Instance.playerNameRB.text = m_lstOfBots [0].name;
					playerFBIDRB = m_lstOfBots [0].avatarId.ToString ();
					m_InGameFSM.m_lstOfPlayers [3].isBotOn = true;
				} else {
					playerFBIDRB = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [3].exactPhotonId);
					Instance.playerNameRB.text = Instance.photonNetworkManager.GetPlayerNameFromPhotonId (InGameFSM.m_lstOfPlayers [3].exactPhotonId);
				}
			} else if (numberOfBots == 2) {
				Instance.playerNameLB.text = Instance.DataManager.m_userProfile.GetPlayerName (Instance.photonNetworkManager.GetPlayerNameFromPhotonId (MyPhotonId));

				playerFBIDLB = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [0].exactPhotonId);

				if (m_InGameFSM.m_lstOfPlayers [1].photonId == 3) {
					Instance.playerNameLT.text = m_lstOfBots [0].name;
					playerFBIDLT = m_lstOfBots [0].avatarId.ToString ();
					m_InGameFSM.m_lstOfPlayers [1].isBotOn = true;
				} else if (m_InGameFSM.m_lstOfPlayers [1].photonId == 4) {
					Instance.playerNameLT.text = m_lstOfBots [1].name;
					playerFBIDLT = m_lstOfBots [1].avatarId.ToString ();
					m_InGameFSM.m_lstOfPlayers [1].isBotOn = true;
				} else {
					playerFBIDLT = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [1].exactPhotonId);
					Instance.playerNameLT.text = Instance.photonNetworkManager.GetPlayerNameFromPhotonId (InGameFSM.m_lstOfPlayers [1].exactPhotonId);
				}
				if (m_InGameFSM.m_lstOfPlayers [2].photonId == 3) {
					Instance.playerNameRT.text = m_lstOfBots [0].name;
					playerFBIDRT = m_lstOfBots [0].avatarId.ToString ();
					m_InGameFSM.m_lstOfPlayers [2].isBotOn = true;
				} else if (m_InGameFSM.m_lstOfPlayers [2].photonId == 4) {
					Instance.playerNameRT.text = m_lstOfBots [1].name;
					playerFBIDRT = m_lstOfBots [1].avatarId.ToString ();
					m_InGameFSM.m_lstOfPlayers [2].isBotOn = true;
				} else {
					playerFBIDRT = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [2].exactPhotonId);
					Instance.playerNameRT.text = Instance.photonNetworkManager.GetPlayerNameFromPhotonId (InGameFSM.m_lstOfPlayers [2].exactPhotonId);
				}
				if (m_InGameFSM.m_lstOfPlayers [3].photonId == 3) {
					Instance.playerNameRB.text = m_lstOfBots [0].name;
					playerFBIDRB = m_lstOfBots [0].avatarId.ToString ();
					m_InGameFSM.m_lstOfPlayers [3].isBotOn = true;
				} else if (m_InGameFSM.m_lstOfPlayers [3].photonId == 4) {
					Instance.playerNameRB.text = m_lstOfBots [1].name;
					playerFBIDRB = m_lstOfBots [1].avatarId.ToString ();
					m_InGameFSM.m_lstOfPlayers [3].isBotOn = true;
				} else {
					playerFBIDRB = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [3].exactPhotonId);
					Instance.playerNameRB.text = Instance.photonNetworkManager.GetPlayerNameFromPhotonId (InGameFSM.m_lstOfPlayers [3].exactPhotonId);
				}
			} else if (numberOfBots == 3) {
				Instance.playerNameLB.text = Instance.DataManager.m_userProfile.GetPlayerName (Instance.photonNetworkManager.GetPlayerNameFromPhotonId (MyPhotonId));
				Instance.playerNameLT.text = m_lstOfBots [0].name;
				Instance.playerNameRT.text = m_lstOfBots [1].name;
				Instance.playerNameRB.text = m_lstOfBots [2].name;

				playerFBIDLB = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [0].exactPhotonId);
				playerFBIDLT = m_lstOfBots [0].avatarId.ToString ();
				playerFBIDRT = m_lstOfBots [1].avatarId.ToString ();
				playerFBIDRB = m_lstOfBots [2].avatarId.ToString ();
				m_InGameFSM.m_lstOfPlayers [1].isBotOn = true;
				m_InGameFSM.m_lstOfPlayers [2].isBotOn = true;
				m_InGameFSM.m_lstOfPlayers [3].isBotOn = true;
			} else {
				Instance.playerNameLB.text = Instance.DataManager.m_userProfile.GetPlayerName (Instance.photonNetworkManager.GetPlayerNameFromPhotonId (MyPhotonId));
				Instance.playerNameLT.text = Instance.photonNetworkManager.GetPlayerNameFromPhotonId (InGameFSM.m_lstOfPlayers [1].exactPhotonId);
				Instance.playerNameRT.text = Instance.photonNetworkManager.GetPlayerNameFromPhotonId (InGameFSM.m_lstOfPlayers [2].exactPhotonId);
				Instance.playerNameRB.text = Instance.photonNetworkManager.GetPlayerNameFromPhotonId (InGameFSM.m_lstOfPlayers [3].exactPhotonId);
				
				playerFBIDLB = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [0].exactPhotonId);
				playerFBIDLT = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [1].exactPhotonId);
				playerFBIDRT = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [2].exactPhotonId);
				playerFBIDRB = Instance.photonNetworkManager.GetPlayerPicIdFromPhotonId (InGameFSM.m_lstOfPlayers [3].exactPhotonId);
			}
			if (m_InGameFSM.m_lstOfPlayers [0].photonId == 1) {
			}
			if (m_InGameFSM.m_lstOfPlayers [0].photonId == 2) {
			}
			if (m_InGameFSM.m_lstOfPlayers [0].photonId == 3) {
			}
			if (m_InGameFSM.m_lstOfPlayers [0].photonId == 4) {
			}
			// Names are copied back from the labels, so in the four-player case list entries 1, 2
			// and 3 are bound to LT, RT and RB.
			InGameFSM.m_lstOfPlayers [0].name = Instance.playerNameLB.text;
			InGameFSM.m_lstOfPlayers [1].name = Instance.playerNameLT.text;
			InGameFSM.m_lstOfPlayers [2].name = Instance.playerNameRT.text;
			InGameFSM.m_lstOfPlayers [3].name = Instance.playerNameRB.text;

			Debug.Log ("1 " + InGameFSM.m_lstOfPlayers [0].name + " 2 " + InGameFSM.m_lstOfPlayers [1].name + " 3 " + InGameFSM.m_lstOfPlayers [2].name + " 4 " + InGameFSM.m_lstOfPlayers [3].name);
		}
		// Every player's dice holder is switched on, regardless of mode.
		for (int i = 0; i < InGameFSM.m_lstOfPlayers.Count; i++) {
			InGameFSM.m_lstOfPlayers [i].m_myside.m_DiceHolder.SetActive (true);
		}

		// Corner pictures are set here only for the networked modes.
		if (CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER || CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND || CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
		{
			Debug.Log("playerFBIDLB "+ playerFBIDLB.Length + " LT " + playerFBIDLT.Length + " RT " + playerFBIDRT.Length + " RB " + playerFBIDRB.Length);

			// If a Facebook id is stored locally, LB shows the cached Facebook sprite; switching
			// the object off and on makes Unity run its OnDisable and OnEnable again. Otherwise a
			// non-empty LB id is used as an avatar index.
			if (ObscuredPrefs.HasKey ("FB_ID")) {
				profielPicLBSprite.gameObject.SetActive (false);
				profielPicLBSprite.gameObject.SetActive (true);
				profielPicLBSprite.GetComponent<Image> ().sprite = DataManager.m_FBSprite;
				InGameFSM.m_lstOfPlayers [0].myProfilePic = profielPicLBSprite.GetComponent<Image> ().sprite;
			} else if (playerFBIDLB.Length > 0) {
				// int.TryParse leaves 0 on failure, so an unparseable id shows avatar 0, as does
				// an index past the list end through GetProfilePicForID.
				int _picId = 0;
				int.TryParse (playerFBIDLB, out _picId);
				profielPicLBSprite.gameObject.SetActive (true);
				profielPicLBSprite.GetComponent<Image> ().sprite = GetProfilePicForID (_picId);
				InGameFSM.m_lstOfPlayers [0].myProfilePic = profielPicLBSprite.GetComponent<Image> ().sprite;
			}
			// Ids longer than three characters are treated as Facebook user ids, and the corner
			// stays hidden until gotProfileImageLT delivers the texture. Shorter ids are avatar
			// indices, so a bot avatar id of 7 becomes "7" and shows avatar 7.
			if (playerFBIDLT.Length > 3) {
				profielPicLTSprite.gameObject.SetActive (false);
				Prime31.Facebook.instance.fetchProfileImageForUserId (playerFBIDLT, gotProfileImageLT);
			} else if (playerFBIDLT.Length > 0) {
				int _picId = 0;
				int.TryParse (playerFBIDLT, out _picId);
				profielPicLTSprite.gameObject.SetActive (true);
				profielPicLTSprite.GetComponent<Image> ().sprite = GetProfilePicForID (_picId);
				// Loops from 1 to skip the local player, and stores the sprite on whichever remote
				// player sits at Left_Top.
				for (int i = 1; i < InGameFSM.m_lstOfPlayers.Count; i++) {
					CPlayer.PlayerBoardPosition pos = InGameFSM.m_lstOfPlayers [i].m_myside.m_player.m_PlayerBoardPosition;
					switch (pos) {
					case CPlayer.PlayerBoardPosition.Left_Top:
						{
							InGameFSM.m_lstOfPlayers [i].m_myside.m_player.myProfilePic = profielPicLTSprite.GetComponent<Image> ().sprite;
							break;
						}
					}
				}
			}
			if (playerFBIDRT.Length > 3) {
				profielPicRTSprite.gameObject.SetActive (false);
				Prime31.Facebook.instance.fetchProfileImageForUserId (playerFBIDRT, gotProfileImageRT);
			} else if (playerFBIDRT.Length > 0) {
				int _picId = 0;
				int.TryParse (playerFBIDRT, out _picId);
				profielPicRTSprite.gameObject.SetActive (true);
				profielPicRTSprite.GetComponent<Image> ().sprite = GetProfilePicForID (_picId);
				for (int i = 1; i < InGameFSM.m_lstOfPlayers.Count; i++) {
					CPlayer.PlayerBoardPosition pos = InGameFSM.m_lstOfPlayers [i].m_myside.m_player.m_PlayerBoardPosition;
					switch (pos) {
					case CPlayer.PlayerBoardPosition.Right_Top:
						{
							InGameFSM.m_lstOfPlayers [i].m_myside.m_player.myProfilePic = profielPicRTSprite.GetComponent<Image> ().sprite;
							break;
						}
					}
				}
			}
			if (playerFBIDRB.Length > 3) {
				profielPicRBSprite.gameObject.SetActive (false);
				Prime31.Facebook.instance.fetchProfileImageForUserId (playerFBIDRB, gotProfileImageRB);
			} else if (playerFBIDRB.Length > 0) {
				int _picId = 0;
				int.TryParse (playerFBIDRB, out _picId);
				profielPicRBSprite.gameObject.SetActive (true);
				profielPicRBSprite.GetComponent<Image> ().sprite = GetProfilePicForID (_picId);
				for (int i = 1; i < InGameFSM.m_lstOfPlayers.Count; i++) {
					CPlayer.PlayerBoardPosition pos = InGameFSM.m_lstOfPlayers [i].m_myside.m_player.m_PlayerBoardPosition;
					switch (pos) {
					case CPlayer.PlayerBoardPosition.Right_Bottom:
						{
							InGameFSM.m_lstOfPlayers [i].m_myside.m_player.myProfilePic = profielPicRBSprite.GetComponent<Image> ().sprite;
							break;
						}
					}
				}
			}
		}

	}

	/// <summary>
	/// Sets corner pictures for matches without network players. LB shows the cached Facebook
	/// sprite when a Facebook id is stored, else the profile's chosen avatar, and LOCAL_PLAYER then
	/// overrides LB with avatar 0. Each other player's corner shows avatar 0, or in COMPUTER mode a
	/// picture picked through randomId, so generateRandomID must have run first or randomId is
	/// null.
	/// </summary>
	public void setProfilePicForOfflineMode()
	{
		
		if (ObscuredPrefs.HasKey ("FB_ID")) {
			profielPicLBSprite.gameObject.SetActive (true);
			profielPicLBSprite.GetComponent<Image> ().sprite = DataManager.m_FBSprite;
		} else{
			profielPicLBSprite.gameObject.SetActive (true);
			profielPicLBSprite.GetComponent<Image> ().sprite = GetProfilePicForID (DataManager.m_userProfile.m_ProfilePictureID);
			InGameFSM.m_lstOfPlayers[0].myProfilePic = profielPicLBSprite.GetComponent<Image>().sprite;
		}

		if (CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER) {
			profielPicLBSprite.GetComponent<Image> ().sprite = Instance.m_lstOfAvatar [0];
		}

		for (int i = 1; i < InGameFSM.m_lstOfPlayers.Count; i++) {
			switch (InGameFSM.m_lstOfPlayers [i].m_myside.m_player.m_PlayerBoardPosition) {
			case CPlayer.PlayerBoardPosition.Left_Top: 
				{
					profielPicLTSprite.gameObject.SetActive (true);
					// randomId[0], [1] and [2] belong to LT, RT and RB respectively, independent
					// of list order.
					if (CurrentGameMode == CGameFSM.EGameMode.COMPUTER) {
						profielPicLTSprite.GetComponent<Image> ().sprite = GetRandomProfilePic(randomId[0]);
					} else {
						profielPicLTSprite.GetComponent<Image> ().sprite = Instance.m_lstOfAvatar [0];
					}
					InGameFSM.m_lstOfPlayers [i].m_myside.m_player.myProfilePic = profielPicLTSprite.GetComponent<Image> ().sprite;
					break;
				}
			case CPlayer.PlayerBoardPosition.Right_Top:
				{
					profielPicRTSprite.gameObject.SetActive (true);
					if (CurrentGameMode == CGameFSM.EGameMode.COMPUTER) {
						profielPicRTSprite.GetComponent<Image> ().sprite = GetRandomProfilePic(randomId[1]);
					} else {
						profielPicRTSprite.GetComponent<Image> ().sprite = Instance.m_lstOfAvatar [0];
					}
					InGameFSM.m_lstOfPlayers [i].m_myside.m_player.myProfilePic = profielPicRTSprite.GetComponent<Image> ().sprite;
					break;
				}
			case CPlayer.PlayerBoardPosition.Right_Bottom:
				{
					profielPicRBSprite.gameObject.SetActive (true);
					if (CurrentGameMode == CGameFSM.EGameMode.COMPUTER) {
						profielPicRBSprite.GetComponent<Image> ().sprite = GetRandomProfilePic(randomId[2]);
					} else {
						profielPicRBSprite.GetComponent<Image> ().sprite = Instance.m_lstOfAvatar [0];
					}
					InGameFSM.m_lstOfPlayers [i].m_myside.m_player.myProfilePic = profielPicRBSprite.GetComponent<Image> ().sprite;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Projects a screen point onto the plane at the given z, facing along world forward, by
	/// intersecting a ray from the main camera through the point. With a camera at z = -10 looking
	/// down +z and z = 0, the distance is 10. When the ray is parallel to the plane, Unity sets the
	/// distance to 0 and the ray's origin comes back.
	/// </summary>
	public Vector3 GetWorldPositionOnPlane( Vector3 screenPosition ,float z )
	{
		Ray ray = Camera.main.ScreenPointToRay( screenPosition );
		
		Plane xy = new Plane( Vector3.forward, new Vector3(0,0,z ) );
		
		float distance;
		xy.Raycast(ray, out distance);
		
		return ray.GetPoint(distance);
	}

	public void setProfilePicPosition()
	{

	}
	
	/// <summary>
	/// Handles a leaver in a same-device match, found by myId. The player is marked not connected,
	/// its disconnected label shown and its list index recorded. It then gets a place in
	/// playerWinList, the remaining count drops by one, and its pawns are taken off their tiles and
	/// destroyed.
	/// </summary>
	public void RemovePlayerLocalMultiplayer(int id)
	{
		int disconnectedPlayerIndex = -1;
		// Casting GameSettings.m_NoOfPlayer to int gives the player count, as the comparisons with
		// 2, 3 and 4 in this file rely on.
		for (int i = 0; i < (int)GameSettings.m_NoOfPlayer; i++) 
		{
			if (m_InGameFSM.m_lstOfPlayers [i].myId == id) 
			{
				disconnectedPlayerIndex = i;
				m_InGameFSM.m_lstOfPlayers [i].m_Connected = false;
				switch (m_InGameFSM.m_lstOfPlayers [i].m_myside.m_player.m_PlayerBoardPosition)
				{
				case CPlayer.PlayerBoardPosition.Left_Bottom:
					{
						m_LBDisconnectedText.gameObject.SetActive (true);
						break;
					}
				case CPlayer.PlayerBoardPosition.Left_Top:
					{
						m_LTDisconnectedText.gameObject.SetActive (true);
						break;
					}
				case CPlayer.PlayerBoardPosition.Right_Top:
					{
						m_RTDisconnectedText.gameObject.SetActive (true);
						break;
					}
				case CPlayer.PlayerBoardPosition.Right_Bottom:
					{
						m_RBDisconnectedText.gameObject.SetActive (true);
						break;
					}
				}
				playerDisconnected[i] = true;
			}
		}

		// The leaver takes the worst open place for the table size and the count still in: with
		// three players and all three still in, it goes to place 3; with four, the first leaver
		// goes to place 4 and the next to place 3. If no player matched the id, the index stays -1
		// and that slot receives -1.
		int noOfPLayers = (int) GameSettings.m_NoOfPlayer;
		if (noOfPLayers == 3) 
		{
			if (playersRemainingCount == 3) {
				playerWinList [2] = disconnectedPlayerIndex;
			}
		}
		if (noOfPLayers == 4) {
			if (playersRemainingCount == 4) {
				playerWinList [3] = disconnectedPlayerIndex;
			}
			if (playersRemainingCount == 3) {
				playerWinList [2] = disconnectedPlayerIndex;
			}
		}

		// Labels are refreshed from the flags by list index, so earlier disconnects stay visible.
		if (Instance.playerDisconnected [0] == true) {
			m_LBDisconnectedText.gameObject.SetActive (true);
		}
		if (Instance.playerDisconnected [1] == true) {
			m_LTDisconnectedText.gameObject.SetActive (true);
		}
		if (Instance.playerDisconnected [2] == true) {
			m_RTDisconnectedText.gameObject.SetActive (true);
		}
		if (Instance.playerDisconnected [3] == true) {
			m_RBDisconnectedText.gameObject.SetActive (true);
		}

		Debug.Log ("PlayerRemaining Local Multiplayer Set Player Dissconnected" + Instance.playersRemainingCount);

		Instance.playersRemainingCount--;
		foreach(CPlayer _p in InGameFSM.m_lstOfPlayers)
		{
			if (_p.myId == id) {
				// Each pawn's tile is emptied before the pawn is destroyed, because the tile is
				// reached through the pawn.
				foreach (CPawn _pawn in _p.m_lstOfPawn) {
					_pawn.CurrentTile.RemoveAllPawnFromTile ();
					_pawn.CurrentTile.m_lstofPawn.Clear ();
					if (_pawn != null) {
						DestroyImmediate (_pawn.gameObject);
					}
				}
				_p.m_lstOfPawn.Clear ();
			}
		}
	}
	
	/// <summary>
	/// Handles a network player leaving, matched by exactPhotonId and handled once per player. It
	/// flags the player, shows its label, retires its pawns at tables over two, and calls
	/// setPlayerAfterDiceRoll if the turn was theirs. It then ranks the leaver in playerWinList,
	/// decrements the remaining count and, in networked modes, ends the match once the outcome is
	/// settled.
	/// </summary>
	public void SetPlayerDisconnected(int _photonId)
	{
		int playerToBeDeleted = -1;

		for (int i = 0; i < (int)GameSettings.m_NoOfPlayer; i++) 
		{
			if (m_InGameFSM.m_lstOfPlayers [i].exactPhotonId == _photonId && Instance.playerDisconnected[i]==false)
			{
				playerToBeDeleted = i;
				playerDisconnected[i] = true;
				m_InGameFSM.m_lstOfPlayers [i].m_Connected = false;

				// A player already present in playerWinList has finished, and the method stops
				// here after setting the flags, so no label, ranking or count change follows.
				for(int k = 0; k < (int)GameSettings.m_NoOfPlayer; k++)
				{
					if(Instance.playerWinList[k] == playerToBeDeleted)
					{
						return;
					}
				}

				switch (m_InGameFSM.m_lstOfPlayers [i].m_PlayerBoardPosition)
				{
				case CPlayer.PlayerBoardPosition.Left_Bottom:
					{
						m_LBDisconnectedText.gameObject.SetActive (true);
						break;
					}
				case CPlayer.PlayerBoardPosition.Left_Top:
					{
						m_LTDisconnectedText.gameObject.SetActive (true);
						break;
					}
				case CPlayer.PlayerBoardPosition.Right_Top:
					{
						m_RTDisconnectedText.gameObject.SetActive (true);
						break;
					}
				case CPlayer.PlayerBoardPosition.Right_Bottom:
					{
						m_RBDisconnectedText.gameObject.SetActive (true);
						break;
					}
				}

				int noOfPLayersInRoom = (int) GameSettings.m_NoOfPlayer;
				// At three or four players the match continues, so the leaver's pawns are lifted
				// off their tiles and hidden rather than destroyed, and the in-game machine
				// re-enters CurrentTurn.
				if (noOfPLayersInRoom > 2) {

					foreach(CPawn _p in m_InGameFSM.m_lstOfPlayers[i].m_lstOfPawn)
					{
						_p.CurrentTile.RemoveAllPawnFromTile ();
						_p.CurrentTile.m_lstofPawn.Clear ();
						_p.gameObject.SetActive(false);
					}
					InGameFSM.TransitionTo(CInGameState.StateEvents.CurrentTurn);
				}

			}
		}

		// -1 means no player matched the id, or the matched player was already flagged as
		// disconnected.
		if(playerToBeDeleted==-1)
			return;

		Debug.Log ("Player being disconnected :" + playerToBeDeleted + " currentturnindex " + InGameFSM.currentTurnIndex);

		// If the leaver holds the current turn, the gameplay state's setPlayerAfterDiceRoll is
		// invoked while it is still the current player.
		if (InGameFSM.currentTurnIndex == playerToBeDeleted) 
		{
			InGameFSM.m_gameplayState.setPlayerAfterDiceRoll ();
		}

		// Setting Rank of the Player
		bool resultOnceCallCheck = false;
		
		// resultOnceCallCheck marks that the outcome is decided. It is set when the local player
		// (index 0) leaves, or when two remained before this leaver, and below it decides whether
		// a three- or four-player networked match goes to the result screen.
		if (playerToBeDeleted == 0) {
			resultOnceCallCheck = true;
		}
		int noOfPLayers = (int) GameSettings.m_NoOfPlayer;
		// Three players, all still in: the leaver gets place 3 and winRank -1. If the leaver is
		// the local player, the whole order is fixed as players 2, 1, then 0 last, and loseByForce
		// is set.
		if (noOfPLayers == 3) 
		{
			if (Instance.playersRemainingCount == 3) 
			{
				if (playerToBeDeleted == 0) {
					Instance.loseByForce = true;
					Instance.playerWinList [2] = 0;
					Instance.playerWinList [1] = 1;
					Instance.playerWinList [0] = 2;
				} else {
					Instance.playerWinList [2] = playerToBeDeleted;
					Instance.InGameFSM.m_lstOfPlayers [playerToBeDeleted].winRank = -1;
				}
			}
			// Two remaining means this leaver settles the match. The leaver takes the last open
			// place scanning from the back, then the one player missing from the list takes the
			// best open place and its winRank. Example: player 2 left earlier, giving [-1,-1,2];
			// player 1 now leaves, giving [-1,1,2]; place 0 is open and player 0 is missing, so
			// the list becomes [0,1,2] with player 0 at winRank 1.
			if (Instance.playersRemainingCount == 2) 
			{
				for (int k = 2; k >= 0; k--) 
				{
					if (Instance.playerWinList[k] == -1) 
					{
						Instance.playerWinList [k] = playerToBeDeleted;
						break;
					}
				}
				Instance.InGameFSM.m_lstOfPlayers [playerToBeDeleted].winRank = -1;
				if (playerToBeDeleted == 0) {
					Instance.loseByForce = true;
				}
				bool two0 = false;
				bool two1 = false;
				bool two2 = false;
				int index = -1;

				// index ends as the highest slot still holding -1.
				for (int k = 0; k < 3; k++) {
					if (Instance.playerWinList [k] == -1) {
						index = k;
					}
				}
				for (int i = 0; i < 3; i++) {
					if (Instance.playerWinList [i] == 0) {
						two0 = true;
					}
					if (Instance.playerWinList [i] == 1) {
						two1 = true;
					}
					if (Instance.playerWinList [i] == 2) {
						two2 = true;
					}
				}
				if (two0 == false) {
					Instance.playerWinList [index] = 0;
					Instance.InGameFSM.m_lstOfPlayers [0].winRank = index + 1;
				}
				if (two1 == false) {
					Instance.playerWinList [index] = 1;
					Instance.InGameFSM.m_lstOfPlayers [1].winRank = index + 1;
				}
				if (two2 == false) {
					Instance.playerWinList [index] = 2;
					Instance.InGameFSM.m_lstOfPlayers [2].winRank = index + 1;
				}
				resultOnceCallCheck = true;
			}
			// With one remaining there is nothing to rank, so the case is only logged.
			if (Instance.playersRemainingCount == 1) {
				Debug.Log ("@@@@@@@@@@@@@@@@@@@@@@@@------------------ERROR");
			}
		}
		// Four players, all still in: the leaver takes the last open place from the back, normally
		// place 4. If the leaver is the local player, the order is overwritten as [2,1,3,0],
		// putting player 2 first and the local player last.
		if (noOfPLayers == 4) {
			if (Instance.playersRemainingCount == 4) 
			{
				for (int k = 3; k >= 0; k--) 
				{
					if (Instance.playerWinList[k] == -1) 
					{
						Instance.playerWinList [k] = playerToBeDeleted;
						break;
					}
				}

				Instance.InGameFSM.m_lstOfPlayers [playerToBeDeleted].winRank = -1;
				if (playerToBeDeleted == 0) {
					Instance.loseByForce = true;
					Instance.playerWinList [3] = 0;
					Instance.playerWinList [1] = 1;
					Instance.playerWinList [0] = 2;
					Instance.playerWinList [2] = 3;
				}
			}

			// Three remaining: the leaver takes the next open place from the back, normally place
			// 3. If the leaver is the local player, the order is overwritten as [2,1,0,3], which
			// puts the local player third and player 3 fourth, whoever left earlier.
			if (Instance.playersRemainingCount == 3) {
				for (int k = 3; k >= 0; k--) {
					if (Instance.playerWinList [k] == -1) {
						Instance.playerWinList [k] = playerToBeDeleted;
						break;
					}
				}
				Instance.InGameFSM.m_lstOfPlayers [playerToBeDeleted].winRank = -1;
				if (playerToBeDeleted == 0) {
					Instance.loseByForce = true;
					Instance.playerWinList [2] = 0;
					Instance.playerWinList [1] = 1;
					Instance.playerWinList [0] = 2;
					Instance.playerWinList [3] = 3;
				}
			}
			// Two remaining: the same settlement as the three-player case, over four slots.
			// Example: players 3 and 1 left earlier, giving [-1,-1,1,3]; player 2 now leaves and
			// takes the second slot, giving [-1,2,1,3]; player 0 is missing, so it gets the first
			// slot and winRank 1.
			if (Instance.playersRemainingCount == 2) {
				for (int k = 3; k >= 0; k--) {
					if (Instance.playerWinList [k] == -1) {
						Instance.playerWinList [k] = playerToBeDeleted;
						break;
					}
				}
				Instance.InGameFSM.m_lstOfPlayers [playerToBeDeleted].winRank = -1;
				if (playerToBeDeleted == 0) {
					Instance.loseByForce = true;
				}
				bool one0 = false;
				bool one1 = false;
				bool one2 = false;
				bool one3 = false;
				int index1 = -1;

				for (int k = 0; k < 4; k++) {
					if (Instance.playerWinList [k] == -1) {
						index1 = k;
					}
				}

				for (int i = 0; i < 4; i++) {
					if (Instance.playerWinList [i] == 0) {
						one0 = true;
					}
					if (Instance.playerWinList [i] == 1) {
						one1 = true;
					}
					if (Instance.playerWinList [i] == 2) {
						one2 = true;
					}
					if (Instance.playerWinList [i] == 3) {
						one3 = true;
					}
				}
				if (one0 == false) {
					Instance.playerWinList [index1] = 0;
					Instance.InGameFSM.m_lstOfPlayers [0].winRank = index1 + 1;
				}
				if (one1 == false) {
					Instance.playerWinList [index1] = 1;
					Instance.InGameFSM.m_lstOfPlayers [1].winRank = index1 + 1;
				}
				if (one2 == false) {
					Instance.playerWinList [index1] = 2;
					Instance.InGameFSM.m_lstOfPlayers [2].winRank = index1 + 1;
				}
				if (one3 == false) {
					Instance.playerWinList [index1] = 3;
					Instance.InGameFSM.m_lstOfPlayers [3].winRank = index1 + 1;
				}
				resultOnceCallCheck = true;
			}
		}

		Debug.Log ("PlayerRemaining Set Player Dissconnected" + Instance.playersRemainingCount);

		// The count drops only after ranking, because the branches above read the count from
		// before this leaver.
		Instance.playersRemainingCount--;

		// Only networked modes end the match from here. With two players any disconnect ends it:
		// the connected player gets winRank 1 and first place, the leaver gets -1 and second
		// place. playerWon follows whether the leaver was the local player (index 0).
		if (Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER || Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND || CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT) 
		{
			int _numOfPlayers = (int)GameSettings.m_NoOfPlayer;

			if (_numOfPlayers == 2) {
				if (Instance.playerDisconnected [0] || Instance.playerDisconnected [1]) {
					if (Instance.playerDisconnected [0]) {
						Instance.InGameFSM.m_lstOfPlayers [0].winRank = -1;
						Instance.InGameFSM.m_lstOfPlayers [1].winRank = 1;
						Instance.playerWinList [0] = 1;
						Instance.playerWinList [1] = 0;
					} else {
						Instance.InGameFSM.m_lstOfPlayers [0].winRank = 1;
						Instance.InGameFSM.m_lstOfPlayers [1].winRank = -1;
						Instance.playerWinList [0] = 0;
						Instance.playerWinList [1] = 1;
					}
					Debug.Log ("MULTIPLAYER : Player Dicsonnected 2 Player : Show Result Screen");
					if (playerToBeDeleted == 0) {
						Instance.playerWonByOppDisconnect = false;
						Instance.playerWon = false;
					} else {
						Instance.playerWonByOppDisconnect = true;
						Instance.playerWon = true;
					}

					// XP is added before the delayed switch to the result screen, and rejoin
					// checks are turned off.
					AddWinXP ();
					ChangeToResult ();
					Instance.photonNetworkManager.dontCheckForRejoin = true;
				}
			} else {
				int noOfPlayerDissconnected = 0;
				for (int i = 0; i < 4; i++) {
					if (Instance.playerDisconnected [i] == true) {
						noOfPlayerDissconnected++;
					}
				}
				// With three or four players, the result screen follows only once
				// resultOnceCallCheck is set.
				if (resultOnceCallCheck) {
					Debug.Log ("MULTIPLAYER : Player Dicsonnected 4 Player : Show Result Screen " + _numOfPlayers);
					if (playerToBeDeleted == 0) {
						Instance.playerWonByOppDisconnect = false;
						Instance.playerWon = false;
					} else {
						Instance.playerWonByOppDisconnect = true;
						Instance.playerWon = true;
					}
					AddWinXP ();
					ChangeToResult ();
					Instance.photonNetworkManager.dontCheckForRejoin = true;
				}
			}
		}
	}

	/// <summary>
	/// Adds the current mode's WinXP to the match total, but only when it is the local player's
	/// turn at the moment of the call; each mode entry matching the current mode adds once.
	/// Example: CurrentMatchXP 10 and WinXP 50 give 60.
	/// </summary>
	public void AddWinXP()
	{
		foreach (CModeXPData mode in DataManager.LevelProgesion.ListOfMode) {
			if (CurrentGameMode == mode.GameMode) {
				Debug.Log (" Win XP " + GameSettings.CurrentMatchXP);
				if (Instance.InGameFSM.IsLocalPlayerTurn) {
					GameSettings.CurrentMatchXP += mode.WinXP;
				}
				Debug.Log (" Win XP " + GameSettings.CurrentMatchXP);
			}
		}
	}
	/// <summary>
	/// Works like AddWinXP but adds LoseXP, under the same local-turn condition.
	/// </summary>
	public void AddLoseXP()
	{
		foreach (CModeXPData mode in DataManager.LevelProgesion.ListOfMode) {
			if (CurrentGameMode == mode.GameMode) {
				Debug.Log (" Lose XP " + GameSettings.CurrentMatchXP);
				if (Instance.InGameFSM.IsLocalPlayerTurn) {
					GameSettings.CurrentMatchXP += mode.LoseXP;
				}
				Debug.Log (" Lose XP " + GameSettings.CurrentMatchXP);
			}
		}
	}

	/// <summary>
	/// Networked sessions leave the room before disconnecting from Photon as the app quits.
	/// </summary>
	void OnApplicationQuit(){
		Debug.Log ("OnApplication Quit Called");
		if (CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER || CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND || CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT) {
			photonNetworkManager.IWantToLeave ();
			photonNetworkManager.DisconnectFromPhoton ();
		}
	}

	void OnApplicationFocus(bool hasFocus)
	{
	}

	/// <summary>
	/// Unity calls this with true on pause and false on resume; the flag is not tested, so both run
	/// the same code. In offline gameplay the pause page is shown unless the exit screen is up,
	/// after hiding the speed-mode popup and the rules page. In the matchmaking menus a loading
	/// screen is requested for refocus and loadGame is cleared.
	/// </summary>
	public void OnApplicationPause(bool focusStatus)
	{
		Debug.Log ("OnApplication Pause Called" + focusStatus);
		if (CurrentState != null) {
			if (CurrentState.m_stateEvent == CGameState.StateEvents.GAMEPLAY) {
				if (CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER || CurrentGameMode == CGameFSM.EGameMode.COMPUTER) {
					if (!RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.EXITSCREENPAGE_PAGE).Active) {
						GameSettings.pauseGame = true;
						RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE);
						RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.RULEMENU_PAGE);
						RI_UIManager.Instance.ShowPage (RI_UIPage.EUIPageId.PAUSE_PAGE);
					}
				}
			}
			if (CurrentState.m_stateEvent == CGameState.StateEvents.MATCHMAKINGMENU || CurrentState.m_stateEvent == CGameState.StateEvents.TOURNAMENTMATCHMAKINGMENU) {
				showLoadingOnGameRefocus = true;
				Instance.photonNetworkManager.loadGame = false;
			}
		}
	}

	/// <summary>
	/// Waits 1.5 seconds, then moves to RESULT only if gameplay is still current. Two calls within
	/// the window give a single transition, because the second finds RESULT already current.
	/// </summary>
	public void ChangeToResult()
	{
		LeanTween.delayedCall (1.5f, () => {
			if( CurrentState.m_stateEvent == CGameState.StateEvents.GAMEPLAY )
			{
				Debug.Log(CurrentGameMode+"  - Game Play start");
				TransitionTo(CGameState.StateEvents.RESULT,false);
			}
		});
	}
	/// <summary>
	/// Switches to RESULT at once, with no state check.
	/// </summary>
	public void ChangeToResultFromExit()
	{
		TransitionTo(CGameState.StateEvents.RESULT,false);
	}
	public void ChangeToLevelUp()
	{
		TransitionTo(CGameState.StateEvents.LEVELUP,false);
	}

	/// <summary>
	/// Tears down the match and picks the next screen. It returns early only when already in the
	/// main menu with the no-internet page hidden. Otherwise loaded-match data is cleared, the
	/// in-game machine goes to None, every board side is reset, players, dice and pawns are
	/// destroyed, disconnected labels are hidden and the mode is reset. The next screen comes from
	/// a pending invite, then a stored page id, else the main or language menu.
	/// </summary>
	public void ChangeToMainMenu()
	{
		if( CurrentState != null && !RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.NO_INTERNET_PAGE).Active && CurrentState.m_stateEvent == CGameState.StateEvents.MAINMENU )
		{
			Debug.Log ("Already in Main Menu");
			return;
		}
		Debug.Log ("****************** call ChangeToMainMenu");
		GameSettings.fromLoadData = false;
		GameSettings.CurrentMove = 0;
		GameSettings.LoadedMatchData = null;
		m_UIManager.HidePage(RI_UIPage.EUIPageId.SPEEDLUDO_GAME_HUD);
		InGameFSM.TransitionTo(CInGameState.StateEvents.None);
		CGamePlayState _gameplaystate = GetStateByStateEvents(CGameState.StateEvents.GAMEPLAY) as CGamePlayState;
		if(_gameplaystate != null)
		{
			foreach(  CLudoBoardSide _LudoSide in _gameplaystate.m_lstOfLudoSide )
			{
				if( _LudoSide != null )
				{
					_LudoSide.resetSide();
				}
			}
		}
		InGameFSM.TransitionTo(CInGameState.StateEvents.None);
		DeleteAllContain();
		Instance.m_LBDisconnectedText.SetActive (false);
		Instance.m_LTDisconnectedText.SetActive (false);
		Instance.m_RTDisconnectedText.SetActive (false);
		Instance.m_RBDisconnectedText.SetActive (false);

		CurrentGameMode = CGameFSM.EGameMode.None;

		// Pending invite link: ad placements are set up, the room code stored under ROOMCODE is
		// read and Photon is connected if needed; the join is only flagged through
		// shareInviteJoinRoomOn and shareInviteRoomName.
		if (Instance.DataManager.calledFromURI == true) 
		{
			
			Instance.DataManager.initializeAdPlacementPart1 ();
			Instance.DataManager.initializeAdPlacementPart2 ();
			Instance.DataManager.calledFromURI = false;
			string roomID = ObscuredPrefs.GetString ("ROOMCODE");
			if (photonNetworkManager.IsConnected () == false) {
				photonNetworkManager.ConnectToPhoton ();
			}
			Instance.shareInviteJoinRoomOn = true;
			Instance.shareInviteRoomName = roomID;
		} 
		else if (ObscuredPrefs.HasKey ("PNPAGE_ID")) 
		{
			Instance.DataManager.initializeAdPlacementPart1 ();
			Instance.DataManager.initializeAdPlacementPart2 ();
			// The page id is deleted as soon as it is read, so it routes only once, and a later
			// ChangeToMainMenu takes the plain path.
			int pageId = ObscuredPrefs.GetInt ("PNPAGE_ID");
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.DeleteKey ("PNPAGE_ID");
			// Ids 1 to 4 start an online match: 1 is two players, 2 four players, 3 two-player
			// speed mode and 4 four-player speed mode. Matchmaking starts only if the coins cover
			// room 0's bid; with a bid of 100 and 80 coins, the multiplayer menu opens instead.
			switch (pageId) {
			case 1: 
				{
					photonNetworkManager.ConnectToPhoton ();
					CurrentGameMode = EGameMode.MULTI_PLAYER;
					GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;
					GameSettings.m_playerColor = CPlayer.PawnColor.Red;
					speedLudoIsOn = false;
					if (Instance.DataManager.GetRoomData (0).RoomBidAmount <= Instance.DataManager.m_userProfile.m_Coins) {
						GameSettings.bidRoomData = Instance.DataManager.GetRoomData (0);
						ChangeToMatchMakingMenu ();
					} else {
						ChangeToMultiPlayerMenu ();
					}
					break;
				}
			case 2: 
				{
					photonNetworkManager.ConnectToPhoton ();
					CurrentGameMode = EGameMode.MULTI_PLAYER;
					GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.FourPlayer;
					GameSettings.m_playerColor = CPlayer.PawnColor.Red;
					speedLudoIsOn = false;
					if (Instance.DataManager.GetRoomData (0).RoomBidAmount <= Instance.DataManager.m_userProfile.m_Coins) {
						GameSettings.bidRoomData = Instance.DataManager.GetRoomData (0);
						ChangeToMatchMakingMenu ();
					} else {
						ChangeToMultiPlayerMenu ();
					}
					break;
				}
			case 3:
				{
					photonNetworkManager.ConnectToPhoton ();
					CurrentGameMode = EGameMode.MULTI_PLAYER;
					GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;
					GameSettings.m_playerColor = CPlayer.PawnColor.Red;
					speedLudoIsOn = true;
					if (Instance.DataManager.GetRoomData (0).RoomBidAmount <= Instance.DataManager.m_userProfile.m_Coins) {
						GameSettings.bidRoomData = Instance.DataManager.GetRoomData (0);
						ChangeToMatchMakingMenu ();
					} else {
						ChangeToMultiPlayerMenu ();
					}
					break;
				}
			case 4:
				{
					photonNetworkManager.ConnectToPhoton ();
					CurrentGameMode = EGameMode.MULTI_PLAYER;
					GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.FourPlayer;
					GameSettings.m_playerColor = CPlayer.PawnColor.Red;
					speedLudoIsOn = true;
					if (Instance.DataManager.GetRoomData (0).RoomBidAmount <= Instance.DataManager.m_userProfile.m_Coins) {
						GameSettings.bidRoomData = Instance.DataManager.GetRoomData (0);
						ChangeToMatchMakingMenu ();
					} else {
						ChangeToMultiPlayerMenu ();
					}
					break;
				}
			// Ids 5 to 8 open play-with-friend in the same four combinations of table size and
			// speed mode.
			case 5: 
				{
					photonNetworkManager.ConnectToPhoton ();
					CurrentGameMode = EGameMode.PLAY_WITH_FRIEND;
					GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;
					GameSettings.m_playerColor = CPlayer.PawnColor.Red;
					speedLudoIsOn = false;
					Instance.ChangeToPlayWithFriend ();
					break;
				}
			case 6: 
				{
					photonNetworkManager.ConnectToPhoton ();
					CurrentGameMode = EGameMode.PLAY_WITH_FRIEND;
					GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.FourPlayer;
					GameSettings.m_playerColor = CPlayer.PawnColor.Red;
					speedLudoIsOn = false;
					Instance.ChangeToPlayWithFriend ();
					break;
				}
			case 7: 
				{
					photonNetworkManager.ConnectToPhoton ();
					CurrentGameMode = EGameMode.PLAY_WITH_FRIEND;
					GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;
					GameSettings.m_playerColor = CPlayer.PawnColor.Red;
					speedLudoIsOn = true;
					Instance.ChangeToPlayWithFriend ();
					break;
				}
			case 8: 
				{
					photonNetworkManager.ConnectToPhoton ();
					CurrentGameMode = EGameMode.PLAY_WITH_FRIEND;
					GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.FourPlayer;
					speedLudoIsOn = true;
					Instance.ChangeToPlayWithFriend ();
					break;
				}
			// Ids 9 to 12 start a same-device match, and 13 to 16 a computer match, again in the
			// four combinations, going straight to GAMEPLAY without a connection.
			case 9: 
				{
					CurrentGameMode = EGameMode.LOCAL_PLAYER;
					GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;
					GameSettings.m_playerColor = CPlayer.PawnColor.Red;
					speedLudoIsOn = false;
					ChangeToInGameState ();
					break;
				}
			case 10: 
				{
					CurrentGameMode = EGameMode.LOCAL_PLAYER;
					GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.FourPlayer;
					GameSettings.m_playerColor = CPlayer.PawnColor.Red;
					speedLudoIsOn = false;
					ChangeToInGameState ();
					break;
				}
			case 11: 
				{
					CurrentGameMode = EGameMode.LOCAL_PLAYER;
					GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;
					GameSettings.m_playerColor = CPlayer.PawnColor.Red;
					speedLudoIsOn = true;
					ChangeToInGameState ();
					break;
				}
			case 12: 
				{
					CurrentGameMode = EGameMode.LOCAL_PLAYER;
					GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.FourPlayer;
					GameSettings.m_playerColor = CPlayer.PawnColor.Red;
					speedLudoIsOn = true;
					ChangeToInGameState ();
					break;
				}
			case 13:
				{
					CurrentGameMode = EGameMode.COMPUTER;
					GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;
					GameSettings.m_playerColor = CPlayer.PawnColor.Red;
					speedLudoIsOn = false;
					ChangeToInGameState ();
					break;
				}
			case 14:
				{
					CurrentGameMode = EGameMode.COMPUTER;
					GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.FourPlayer;
					GameSettings.m_playerColor = CPlayer.PawnColor.Red;
					speedLudoIsOn = false;
					ChangeToInGameState ();
					break;
				}
			case 15:
				{
					CurrentGameMode = EGameMode.COMPUTER;
					GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;
					GameSettings.m_playerColor = CPlayer.PawnColor.Red;
					speedLudoIsOn = true;
					ChangeToInGameState ();
					break;
				}
			case 16:
				{
					CurrentGameMode = EGameMode.COMPUTER;
					GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.FourPlayer;
					GameSettings.m_playerColor = CPlayer.PawnColor.Red;
					speedLudoIsOn = true;
					ChangeToInGameState ();
					break;
				}
			// Ids 17 and 18 open the more-coins and more-boards menus. Id 19, and any id outside 1
			// to 20, makes no transition, so the current state stays after the teardown above.
			case 17:
				{
					ChangeToMoreCoinsMenu ();
					break;
				}
			case 18:
				{
					ChangeToMoreBoardsMenu ();
					break;
				}
			case 19:
				{
					break;
				}
			// Id 20 enters the tournament only when tournament data exists and is active: the
			// click is logged, Photon is connected, and after 0.15 seconds either the no-internet
			// page or the tournament menu is shown. Otherwise ChangeToMainMenu runs again and,
			// with the page id now gone, takes the plain path.
			case 20:
				{
					if (GameSettings.tournamentData != null) {
						if (GameSettings.ActiveTournament) {
							Dictionary<string, object> param = new Dictionary<string, object> ();
							param.Add ("level", Instance.DataManager.m_userProfile.m_Level + 1);
							param.Add ("context", Instance.DataManager.m_userProfile.m_Coins);
							param.Add ("tier1", Instance.DataManager.m_userProfile.m_noOfReroll);
							Instance.DataManager.LogSwrveAction ("action.tournament.click", param);
							Instance.tournamentClicked = true;
							Instance.photonNetworkManager.ConnectToPhoton ();
							LeanTween.delayedCall (0.15f, () => {
								if (Instance.photonNetworkManager.noInternetConnection) {
									RI_UIManager.Instance.ShowPage (RI_UIPage.EUIPageId.NO_INTERNET_PAGE);
								} else {
									Instance.CurrentGameMode = EGameMode.TOURNAMENT;
									Instance.ChangeToTournamentMenuPage ();
								}
							});
						} else {
							ChangeToMainMenu ();
						}
					} else {
						ChangeToMainMenu ();
					}
					break;
				}
			}
		}
		else 
		{
			// Plain path: the language menu is shown until a ShowLanguage key exists, after which
			// the main menu opens.
			Instance.DataManager.initializeAdPlacementPart1 ();
			if (ObscuredPrefs.HasKey ("ShowLanguage")) {
				TransitionTo(CGameState.StateEvents.MAINMENU);
			} else {
				TransitionTo(CGameState.StateEvents.LANGUAGESELECTIONMENU);
			}
		}
	}
	public void ChangeToMultiPlayerMenu()
	{
		TransitionTo(CGameState.StateEvents.MULTIPLAYERMENU);
	}
	public void ChangeToTournamentMatchMaking()
	{
		TransitionTo(CGameState.StateEvents.TOURNAMENTMATCHMAKINGMENU);
	}
	public void ChangeToTournamentMenuPage()
	{
		TransitionTo(CGameState.StateEvents.WEEKTOURMENU);
	}
	public void ChangeToSpeedLudoMenu()
	{
		TransitionTo(CGameState.StateEvents.SPEEDLUDOMENU);
	}
	public void ChangeToLoadDataMenu()
	{
		TransitionTo(CGameState.StateEvents.LOADDATAMENU);
	}
	public void ChangeToComputerMenu()
	{
		Debug.Log ("ChangeToComputerMenu called.....");
		TransitionTo(CGameState.StateEvents.COMPUTERMENU);
	}
	public void ChangeToProfilePage()
	{
		TransitionTo(CGameState.StateEvents.PROFILE);
	}
	public void ChangeToPlayWithFriendsMenu()
	{
		TransitionTo(CGameState.StateEvents.COMPUTERMENU);
	}
	public void ChangeToMatchMakingMenu()
	{
		Debug.Log ("ChangeToMatchMakingMenu");
		TransitionTo(CGameState.StateEvents.MATCHMAKINGMENU);
	}
	public void ChangeToInGameState()
	{
		Debug.Log ("ChangeToInGameState");
		TransitionTo(CGameState.StateEvents.GAMEPLAY);
	}
	public void ChangeToLoacalPlayerMenu()
	{
		TransitionTo(CGameState.StateEvents.LOCALPLAYERMENU);
	}
	public void ChangeToPlayWithFriend()
	{
		TransitionTo(CGameState.StateEvents.PLAYWITHFRIENDMENU);
	}

	/// <summary>
	/// Destroys every player's dice, pawns and the player object, then empties the player list.
	/// Each pawn's tile is emptied first, because the tile is reached through the pawn.
	/// DestroyImmediate removes the objects before the method returns, so nothing from the old
	/// match is left for the rest of the frame.
	/// </summary>
	public void DeleteAllContain()
	{
		if(InGameFSM!=null && InGameFSM.m_lstOfPlayers!=null)
		{
			foreach (CPlayer player in InGameFSM.m_lstOfPlayers)
			{   
				if (player.m_dice != null) {
					DestroyImmediate (player.m_dice.gameObject);
				}
				
				foreach (CDice dice in player.m_lstOfdice) {
					if (dice != null) {
						DestroyImmediate (dice.gameObject);
					}
				}
				
				foreach (CPawn pawn in player.m_lstOfPawn)
				{
					pawn.CurrentTile.RemoveAllPawnFromTile ();
					pawn.CurrentTile.m_lstofPawn.Clear ();
					if (pawn != null) {
						DestroyImmediate (pawn.gameObject);
					}
				}
				player.m_lstOfdice.Clear ();
				player.m_lstOfPawn.Clear ();
				player.m_myside.m_lstOfPawn.Clear ();
				DestroyImmediate (player.gameObject);
			}
			InGameFSM.m_lstOfPlayers.Clear ();
		}
	}
	
	/// <summary>
	/// Forwards a chosen face from 1 to 6 to every die of the current player; any other id does
	/// nothing.
	/// </summary>
	public void FixedNumberClicked(int _id)
	{
		foreach(CDice _dice in InGameFSM.CurrentPlayer.m_lstOfdice)
		{
			if(_id==1)
				_dice.OneClicked();
			if(_id==2)
				_dice.TwoClicked();
			if(_id==3)
				_dice.ThreeClicked();
			if(_id==4)
				_dice.FourClicked();
			if(_id==5)
				_dice.FiveClicked();
			if(_id==6)
				_dice.SixClicked();
		}
	}
	
	/// <summary>
	/// Weighted pick returning a 1-based index. Example: [10,30,60] totals 100; Random.value 0.35
	/// gives 35, which is not below 10 and leaves 25, which is below 30, so 2 is returned.
	/// Random.value can be 1.0, in which case no entry matches and the length is returned. All-zero
	/// weights also return the length, and an empty array returns 0.
	/// </summary>
	public int getProbability(int[] partition) 
	{
		float total=0;
		
		for (int i=0; i<partition.Length; i++) {
			total+=partition[i];			
		}
		
		float tmp = Random.value * total;
		
		for (int i=0; i<partition.Length; i++) {
			if (tmp<partition[i]) return i+1;
			else tmp -= partition[i];
		}
		return partition.Length;
	}
	
	
	/// <summary>
	/// Matches the network id exactPhotonId; returns null when no player matches or the in-game
	/// machine is missing.
	/// </summary>
	public CPlayer GetPlayerByPhotonID(int a_PhotonId)
	{
		if(InGameFSM!=null) {
			foreach(  CPlayer _player in InGameFSM.m_lstOfPlayers  ) {
				if( _player.exactPhotonId == a_PhotonId ) {
					return _player;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Matches the seat number photonId rather than the network id.
	/// </summary>
	public CPlayer GetPlayerByPhotonIDForEmoji(int a_PhotonId)
	{
		if(InGameFSM!=null) {
			foreach(  CPlayer _player in InGameFSM.m_lstOfPlayers  ) {
				if( _player.photonId == a_PhotonId ) {
					return _player;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the four pawn tile indices of the player with this seat number, or all zeros if none
	/// matches. The player must have at least four pawns.
	/// </summary>
	public int[] GetAllPawnPositions(int _photonId)
	{
		int[] pos = new int[4];

		if(InGameFSM!=null) {
			int counter = 0;
			foreach(  CPlayer _player in InGameFSM.m_lstOfPlayers  ) {
				if( _player.photonId == _photonId ) {
					for (int i = 0; i < 4; i++) {
						pos [i] = _player.m_lstOfPawn [i].currentTileIndex;
					}
				}
			}
		}
		return pos;
	}

	/// <summary>
	/// Brings the seat's pawns into line with received positions, pawn by pawn. From a current
	/// index of -1, MovePawnSync gets the target itself. On a tile, a target of -1 calls
	/// OnHomeReachSync, a higher target moves by the difference, and a lower one calls KillPawnSync
	/// with the target. Example: 5 to 9 moves 4, 9 to 3 kills to 3, and equal values do nothing.
	/// </summary>
	public void SetPlayerAllPawnPositions(int _photonId, int[] _Pos)
	{
		if (InGameFSM != null) {
			int counter = 0;
			foreach (CPlayer _player in InGameFSM.m_lstOfPlayers) {
				Debug.Log ("player.photonId " + _player.photonId + "_photonId " + _photonId);
				if (_player.photonId == _photonId) {
					for (int i = 0; i < 4; i++) {
						Debug.Log ("_Pos[i] " + _Pos [i] + " " + _player.m_lstOfPawn [i].currentTileIndex);
						if (_player.m_lstOfPawn [i].currentTileIndex == -1) {
							if (_Pos [i] > -1) {
								_player.m_lstOfPawn [i].MovePawnSync (_Pos [i]);
							}
						} else {
							if (_Pos [i] == -1) {
								if (_player.m_lstOfPawn [i].currentTileIndex > -1) {
									_player.m_lstOfPawn [i].OnHomeReachSync ();
								}
							} else if (_Pos [i] > _player.m_lstOfPawn [i].currentTileIndex) {
								_player.m_lstOfPawn [i].MovePawnSync (_Pos [i] - _player.m_lstOfPawn [i].currentTileIndex);
							} else if (_Pos [i] < _player.m_lstOfPawn [i].currentTileIndex) {
								_player.m_lstOfPawn [i].KillPawnSync (_Pos [i]);
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Switches the in-game machine to its disconnected state.
	/// </summary>
	public void SetDisconnectedState()
	{
		InGameFSM.TransitionTo (CInGameState.StateEvents.DisconnectedState);
	}
	public void SetReconnectedState()
	{
		InGameFSM.TransitionTo (CInGameState.StateEvents.ReconnectedState);
	}

	public void ChangeToWeekTourMenu()
	{
		TransitionTo(CGameState.StateEvents.WEEKTOURMENU);
	}
	
	public void ChangeToSettingMenu()
	{
		TransitionTo(CGameState.StateEvents.SETTINGMENU);
	}
	public void ChangeToDoubleDiceMenu()
	{
		TransitionTo(CGameState.StateEvents.DOUBLEDICEMENU);
	}
	public void ChangeToEditProfileMenu()
	{
		TransitionTo(CGameState.StateEvents.EDITPROFILEMENU);
	}
	public void ChangeToRuleMenu()
	{
		TransitionTo(CGameState.StateEvents.RULEMENU);
	}
	public void ChangeToInformationMenu()
	{
		TransitionTo(CGameState.StateEvents.INFORMATIONMENU);
	}

	public void ChangeToMoreBoardsMenu()
	{
		TransitionTo(CGameState.StateEvents.MOREBOARDSMENU);
	}
	public void ChangeToBoardsSelectionMenu()
	{
		TransitionTo(CGameState.StateEvents.BOARDSELECTIONMENU);
	}

	public void ChangeToMoreCoinsMenu()
	{
		TransitionTo(CGameState.StateEvents.MORECOINSMENU);
	}

	public void ChangeToHourlyBonusMenu()
	{
		TransitionTo (CGameState.StateEvents.HOURLYBONUSMENU);
	}
	
	public void ChangeToExitScreenPage()
	{
		TransitionTo(CGameState.StateEvents.EXITSCREENPAGE,false);
	}

	public void ChangeToCreateRoomPage()
	{
		TransitionTo(CGameState.StateEvents.CREATEROOMPAGE,false);
	}

	public void ChangeToJoinPage()
	{
		TransitionTo(CGameState.StateEvents.JOINPAGE,false);
	}
		
	/// <summary>
	/// Facebook callback for the LT corner: wraps the whole texture in a new sprite, shows it, and
	/// stores it on the remote player at Left_Top.
	/// </summary>
	private void gotProfileImageLT( Texture2D img )
	{
		Debug.Log( "FB Profile Image received" );
		Sprite profileFacebook = Sprite.Create(img, new Rect(0.0f, 0.0f, img.width, img.height), new Vector2(img.width/2,img.height/2)) as Sprite;

		profielPicLTSprite.SetActive (true);
		profielPicLTSprite.GetComponent<Image> ().sprite = profileFacebook;
		for (int i = 1; i < InGameFSM.m_lstOfPlayers.Count; i++) {
			CPlayer.PlayerBoardPosition pos = InGameFSM.m_lstOfPlayers [i].m_PlayerBoardPosition;
			switch (pos) {
			case CPlayer.PlayerBoardPosition.Left_Top:
				{
					InGameFSM.m_lstOfPlayers [i].myProfilePic = profileFacebook;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Works like gotProfileImageLT, for the RT corner and the player at Right_Top.
	/// </summary>
	private void gotProfileImageRT( Texture2D img )
	{
		Debug.Log( "FB Profile Image received" );
		Sprite profileFacebook = Sprite.Create(img, new Rect(0.0f, 0.0f, img.width, img.height), new Vector2(img.width/2,img.height/2)) as Sprite;
		profielPicRTSprite.SetActive (true);
		profielPicRTSprite.GetComponent<Image> ().sprite = profileFacebook;
		for (int i = 1; i < InGameFSM.m_lstOfPlayers.Count; i++) {
			CPlayer.PlayerBoardPosition pos = InGameFSM.m_lstOfPlayers [i].m_PlayerBoardPosition;
			switch (pos) {
			case CPlayer.PlayerBoardPosition.Right_Top:
				{
					InGameFSM.m_lstOfPlayers [i].myProfilePic = profileFacebook;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Works like gotProfileImageLT, for the RB corner and the player at Right_Bottom.
	/// </summary>
	private void gotProfileImageRB( Texture2D img )
	{
		Debug.Log( "FB Profile Image received" );
		Sprite profileFacebook = Sprite.Create(img, new Rect(0.0f, 0.0f, img.width, img.height), new Vector2(img.width/2,img.height/2)) as Sprite;
		profielPicRBSprite.SetActive (true);
		profielPicRBSprite.GetComponent<Image> ().sprite = profileFacebook;
		for (int i = 1; i < InGameFSM.m_lstOfPlayers.Count; i++) {
			CPlayer.PlayerBoardPosition pos = InGameFSM.m_lstOfPlayers [i].m_PlayerBoardPosition;
			switch (pos) {
			case CPlayer.PlayerBoardPosition.Right_Bottom:
				{
					InGameFSM.m_lstOfPlayers [i].myProfilePic = profileFacebook;
					break;
				}
			}
		}
	}

	/// <summary>
	/// The delayed callback in PlayDotAnimation reads these fields rather than captured values, so
	/// a second call within one second changes which dot the first callback colours.
	/// </summary>
	int playerIdLifeDot = 0;
	int countLIfeDot = 0;
	/// <summary>
	/// Plays a life-dot animation for one player during gameplay, clamping counts above 4 to 4, the
	/// fifth dot. After one second, if gameplay is still current, the dot turns red. If that
	/// player's numberOfRedDots is then exactly 5, the local player leaves the room when it is
	/// player 0, and the player is disconnected through SetPlayerDisconnected.
	/// </summary>
	public void PlayDotAnimation(int _playerId, int _count)
	{
		if (Instance.CurrentState.m_stateEvent == CGameState.StateEvents.GAMEPLAY) 
		{
			if (_count > 4) 
			{
				Debug.Log("ERRRORR LIFE DOT MORE THAN 5");
				_count = 4;
			}
			Instance.InGameFSM.m_lstOfPlayers [_playerId].m_myside.lifeDot [_count].GetComponent<Animator>().Play(0);
			playerIdLifeDot = _playerId;
			countLIfeDot = _count;
			LeanTween.delayedCall (1f, () => {
				if (Instance.CurrentState.m_stateEvent == CGameState.StateEvents.GAMEPLAY) {
					Instance.InGameFSM.m_lstOfPlayers [playerIdLifeDot].m_myside.lifeDot [countLIfeDot].GetComponent<SpriteRenderer> ().materials[0].color = new Color (1f,0f,0f);
					if (Instance.numberOfRedDots [playerIdLifeDot] == 5) {
						Debug.Log ("SetPlayerDisconnected from PlayDotAnimation");

						if (playerIdLifeDot == 0) {
							photonNetworkManager.LeaveRoom ();
						}
						SetPlayerDisconnected (Instance.InGameFSM.m_lstOfPlayers [playerIdLifeDot].exactPhotonId);
					}
				}
			});	
		}
	}

	/// <summary>
	/// Shows the exit screen page with its pop-up sound.
	/// </summary>
	public void ShowExitScreen()
	{
		RI_UIManager.Instance.ShowPage (RI_UIPage.EUIPageId.EXITSCREENPAGE_PAGE);
		Instance.m_SoundManager.PlaySound (SoundType.POP_UP_TRASITION);
	}

	/// <summary>
	/// Returns the avatar for an index; -1, or an index at or past the list end, falls back to
	/// avatar 0. Other negative values pass the range test and make the list indexer throw
	/// ArgumentOutOfRangeException.
	/// </summary>
	public Sprite GetProfilePicForID(int id)
	{
		if (id == -1) {
			return m_lstOfAvatar [0];
		} else if (id < m_lstOfAvatar.Count) {
			return m_lstOfAvatar [id];
		}
		return m_lstOfAvatar [0];
	}

	/// <summary>
	/// Random.Range with ints excludes the maximum, so names run from Guest_999 to Guest_999998,
	/// for example Guest_48213.
	/// </summary>
	public string GetRandomOnlineBotName()
	{ 
		int randomId = Random.Range (999, 999999);
		string name = "Guest_" + randomId;
		return name;
	}

    /// <summary>
    /// Random picks from 1 to 9, filled by generateRandomID; setProfilePicForOfflineMode reads
    /// slots 0 to 2.
    /// </summary>
    public int[] randomId;

    /// <summary>
    /// Draws values from 1 to 9 (the int form of Random.Range excludes its upper bound) into four
    /// slots, checking each new draw against the earlier slots. Example: draws 4, 7, 2, 9 give
    /// [4,7,2,9]. On a repeated draw the method returns at once, so draws 4 then 4 leave [4,0,0,0].
    /// </summary>
    public void generateRandomID()
    {
        randomId = new int[4];
        int id = Random.Range(1, 10);
        randomId[0] = id;
        int j = 1;
        do
        {
            id = Random.Range(1, 10);
            for (int i = j - 1; i >= 0; i--)
            {
                if (id == randomId[i])
                {
                    id = Random.Range(1, 10);
                    return;
                }
            }
            randomId[j++] = id;
            Debug.Log("Random Ids: ****************************************" + j + "::" + id);
        }
        while (j < 4);
        Debug.Log("Random Ids: ****************************************" + randomId[0] + "::" + randomId[1] + "::" + randomId[2] + "::" + randomId[3]);
    }
    /// <summary>
    /// Maps a choice from 1 to 10 to a fixed avatar list index. Every other choice, including 0
    /// from an unfilled randomId slot, gives index 21, so the list needs at least 22 entries.
    /// Example: choice 3 gives avatar 5.
    /// </summary>
    public Sprite GetRandomProfilePic(int choice)
    {
        switch (choice - 1)
        {
            case 0:
                {
                    return m_lstOfAvatar[1];
                }
			case 1:
                {
                    return m_lstOfAvatar[2];
                }
			case 2:
                {
                    return m_lstOfAvatar[5];
                }
			case 3:
                {
                    return m_lstOfAvatar[6];
                }
			case 4:
                {
                    return m_lstOfAvatar[7];
                }
			case 5:
                {
                    return m_lstOfAvatar[8];
                }
			case 6:
                {
                    return m_lstOfAvatar[11];
                }
			case 7:
                {
                    return m_lstOfAvatar[13];
                }
            case 8:
                {
                    return m_lstOfAvatar[17];
                }
			case 9:
                {
                    return m_lstOfAvatar[19];
                }
			default:
                {
                    return m_lstOfAvatar[21];
                }
        }
    }

    /// <summary>
    /// Choices 1 to 9 give the matching localized guest name, and every other value gives
    /// Guest10Name; for example, choice 0 falls to the default.
    /// </summary>
    public string GetRandomPlayerName(int choice)
    {
        switch (choice - 1)
        {
            case 0:
                {
                	return ScriptLocalization.Guest1Name;
                }
            case 1:
                {
                	return ScriptLocalization.Guest2Name;
                }
            case 2:
                {
                	return ScriptLocalization.Guest3Name;
                }
            case 3:
                {
                	return ScriptLocalization.Guest4Name;
                }
            case 4:
                {
                	return ScriptLocalization.Guest5Name;
                }
            case 5:
                {
                	return ScriptLocalization.Guest6Name;
                }
            case 6:
                {
                	return ScriptLocalization.Guest7Name;
                }
            case 7:
                {
                	return ScriptLocalization.Guest8Name;
                }
            case 8:
                {
                	return ScriptLocalization.Guest9Name;
                }
            default:
                {
                	return ScriptLocalization.Guest10Name;
                }
        }
    }
}
