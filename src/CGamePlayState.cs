/*
 * Runs one ludo match from start to end as a game state. OnEnter builds the board, matches board
 * sides to chat anchors, takes the entry cost, creates and seats the players, and starts a
 * three-second intro animation. AllSetup then sets fonts, sends analytics, creates pawns, dice and
 * colours, and hands the first turn to the in-game state machine. During play,
 * setPlayerAfterDiceRoll ends each turn: it records the move, ranks finishers, decides on a bonus
 * turn, applies any queued network move and hands control back through StartTurn. m_lstOfPlayers
 * is shared with InGameFSM, and player i is paired with a side from m_lstOfLudoSide, so both lists
 * must stay aligned. OnExit destroys what OnEnter created and empties the side list, so the next
 * match starts from an empty list.
 */
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Game state for an active match. Its methods assume four seats: four win-list slots, four corner
/// dice markers and board sides indexed 0 to 3. Seating and ranking branches exist only for 2, 3
/// and 4 players.
/// </summary>
public class CGamePlayState : CGameState
{

	/// <summary>
	/// CreatePlayers overwrites this from GameSettings.m_NoOfPlayer in every listed game mode. It
	/// bounds the turn rotation in GetNextTurnIndex and picks the seating, label and ranking
	/// branches, which handle only 2, 3 and 4.
	/// </summary>
	public int NoOfPlayers = 4;
	/// <summary>
	/// Number of pawns CreatePawn builds for each player. Pawn j is placed on home object j of the
	/// player's side, so each side needs at least this many home objects.
	/// </summary>
	public int NoOfPawns = 4;
	/// <summary>
	/// Players in seat order, with index equal to myId. The same list object is handed to
	/// InGameFSM, so both state machines work on the same players.
	/// </summary>
	public List<CPlayer> m_lstOfPlayers;
	/// <summary>
	/// Index into m_lstOfPlayers of the player to move. It is copied to InGameFSM.currentTurnIndex
	/// after every change and reset to 0 on entry unless a saved match is being loaded.
	/// </summary>
	public int currentTurnIndex;

	public int m_diceNumber;
	/// <summary>
	/// Dice value that lets a pawn leave its cage: 6, or 12 in DOUBLE_DICE. AllSetup copies it to
	/// InGameFSM, and setPlayerAfterDiceRoll grants a bonus turn when a roll reaches it.
	/// </summary>
	public int m_NumberToMoveFromCage = 6;

	/// <summary>
	/// Bonus-turn flag that setPlayerAfterDiceRoll builds up during one call. It is always set back
	/// to false before that method keeps or passes the turn.
	/// </summary>
	private	bool m_AnotherTurnForSamePlayer;

	public bool m_playAuto = true;

	/// <summary>
	/// False while a match is being built or torn down. It becomes true only once AllSetup has run
	/// base.OnEnter, and OnExit sets it false again.
	/// </summary>
	public bool m_remove;

	/// <summary>
	/// Prefabs taken from the instantiated board in OnEnter. CreateDice, CreatePlayers and
	/// CreatePawn instantiate copies of them.
	/// </summary>
	public GameObject m_DiceObject;
	public GameObject m_PlayerObject;
	public GameObject m_PawnObject;

	/// <summary>
	/// Board sides in the order they were matched in OnEnter. Indices 0 to 3 serve as seats in
	/// SetLudoBoardSideForPlayers and as colour slots in setboardcolors. OnEnter only appends to
	/// this list, so OnExit must clear it.
	/// </summary>
	public List<CLudoBoardSide> m_lstOfLudoSide;
	/// <summary>
	/// Sprite sets searched by GetPawnColor, keyed by skin ID together with colour.
	/// </summary>
	public List<CPawnColor> m_lstOfPawnColor;

	/// <summary>
	/// Corner dice colour markers, one per board corner, tinted by setboardcolors.
	/// </summary>
	public GameObject m_LBDicePawnColor;
	public GameObject m_LTDicePawnColor;
	public GameObject m_RTDicePawnColor;
	public GameObject m_RBDicePawnColor;

	private ELNONEX.CLocalPlayerMenuPage m_localPlayerMenuPage;

	/// <summary>
	/// CLudoBoard component of the object instantiated in OnEnter. It supplies the prefabs, the
	/// sides, the colour markers and the animator.
	/// </summary>
	public CLudoBoard board;
	private CSkipTimer m_skipTimerPage;
	public GameObject m_BoardPrefab;
	/// <summary>
	/// Root object of the current board, destroyed at the end of OnExit.
	/// </summary>
	GameObject boardObject;

	public CInGameHUDPage m_removepage;

	/// <summary>
	/// When true, setPlayerAfterDiceRoll turns it into a bonus turn for the current player and then
	/// clears it.
	/// </summary>
	public bool m_IsPawnKill;
	/// <summary>
	/// When true, setPlayerAfterDiceRoll scans every player for finishers and ranks them, then
	/// clears it.
	/// </summary>
	public bool m_IsAnyPawnReachFinalTile;

	/// <summary>
	/// Chat anchors, one per board position. OnEnter copies them onto the board sides at matching
	/// positions, and only sides that get a match are used.
	/// </summary>
	public List<CChatReference> m_lstOfChatReference;

	/// <summary>
	/// Escape-key debounce. It is false for the one second between a press and its delayed
	/// handling, so further presses in that window are ignored.
	/// </summary>
	private bool doonce = true;

	/// <summary>
	/// Runs the base initialization, then assigns this state the GAMEPLAY event id.
	/// </summary>
	public override void Initialize()
	{
 		base.Initialize();
		m_stateEvent = CGameState.StateEvents.GAMEPLAY;
	}

	/// <summary>
	/// Copies the centre, end, message-parent and chat-text references from one side onto another;
	/// two-player seating calls it.
	/// </summary>
	private void setMySideData(CLudoBoardSide myside,CLudoBoardSide side)
	{
		Debug.Log("Set mys side Data");
		myside.m_CenterPosition = side.m_CenterPosition;
		myside.m_EndPosition = side.m_EndPosition;
		myside.m_MessageParent = side.m_MessageParent;
		myside.m_ChatText = side.m_ChatText;
	}
 
	/// <summary>
	/// First stage of entry. It creates the board, matches sides, takes the entry cost, creates and
	/// seats the players and starts the intro animation. The rest of the setup waits three seconds
	/// in AllSetup so it runs after the animation. Until then m_remove stays false and the name
	/// labels stay hidden.
	/// </summary>
	public override void OnEnter()
	{
		  
		// Uses the board downloaded through AssetDownloadManager when one exists. It falls back to
		// m_BoardPrefab when the manager or its downloaded object is null.
		if(AssetDownloadManager.assetDownloadManager != null)
		{
			Debug.Log("AssetDownloadManager.assetDownloadManager name "+AssetDownloadManager.assetDownloadManager.name);
				if(AssetDownloadManager.assetDownloadManager.objDownloaded != null)
				{
					Debug.Log("AssetDownloadManager.assetDownloadManager.objDownloaded "+AssetDownloadManager.assetDownloadManager.objDownloaded.name);
					Debug.Log("From AssetBundle");
					boardObject = Instantiate(AssetDownloadManager.assetDownloadManager.objDownloaded);
				}
				else
				{
					Debug.Log("AssetDownloadManager.assetDownloadManager.objDownloaded NULLLLLLLLLLLLLLLLLLLLLLLLL");
					Debug.Log("From Normal");
					boardObject = Instantiate(m_BoardPrefab);
				}
		}
		else
		{
			Debug.Log("From Normal");
				boardObject = Instantiate(m_BoardPrefab);
		}
		

		// Every prefab and colour reference below is read from this board instance, so they follow
		// whichever board was loaded.
		board = boardObject.GetComponent<CLudoBoard>();
		m_DiceObject = board.m_DiceObject;
		m_PawnObject = board.m_PawnObject;
		m_PlayerObject = board.m_PlayerObject;
		m_lstOfPawnColor = board.m_lstOfPawnColor;
		m_LBDicePawnColor = board.m_LBDicePawnColor;
		m_LTDicePawnColor = board.m_LTDicePawnColor;
		m_RTDicePawnColor = board.m_RTDicePawnColor;
		m_RBDicePawnColor = board.m_RBDicePawnColor;

		// Matches sides by m_BoardPosition. For each chat reference in turn, the board side at
		// that position gets its anchors and is appended. The order of m_lstOfLudoSide therefore
		// follows m_lstOfChatReference, not the board's own list. A position with no chat
		// reference adds no side, and setboardcolors needs four.
		foreach(CChatReference s in m_lstOfChatReference)
		{
			foreach(CLudoBoardSide side in board.m_LudoBoardSide)
			{
				if(side.m_BoardPosition == s.m_BoardPosition)
				{
					Debug.Log(side.m_BoardPosition+" -- "+side.m_BoardPosition);
					side.m_CenterPosition = s.m_CenterPosition;
					side.m_EndPosition = s.m_EndPosition;
					side.m_MessageParent = s.m_MessageParent;
					side.m_ChatText = s.m_ChatText;
					m_lstOfLudoSide.Add(side);
				}
			}
		}
			
		m_remove = false;

		// Shows every dice holder here; CreatePlayers later hides the holders on sides left
		// without a player.
		foreach(CLudoBoardSide side in m_lstOfLudoSide)
		{
			side.m_DiceHolder.gameObject.SetActive(true);
		}

		// Takes the entry cost before play begins by passing a negative amount: gems for a
		// tournament, currency for online and friend matches.
		if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
		{
			CGameFSM.Instance.DataManager.m_userProfile.setUserGems(-GameSettings.tournamentData.BaseValue);
		}

		if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND)
		{
			CGameFSM.Instance.DataManager.m_userProfile.setUserCurrency(-GameSettings.bidRoomData.RoomBidAmount);
		}

		CGameFSM.Instance.generateRandomID();

		// Players are created and seated here, before AllSetup adds pawns, dice and colours that
		// depend on each player's side.
		CreatePlayers();
		CGameFSM.Instance.m_SoundManager.StopSound (SoundType.MainMenu_Music);
		CGameFSM.Instance.playerNameLB.gameObject.SetActive(false);
		CGameFSM.Instance.playerNameLT.gameObject.SetActive(false);
		CGameFSM.Instance.playerNameRT.gameObject.SetActive(false);
		CGameFSM.Instance.playerNameRB.gameObject.SetActive(false);

		// The board plays its intro with animation materials. The delayed call below restores the
		// normal materials and disables the animator.
		board.ChangeToAnimationMaterials();
		setboardcolors(GameSettings.m_playerColor);

		CGameFSM.Instance.menuBgObj.gameObject.SetActive(false);
		CGameFSM.Instance.playerWon = false;

		board.m_Animator.enabled = true;
		board.m_Animator.Play(board.m_AnimationName);

		// Clears turn and network flags left from a previous match, so the first turn does not
		// start as a forced, queued or remotely triggered move.
		CGameFSM.Instance.isThisTurnMasterTriggeredTurn = false;
		CGameFSM.Instance.masterTriggeredTurn = false;
		CGameFSM.Instance.photonNetworkManager.triggerTurn = false;
		CGameFSM.Instance.photonNetworkManager.turnEnd = false;
		CGameFSM.Instance.forcedMove = false;
		CGameFSM.Instance.moveIsOn = false;
		CGameFSM.Instance.photonNetworkManager.dontCheckForRejoin = false;
		CGameFSM.Instance.youCantMove = false;
		CGameFSM.Instance.loseByForce = false;
		CGameFSM.Instance.waitingOtherPlayerRequest = false;
		CGameFSM.Instance.waitingOtherPlayerRequestCounter = 0;
		CGameFSM.Instance.photonNetworkManager.moveData.Clear();
		// The shared move history is created if missing and then emptied, and moveDataCounter
		// restarts at zero.
		if(GameSettings.moveDataAllPlayers == null)
		{
			GameSettings.moveDataAllPlayers = new List<GameSettings.MoveDataAllPlayers>();
			
		}
		GameSettings.moveDataAllPlayers.Clear();
		GameSettings.moveDataCounter = 0;
		// After three seconds, matching the intro, the board returns to normal materials, the name
		// labels appear and AllSetup completes the setup.
		LeanTween.delayedCall(3f,()=>{
			ChangeMaterials();
			board.m_Animator.enabled = false;

			CGameFSM.Instance.playerNameLB.gameObject.SetActive(true);
			CGameFSM.Instance.playerNameLT.gameObject.SetActive(true);
			CGameFSM.Instance.playerNameRT.gameObject.SetActive(true);
			CGameFSM.Instance.playerNameRB.gameObject.SetActive(true);
			
			AllSetup();
		});
	}

	private void ChangeMaterials()
	{
		board.ChangeToNormalMaterials();
	}
	/// <summary>
	/// Second stage of entry, run from the delayed call in OnEnter. Its order matters: CreatePawn
	/// runs before AssignColor, which reads the side pawn lists CreatePawn fills. The player list
	/// and current player must be handed to InGameFSM before SetupBoard is triggered.
	/// </summary>
	private void AllSetup()
	{
		// Label fonts depend on mode, language flag and whether an FB_ID is stored. English always
		// gives SemiBoldEnglish on all four labels. Otherwise LOCAL_PLAYER, and COMPUTER without
		// FB_ID, use Hindi on all four. COMPUTER with FB_ID keeps only LB on SemiBoldEnglish.
		// Online modes with FB_ID keep all four on SemiBoldEnglish, and without it only LB
		// switches to Hindi.
		if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.COMPUTER)
		{
			if(ObscuredPrefs.HasKey("FB_ID")) {
				
				if(CGameSoundManager.s_SoundManager.m_Englishlang)
				{
				CGameFSM.Instance.playerNameLB.font = CGameFSM.Instance.SemiBoldEnglish;
				CGameFSM.Instance.playerNameRB.font = CGameFSM.Instance.SemiBoldEnglish;
				CGameFSM.Instance.playerNameLT.font = CGameFSM.Instance.SemiBoldEnglish;
				CGameFSM.Instance.playerNameRT.font = CGameFSM.Instance.SemiBoldEnglish;
				}
				else
				{
				CGameFSM.Instance.playerNameLB.font = CGameFSM.Instance.SemiBoldEnglish;
				CGameFSM.Instance.playerNameRB.font = CGameFSM.Instance.Hindi;
				CGameFSM.Instance.playerNameLT.font = CGameFSM.Instance.Hindi;
				CGameFSM.Instance.playerNameRT.font = CGameFSM.Instance.Hindi;
				}
			}else
			{
					if(CGameSoundManager.s_SoundManager.m_Englishlang)
				{
				CGameFSM.Instance.playerNameLB.font = CGameFSM.Instance.SemiBoldEnglish;
				CGameFSM.Instance.playerNameRB.font = CGameFSM.Instance.SemiBoldEnglish;
				CGameFSM.Instance.playerNameLT.font = CGameFSM.Instance.SemiBoldEnglish;
				CGameFSM.Instance.playerNameRT.font = CGameFSM.Instance.SemiBoldEnglish;
				}
				else
				{
				CGameFSM.Instance.playerNameLB.font = CGameFSM.Instance.Hindi;
				CGameFSM.Instance.playerNameRB.font = CGameFSM.Instance.Hindi;
				CGameFSM.Instance.playerNameLT.font = CGameFSM.Instance.Hindi;
				CGameFSM.Instance.playerNameRT.font = CGameFSM.Instance.Hindi;
				}

			}
		}else if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
		{
			if(ObscuredPrefs.HasKey("FB_ID"))
			{
				if(CGameSoundManager.s_SoundManager.m_Englishlang)
				{
					CGameFSM.Instance.playerNameLB.font = CGameFSM.Instance.SemiBoldEnglish;
					CGameFSM.Instance.playerNameRB.font = CGameFSM.Instance.SemiBoldEnglish;
					CGameFSM.Instance.playerNameLT.font = CGameFSM.Instance.SemiBoldEnglish;
					CGameFSM.Instance.playerNameRT.font = CGameFSM.Instance.SemiBoldEnglish;
				}else
				{
					CGameFSM.Instance.playerNameLB.font = CGameFSM.Instance.SemiBoldEnglish;
					CGameFSM.Instance.playerNameRB.font = CGameFSM.Instance.SemiBoldEnglish;
					CGameFSM.Instance.playerNameLT.font = CGameFSM.Instance.SemiBoldEnglish;
					CGameFSM.Instance.playerNameRT.font = CGameFSM.Instance.SemiBoldEnglish;
				}
			}else
			{
				if(CGameSoundManager.s_SoundManager.m_Englishlang)
				{
					CGameFSM.Instance.playerNameLB.font = CGameFSM.Instance.SemiBoldEnglish;
					CGameFSM.Instance.playerNameRB.font = CGameFSM.Instance.SemiBoldEnglish;
					CGameFSM.Instance.playerNameLT.font = CGameFSM.Instance.SemiBoldEnglish;
					CGameFSM.Instance.playerNameRT.font = CGameFSM.Instance.SemiBoldEnglish;
				}else
				{
					CGameFSM.Instance.playerNameLB.font = CGameFSM.Instance.Hindi;
					CGameFSM.Instance.playerNameRB.font = CGameFSM.Instance.SemiBoldEnglish;
					CGameFSM.Instance.playerNameLT.font = CGameFSM.Instance.SemiBoldEnglish;
					CGameFSM.Instance.playerNameRT.font = CGameFSM.Instance.SemiBoldEnglish;
				}
			}
		}
		else if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER)
		{
			if(CGameSoundManager.s_SoundManager.m_Englishlang)
				{
						CGameFSM.Instance.playerNameLB.font = CGameFSM.Instance.SemiBoldEnglish;
					CGameFSM.Instance.playerNameRB.font = CGameFSM.Instance.SemiBoldEnglish;
					CGameFSM.Instance.playerNameLT.font = CGameFSM.Instance.SemiBoldEnglish;
					CGameFSM.Instance.playerNameRT.font = CGameFSM.Instance.SemiBoldEnglish;
				}else
				{
					CGameFSM.Instance.playerNameLB.font = CGameFSM.Instance.Hindi;
					CGameFSM.Instance.playerNameRB.font = CGameFSM.Instance.Hindi;
					CGameFSM.Instance.playerNameLT.font = CGameFSM.Instance.Hindi;
					CGameFSM.Instance.playerNameRT.font = CGameFSM.Instance.Hindi;
				}
		}

		// Online analytics. Every client logs game_start with level, coins, rerolls, player count,
		// bid and search time. Only the master client also logs match_start with the bot count and
		// match id. The event name takes _cl or _sl from speedLudoIsOn.
		if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER)
		{
			Dictionary<string, object> hashtable2 = new Dictionary<string, object>();
			hashtable2.Add("level",CGameFSM.Instance.DataManager.m_userProfile.m_Level+1);
			hashtable2.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
			hashtable2.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
			hashtable2.Add("context", GameSettings.m_NoOfPlayer);
			hashtable2.Add("tier4", GameSettings.bidRoomData.RoomBidAmount);
			hashtable2.Add("message",(int)CGameFSM.Instance.timeTakenToSearchOpp);
			
			if(!CGameFSM.Instance.speedLudoIsOn)
			{
				CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_cl.game_start",hashtable2);
			}else
			{
				CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_sl.game_start",hashtable2);
			}

			if(GameFSM.photonNetworkManager.IsMasterClient())
			{
				// The dictionary is reused and cleared first, so game_start keys do not carry into
				// the match_start event.
				hashtable2.Clear();
				hashtable2.Add("level",CGameFSM.Instance.DataManager.m_userProfile.m_Level+1);
				hashtable2.Add("tier1",CGameFSM.Instance.numberOfBots.ToString());
				hashtable2.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
				hashtable2.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
				hashtable2.Add("context", GameSettings.m_NoOfPlayer);
				hashtable2.Add("tier4", GameSettings.bidRoomData.RoomBidAmount);
				hashtable2.Add("message",CGameFSM.Instance.numberOfBots.ToString()+"|"+CGameFSM.Instance.matchId);
				if(!CGameFSM.Instance.speedLudoIsOn)
				{
					CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_cl.match_start",hashtable2);
				}else
				{
					CGameFSM.Instance.DataManager.LogSwrveAction("action.onmu_sl.match_start",hashtable2);
				}
			
				Debug.Log("action.onmu.match_start");
			}
		}

		// Tournament version of the same events. It reports gems and the tournament base value
		// where the online version reports coins and the bid.
		if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
		{
			Dictionary<string, object> hashtable2 = new Dictionary<string, object>();
			hashtable2.Add("level",CGameFSM.Instance.DataManager.m_userProfile.m_Level+1);
			hashtable2.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Gems);
			hashtable2.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
			hashtable2.Add("context", GameSettings.m_NoOfPlayer);
			hashtable2.Add("tier4", GameSettings.tournamentData.BaseValue);
			hashtable2.Add("message",(int)CGameFSM.Instance.timeTakenToSearchOpp);

			if(!CGameFSM.Instance.speedLudoIsOn)
			{
				CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_cl.game_start",hashtable2);
			}else
			{
				CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_sl.game_start",hashtable2);
			}
			
			if(GameFSM.photonNetworkManager.IsMasterClient())
			{
				hashtable2.Clear();
				hashtable2.Add("level",CGameFSM.Instance.DataManager.m_userProfile.m_Level+1);
				hashtable2.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Gems);
				hashtable2.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
				hashtable2.Add("context", GameSettings.m_NoOfPlayer);
				hashtable2.Add("tier4", GameSettings.tournamentData.BaseValue);
				hashtable2.Add("message",CGameFSM.Instance.matchId);
				if(!CGameFSM.Instance.speedLudoIsOn)
				{
					CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_cl.match_start",hashtable2);
				}else
				{
					CGameFSM.Instance.DataManager.LogSwrveAction("action.tournament_sl.match_start",hashtable2);
				}
			
				Debug.Log("action.tournament.match_start");
			}
		}

		// Friend-match version. game_start sends no search time, and match_start has no bot count
		// or match id.
		if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND)
		{
			Dictionary<string, object> hashtable2 = new Dictionary<string, object>();
			hashtable2.Add("level",CGameFSM.Instance.DataManager.m_userProfile.m_Level+1);
			hashtable2.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
			hashtable2.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
			hashtable2.Add("context", GameSettings.m_NoOfPlayer);
			hashtable2.Add("tier4", GameSettings.bidRoomData.RoomBidAmount);

			if(!CGameFSM.Instance.speedLudoIsOn)
			{
				CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif_cl.game_start",hashtable2);
			}else
			{
				CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif_sl.game_start",hashtable2);
			}
			
			if(GameFSM.photonNetworkManager.IsMasterClient())
			{
				hashtable2.Clear();
				hashtable2.Add("level",CGameFSM.Instance.DataManager.m_userProfile.m_Level+1);
				hashtable2.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
				hashtable2.Add("tier3", CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll);
				hashtable2.Add("context", GameSettings.m_NoOfPlayer);
				hashtable2.Add("tier4", GameSettings.bidRoomData.RoomBidAmount);

				if(!CGameFSM.Instance.speedLudoIsOn)
				{
					CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif_cl.match_start",hashtable2);
				}else
				{
					CGameFSM.Instance.DataManager.LogSwrveAction("action.pwif_sl.match_start",hashtable2);
				}
			
				Debug.Log("action.pwif.match_start");
			}
		}

		Debug.Log("OnEnter CGameplayState");
		// The base entry runs only now, three seconds after OnEnter began, and m_remove turns true
		// right after it.
		base.OnEnter();
		m_remove = true;

		if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER)
		{
			// The local-player menu page is looked up only in LOCAL_PLAYER mode. In other modes
			// the field keeps whatever value it held.
			m_localPlayerMenuPage = (ELNONEX.CLocalPlayerMenuPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.LOCALPLAYERMENU_PAGE);
		}

		// All four skip timers start hidden.
		m_skipTimerPage = (CSkipTimer)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.SKIPTIMER_PAGE);
		m_skipTimerPage.leftLowerSkipTimer.SetActive(false);
		m_skipTimerPage.rightLowerSkipTimer.SetActive(false);
		m_skipTimerPage.leftUpperSkipTimer.SetActive(false);
		m_skipTimerPage.rightUpperSkipTimer.SetActive(false);

		CGameFSM.Instance.m_SoundManager.StopSound (SoundType.MainMenu_Music);
		CGameFSM.Instance.m_SoundManager.SelectedBackgroundMusic = SoundType.InGame_Music;
		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.InGame_Music, 1.0f, 1f);

		// A match loaded from saved data keeps the turn index it already holds; a new match starts
		// with player 0.
		if(!GameSettings.fromLoadData){
		currentTurnIndex = 0;
		}

		// The win list has four slots, with -1 meaning empty. playerWinListCounter is the next
		// free slot, and setPlayerAfterDiceRoll uses it to give ranks in finishing order.
		GameFSM.reRollUsedCounter = 0;
		GameFSM.playerWinListCounter = 0;
		GameFSM.playerWinList[0] = -1;
		GameFSM.playerWinList[1] = -1;
		GameFSM.playerWinList[2] = -1;
		GameFSM.playerWinList[3] = -1;

		// Hides the corner rank badges left from an earlier match.
		GameFSM.winTextLB.gameObject.transform.parent.gameObject.SetActive(false);
		GameFSM.winTextLT.gameObject.transform.parent.gameObject.SetActive(false);
		GameFSM.winTextRT.gameObject.transform.parent.gameObject.SetActive(false);
		GameFSM.winTextRB.gameObject.transform.parent.gameObject.SetActive(false);

		// Attribution event payload. content_type is added only for modes that name one, so
		// SPEEDLUDO, DOUBLE_DICE and MULTI_PLAYER_COMPUTER_AI send none. The "name" key carries
		// the purchase count.
		Hashtable hash = new Hashtable ();
		hash.Add ("user_id", CGameFSM.Instance.DataManager.m_userProfile.uid);
		hash.Add ("name",CGameFSM.Instance.DataManager.m_userProfile.numberOfPurchases);
		// Per-mode setup covers board colours, the cage number, match counters and, for paid
		// modes, a purchase event for the bid or tournament cost. DOUBLE_DICE is the only mode
		// whose cage number is 12.
		switch(CGameFSM.Instance.CurrentGameMode)
		{
		case CGameFSM.EGameMode.COMPUTER:
			hash.Add ("content_type", "vsComputer");
			setboardcolors(GameSettings.m_playerColor);
			m_NumberToMoveFromCage = 6;
			if(CGameFSM.Instance.speedLudoIsOn)
			{
			GameFSM.DataManager.m_userProfile.m_ComputerMatchs_SL++;
			}else
			{
			GameFSM.DataManager.m_userProfile.m_ComputerMatchs_CL++;		
			}
			break;
		case CGameFSM.EGameMode.SPEEDLUDO:
			setboardcolors(GameSettings.m_playerColor);
			m_NumberToMoveFromCage = 6;
			break;
		
		case CGameFSM.EGameMode.LOCAL_PLAYER:
				hash.Add ("content_type", "vsLocalMultiplayer");
				setboardcolors(GameSettings.m_playerColor);
				m_NumberToMoveFromCage = 6;
			break;

		case CGameFSM.EGameMode.MULTI_PLAYER:
				hash.Add ("content_type", "vsMultiplayer");
				RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.CHAT_HUD);
				setboardcolors(GameSettings.m_playerColor);

				m_NumberToMoveFromCage = 6;
							if(CGameFSM.Instance.speedLudoIsOn)
			{
				GameFSM.DataManager.m_userProfile.m_MultiPlayerMatchs_SL++;
			}else
			{
				GameFSM.DataManager.m_userProfile.m_MultiPlayerMatchs_CL++;			
			}
			// When room data exists, the bid is also reported as a coin purchase tied to the room
			// id.
			if(GameSettings.bidRoomData != null)
			{
				SwrveComponent.Instance.SDK.Purchase(GameSettings.bidRoomData.RoomID.ToString(), "Coins", GameSettings.bidRoomData.RoomBidAmount, 1);
			}

			break;
		case CGameFSM.EGameMode.TOURNAMENT:
				hash.Add ("content_type", "vsTournament");
				RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.CHAT_HUD);
				setboardcolors(GameSettings.m_playerColor);

				m_NumberToMoveFromCage = 6;
			// A new tournament is detected by comparing the leaderboard id with the stored
			// currentTournamentName. On a change, or when nothing is stored, the per-tournament
			// counters reset, the tournament count goes up by one and the new name is stored. Only
			// then is this match counted.
			if(PlayerPrefs.HasKey("currentTournamentName"))
			{
				
				if(GameSettings.tournamentData.CurrentLeaderboardID != PlayerPrefs.GetString("currentTournamentName"))
				{
					GameFSM.DataManager.m_userProfile.m_currentTournamentMatches = 0;
					GameFSM.DataManager.m_userProfile.m_Tournament = GameFSM.DataManager.m_userProfile.m_Tournament+1;
					GameFSM.DataManager.m_userProfile.m_currentTournamentMatches_Win = 0;
					PlayerPrefs.SetString("currentTournamentName",GameSettings.tournamentData.CurrentLeaderboardID);
				}
				
			}else
			{
				GameFSM.DataManager.m_userProfile.m_currentTournamentMatches = 0;
					GameFSM.DataManager.m_userProfile.m_Tournament = GameFSM.DataManager.m_userProfile.m_Tournament+1;
					GameFSM.DataManager.m_userProfile.m_currentTournamentMatches_Win = 0;
					PlayerPrefs.SetString("currentTournamentName",GameSettings.tournamentData.CurrentLeaderboardID);
			}
						if(CGameFSM.Instance.speedLudoIsOn)
			{
							GameFSM.DataManager.m_userProfile.m_currentTournamentMatches = GameFSM.DataManager.m_userProfile.m_currentTournamentMatches+1;

						}else
						{
							GameFSM.DataManager.m_userProfile.m_currentTournamentMatches = GameFSM.DataManager.m_userProfile.m_currentTournamentMatches+1;	
						}

						if(GameSettings.tournamentData != null)
						{
							SwrveComponent.Instance.SDK.Purchase(GameSettings.tournamentData.CurrentLeaderboardID, "Gems", GameSettings.tournamentData.BaseValue, 1);
						}
			break;
			
				case CGameFSM.EGameMode.PLAY_WITH_FRIEND:
				hash.Add ("content_type", "vsPlayWithFriend");
				RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.CHAT_HUD);
				setboardcolors(GameSettings.m_playerColor);

				m_NumberToMoveFromCage = 6;
				if(CGameFSM.Instance.speedLudoIsOn)
				{
					GameFSM.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL++;
				}else
				{
					GameFSM.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL++;
				}
				if(GameSettings.bidRoomData != null)
				{
					SwrveComponent.Instance.SDK.Purchase(GameSettings.bidRoomData.RoomID.ToString(), "Coins", GameSettings.bidRoomData.RoomBidAmount, 1);
				}
				break;

		case CGameFSM.EGameMode.DOUBLE_DICE:
			Debug.Log(CGameFSM.Instance.CurrentGameMode+" GameSettings.m_playerColor ********************** "+GameSettings.m_playerColor);
			setboardcolors(GameSettings.m_playerColor);
			m_NumberToMoveFromCage = 12;
			break;
			
			case CGameFSM.EGameMode.MULTI_PLAYER_COMPUTER_AI:
			setboardcolors(GameSettings.m_playerColor);
			m_NumberToMoveFromCage = 6;
			break;
		}
		hash.Add("start_date",ObscuredPrefs.GetString ("StorageTime"));
		Kochava.FireEvent (hash);

		// InGameFSM keeps its own copy of the cage number, so it is set here before any in-game
		// state runs.
		GameFSM.InGameFSM.m_NumberToMoveFromCage = m_NumberToMoveFromCage;

		// Pawns are created first because AssignColor walks each side's m_lstOfPawn, which
		// CreatePawn fills.
		CreatePawn();
		CreateDice();
		AssignColor();
		GameFSM.DataManager.displayAd("ludo_ingame_banner");

		CGameFSM.Instance.DataManager.initializeAdPlacementPart2();

		Debug.Log("Change State To Gameplay State "+CGameFSM.Instance.CurrentGameMode);
		// Online modes assign network ids, then reseat the players, because three-player friend
		// seating reads player 0's photonId, which SetPhotonIds sets. The first turn goes to the
		// player whose photonId is 1. Message panels hidden during seating are shown again.
		if(GameFSM.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER || GameFSM.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
		{
			GameFSM.InGameFSM.m_lstOfPlayers = m_lstOfPlayers;
			GameFSM.SetPhotonIds();//Set players photon ids on all clients.

			SetLudoBoardSideForPlayers();

			// Loops over GameSettings.m_NoOfPlayer, the same value CreatePlayers used to size the
			// list.
			for(int i = 0; i < (int)GameSettings.m_NoOfPlayer;i++)
			{
				if(m_lstOfPlayers[i].photonId == 1)
				{
					currentTurnIndex = i;
					Debug.Log("currentTurnIndex "+currentTurnIndex);
				}
				m_lstOfPlayers[i].m_myside.m_MessageParent.gameObject.SetActive(true);
			}
			GameFSM.InGameFSM.currentTurnIndex = currentTurnIndex;
				GameFSM.InGameFSM.CurrentPlayer = m_lstOfPlayers[currentTurnIndex];
				// setPawnCollider reads InGameFSM.CurrentPlayer, so it must follow the assignment
				// above.
				setPawnCollider();
			GameFSM.InGameFSM.m_currentTurn.currentPlayer = m_lstOfPlayers[currentTurnIndex];
		}else
		{
			GameFSM.InGameFSM.m_lstOfPlayers = m_lstOfPlayers;
			GameFSM.InGameFSM.currentTurnIndex = currentTurnIndex;
			Debug.Log("currentTurnIndex "+currentTurnIndex);
			GameFSM.InGameFSM.CurrentPlayer = m_lstOfPlayers[currentTurnIndex];
			setPawnCollider();
			GameFSM.InGameFSM.m_currentTurn.currentPlayer = m_lstOfPlayers[currentTurnIndex];

			GameFSM.setProfilePicForOfflineMode();

		}
		GameFSM.setProfilePicPosition();
		// Hands control to the in-game state machine; the player list, turn index and current
		// player must already be set.
		GameFSM.InGameFSM.TransitionTo(CInGameState.StateEvents.SetupBoard);

		// Only offline modes get generated labels and active dice holders here; this method sets
		// no labels for online play.
		if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.COMPUTER  ||  CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER)
		{
			AssignNamesAndDiceHolder();
		}

		// Life dots, five per side at indexes 0 to 4. Offline modes hide all of them. Online modes
		// show them in green and reset that player's red dot count to zero.
		GameSettings.CurrentMatchXP = 0;
		for(int i = 0; i < m_lstOfPlayers.Count;i++)
		{
			if(GameFSM.CurrentGameMode == CGameFSM.EGameMode.COMPUTER ||  GameFSM.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER)
			{
				for(int j = 0; j < 5; j++)
				{
					CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_myside.lifeDot[j].SetActive(false);
					CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_myside.lifeDot[j].GetComponent<SpriteRenderer>().materials[0].color = new Color(0f,1f,0f);
				}
				}else
				{
					GameFSM.numberOfRedDots[i] = 0;
					for(int j = 0; j < 5; j++)
					{
						if(CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_myside != null && CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_myside.lifeDot[j] != null && CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_myside != null && CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_myside.lifeDot[j] != null)
						{
						CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_myside.lifeDot[j].SetActive(true);
						CGameFSM.Instance.InGameFSM.m_lstOfPlayers[i].m_myside.lifeDot[j].GetComponent<SpriteRenderer>().materials[0].color = new Color(0f,1f,0f);
						}
				}
			}
		}
		RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.IN_GAME_HUD_PAGE);

		// Saves the profile after the match and tournament counters above have changed.
		SerializedSave.Save<CPlayerProfile> ("PlayerProfile", GameFSM.DataManager.m_userProfile);
	}

	private void SetPlayerNameScale()
	{
	}
	/// <summary>
	/// Sets each pawn's round and base sprites from its side's colour. Player 0 uses the skin in
	/// GameSettings.m_SelectedPawn and everyone else uses skin 0. The base sprite starts hidden,
	/// and the player's m_PawnColor is copied from its side.
	/// </summary>
	void AssignColor()
	{
		for(int i = 0; i < m_lstOfPlayers.Count;i++)
		{
			for(int j = 0; j < m_lstOfPlayers[i].m_myside.m_lstOfPawn.Count; j++)
			{
				CPawn pawn = m_lstOfPlayers[i].m_myside.m_lstOfPawn[j].GetComponent<CPawn>();
				if(m_lstOfPlayers[i].myId == 0)
				{
					Debug.Log("GameSettings.m_SelectedPawn "+GameSettings.m_SelectedPawn);
					Debug.Log("m_lstOfPlayers[i].m_myside.m_color "+m_lstOfPlayers[i].m_myside.m_color);
					pawn.m_Round.sprite = GetPawnColor(GameSettings.m_SelectedPawn, m_lstOfPlayers[i].m_myside.m_color).m_sprite;
					pawn.m_base.sprite = GetPawnColor(GameSettings.m_SelectedPawn,m_lstOfPlayers[i].m_myside.m_color).m_BaseSprite;
					m_lstOfPlayers[i].m_PawnColor = m_lstOfPlayers[i].m_myside.m_color;
					pawn.m_base.gameObject.SetActive(false);
				}
				else
				{
					pawn.m_Round.sprite = GetPawnColor(0, m_lstOfPlayers[i].m_myside.m_color).m_sprite;
					pawn.m_base.sprite = GetPawnColor(0,m_lstOfPlayers[i].m_myside.m_color).m_BaseSprite;
					m_lstOfPlayers[i].m_PawnColor = m_lstOfPlayers[i].m_myside.m_color;
					pawn.m_base.gameObject.SetActive(false);
				}

			}
		}
	}

	/// <summary>
	/// Linear search of m_lstOfPawnColor for the first entry whose ID and colour both match, or
	/// null when none does. AssignColor reads the result directly, so every side colour needs an
	/// entry for skin 0 and for the selected skin.
	/// </summary>
	public  CPawnColor GetPawnColor(int PlayerID , CPlayer.PawnColor a_color)
	{
		foreach (CPawnColor pawncolor in m_lstOfPawnColor)
		{
			if (pawncolor.ID == PlayerID && pawncolor.m_pawnColor == a_color)
			{
				return pawncolor;
			}
		}
		return null;
	}
	/// <summary>
	/// Binds players to board sides by player count. With two players the second one sits opposite
	/// at index 2 (Right_Top). Three-player seating differs for local play and friend play, and
	/// depends on player 0's photonId there. Computer play seats like local play, and other modes
	/// get no seating for three players.
	/// </summary>
	private void SetLudoBoardSideForPlayers()
	{
		//Change according to type of player
		switch (NoOfPlayers)
		{
		// Each seated player gets a CGameDifficulty seeded with its index, and its side's message
		// panel is hidden; AllSetup shows it again in online modes.
		case 2:
			for(int i = 0; i < m_lstOfPlayers.Count; i++)
			{
				
				if(i == 0)
				{
					
					m_lstOfPlayers[i].m_PlayerBoardPosition = CPlayer.PlayerBoardPosition.Left_Bottom;
					m_lstOfPlayers[i].m_myside = m_lstOfLudoSide[i];
					m_lstOfPlayers[i].m_myside.m_MessageParent = m_lstOfLudoSide[i].m_MessageParent;
					setMySideData(m_lstOfPlayers[i].m_myside,m_lstOfLudoSide[i]);
					m_lstOfPlayers[i].m_myside.m_player = m_lstOfPlayers[i];

					m_lstOfPlayers[i].m_difficulty = new CGameDifficulty();
					m_lstOfPlayers[i].m_difficulty.initProbability(i);
					Debug.Log("Difficulty Set Now 1 :::: ******************************************************************");
				}
				if(i == 1)
				{
					m_lstOfPlayers[i].m_PlayerBoardPosition = CPlayer.PlayerBoardPosition.Right_Top;
					m_lstOfPlayers[i].m_myside = m_lstOfLudoSide[i+1];
					Debug.Log(m_lstOfPlayers[i].m_myside.name);
					Debug.Log(m_lstOfLudoSide[i+1].m_MessageParent.name);
					m_lstOfPlayers[i].m_myside.m_MessageParent = m_lstOfLudoSide[i+1].m_MessageParent;
					setMySideData(m_lstOfPlayers[i].m_myside,m_lstOfLudoSide[i+1]);
					m_lstOfPlayers[i].m_myside.m_player = m_lstOfPlayers[i];
				
					m_lstOfPlayers[i].m_difficulty = new CGameDifficulty();
					m_lstOfPlayers[i].m_difficulty.initProbability(i);
					Debug.Log("Difficulty Set Now 2 :::: ******************************************************************");
				}
				Debug.Log(m_lstOfPlayers[i].m_myside.name);
				m_lstOfPlayers[i].m_myside.m_MessageParent.gameObject.SetActive(false);
			}

			// Offline modes blank the two corner labels that are left unused, using a single
			// space.
			if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.COMPUTER  ||  CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.SPEEDLUDO)
			{
				CGameFSM.Instance.playerNameLT.text = " ";
				CGameFSM.Instance.playerNameRB.text = " ";
			}

			break;
		case 3:
		// Offline three-player seating is fixed to sides 0, 1 and 2.
		if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.COMPUTER)
		{
			for(int i = 0; i < m_lstOfPlayers.Count; i++)
			{
				
				if(i == 0)
				{
					m_lstOfPlayers[i].m_PlayerBoardPosition = CPlayer.PlayerBoardPosition.Left_Bottom;
					m_lstOfPlayers[i].m_myside = m_lstOfLudoSide[i];
					
					m_lstOfPlayers[i].m_difficulty = new CGameDifficulty();
					Debug.Log("Difficulty Set Now 3 :::: ******************************************************************");
					m_lstOfPlayers[i].m_difficulty.initProbability(i);
				}
				if(i == 1)
				{
					m_lstOfPlayers[i].m_PlayerBoardPosition = CPlayer.PlayerBoardPosition.Left_Top;
					m_lstOfPlayers[i].m_myside = m_lstOfLudoSide[i];
					m_lstOfPlayers[i].m_difficulty = new CGameDifficulty();
					m_lstOfPlayers[i].m_difficulty.initProbability(i);
					Debug.Log("Difficulty Set Now 4 :::: ******************************************************************");
				}
				if(i == 2)
				{
					m_lstOfPlayers[i].m_PlayerBoardPosition = CPlayer.PlayerBoardPosition.Right_Top;
					m_lstOfPlayers[i].m_myside = m_lstOfLudoSide[i];
					m_lstOfPlayers[i].m_difficulty = new CGameDifficulty();
					m_lstOfPlayers[i].m_difficulty.initProbability(i);
					Debug.Log("Difficulty Set Now 5 :::: ******************************************************************");
				}
				m_lstOfPlayers[i].m_myside.m_player = m_lstOfPlayers[i];
				m_lstOfPlayers[i].m_myside.m_MessageParent.gameObject.SetActive(false);
			}
			}
			//Online
			if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND)
			{

			// Friend seating depends on player 0's photonId. A value of 1 gives sides 0, 1 and 2;
			// a value of 3 gives sides 0, 2 and 3; any other value gives sides 0, 1 and 3. Player
			// 0 is always on side 0.
			for(int i = 0; i < m_lstOfPlayers.Count; i++)
			{
				if(i == 0)
				{
					m_lstOfPlayers[i].m_PlayerBoardPosition = CPlayer.PlayerBoardPosition.Left_Bottom;
					m_lstOfPlayers[i].m_myside = m_lstOfLudoSide[i];

					m_lstOfPlayers[i].m_difficulty = new CGameDifficulty();
					m_lstOfPlayers[i].m_difficulty.initProbability(i);
					Debug.Log("Difficulty Set Now 6 :::: ******************************************************************");
				}
				if(i == 1)
				{

					if(m_lstOfPlayers[0].photonId == 3)
					{
						m_lstOfPlayers[i].m_PlayerBoardPosition = CPlayer.PlayerBoardPosition.Right_Top;
						m_lstOfPlayers[i].m_myside = m_lstOfLudoSide[i+1];
						m_lstOfPlayers[i].m_difficulty = new CGameDifficulty();
						m_lstOfPlayers[i].m_difficulty.initProbability(i);
						Debug.Log("Difficulty Set Now 7 :::: ******************************************************************");
					}else
					{
						m_lstOfPlayers[i].m_PlayerBoardPosition = CPlayer.PlayerBoardPosition.Left_Top;
						m_lstOfPlayers[i].m_myside = m_lstOfLudoSide[i];
						m_lstOfPlayers[i].m_difficulty = new CGameDifficulty();
						m_lstOfPlayers[i].m_difficulty.initProbability(i);
						Debug.Log("Difficulty Set Now 8 :::: ******************************************************************");
					}
					
				}
				if(i == 2)
				{
					if(m_lstOfPlayers[0].photonId == 1)
					{
						m_lstOfPlayers[i].m_PlayerBoardPosition = CPlayer.PlayerBoardPosition.Right_Top;
						m_lstOfPlayers[i].m_myside = m_lstOfLudoSide[i];
						m_lstOfPlayers[i].m_difficulty = new CGameDifficulty();
						m_lstOfPlayers[i].m_difficulty.initProbability(i);
						Debug.Log("Difficulty Set Now 9 :::: ******************************************************************");
					}else
					{
						m_lstOfPlayers[i].m_PlayerBoardPosition = CPlayer.PlayerBoardPosition.Right_Bottom;
						m_lstOfPlayers[i].m_myside = m_lstOfLudoSide[i+1];
						m_lstOfPlayers[i].m_difficulty = new CGameDifficulty();
						m_lstOfPlayers[i].m_difficulty.initProbability(i);
						Debug.Log("Difficulty Set Now 10 :::: ******************************************************************");
					}
				}
				m_lstOfPlayers[i].m_myside.m_player = m_lstOfPlayers[i];
					m_lstOfPlayers[i].m_myside.m_MessageParent.gameObject.SetActive(false);
			}
			}
			break;

		case 4:
			// Four players map straight onto sides 0 to 3, with board positions Left_Bottom,
			// Left_Top, Right_Top and Right_Bottom.
			for(int i = 0; i < m_lstOfPlayers.Count; i++)
			{
				if(i == 0)
				{
					m_lstOfPlayers[i].m_PlayerBoardPosition = CPlayer.PlayerBoardPosition.Left_Bottom;
					m_lstOfPlayers[i].m_difficulty = new CGameDifficulty();
					m_lstOfPlayers[i].m_difficulty.initProbability(i);
					Debug.Log("Difficulty Set Now 11 :::: ******************************************************************");
				}
				if(i == 1)
				{
					m_lstOfPlayers[i].m_PlayerBoardPosition = CPlayer.PlayerBoardPosition.Left_Top;
					m_lstOfPlayers[i].m_difficulty = new CGameDifficulty();
					m_lstOfPlayers[i].m_difficulty.initProbability(i);
					Debug.Log("Difficulty Set Now 12 :::: ******************************************************************");
				}
				if(i == 2)
				{
					m_lstOfPlayers[i].m_PlayerBoardPosition = CPlayer.PlayerBoardPosition.Right_Top;
					m_lstOfPlayers[i].m_difficulty = new CGameDifficulty();
					m_lstOfPlayers[i].m_difficulty.initProbability(i);
					Debug.Log("Difficulty Set Now 13 :::: ******************************************************************");
				}
				if(i == 3)
				{
					m_lstOfPlayers[i].m_PlayerBoardPosition = CPlayer.PlayerBoardPosition.Right_Bottom;
					m_lstOfPlayers[i].m_difficulty = new CGameDifficulty();
					m_lstOfPlayers[i].m_difficulty.initProbability(i);
					Debug.Log("Difficulty Set Now 14 :::: ******************************************************************");
				}
				m_lstOfPlayers[i].m_myside = m_lstOfLudoSide[i];


				m_lstOfPlayers[i].m_myside.m_player = m_lstOfPlayers[i];
				m_lstOfPlayers[i].m_myside.m_MessageParent.gameObject.SetActive(false);
			}
			break;
		}
	}

	/// <summary>
	/// Sizes, builds and seats the player list. Players from an earlier match are destroyed first.
	/// Each new player gets myId equal to its index and starts connected and unranked (winRank -1),
	/// with zeroed reroll, chat and emoji counters and no bot.
	/// </summary>
	private void CreatePlayers()
	{
		// Every listed mode reads the same GameSettings value; a mode not listed keeps the current
		// NoOfPlayers.
		switch (CGameFSM.Instance.CurrentGameMode)
		{
					case CGameFSM.EGameMode.COMPUTER:
						NoOfPlayers = (int) GameSettings.m_NoOfPlayer;
						break;
					case CGameFSM.EGameMode.SPEEDLUDO:
						NoOfPlayers = (int) GameSettings.m_NoOfPlayer;
						break;
					case CGameFSM.EGameMode.LOCAL_PLAYER:
						NoOfPlayers = (int) GameSettings.m_NoOfPlayer;
						break;
					case CGameFSM.EGameMode.MULTI_PLAYER:
					case CGameFSM.EGameMode.PLAY_WITH_FRIEND:
					case CGameFSM.EGameMode.TOURNAMENT:
						NoOfPlayers = (int) GameSettings.m_NoOfPlayer;
						break;
					case CGameFSM.EGameMode.DOUBLE_DICE:
						NoOfPlayers = (int)GameSettings.m_NoOfPlayer;
						break;
					case CGameFSM.EGameMode.MULTI_PLAYER_COMPUTER_AI:
						NoOfPlayers = (int)GameSettings.m_NoOfPlayer;
						break;
		}

		// playersRemainingCount starts at the full count. setPlayerAfterDiceRoll lowers it by one
		// per finisher, and the match ends when it reaches 1.
		CGameFSM.Instance.playersRemainingCount = NoOfPlayers;
		Debug.Log("NoOfPlayers : " + NoOfPlayers);
		foreach(CPlayer oldPlayer in m_lstOfPlayers)
		{
			if(oldPlayer != null)
			{
				// DestroyImmediate removes the old objects at once, not at the end of the frame,
				// before the list is cleared.
				DestroyImmediate(oldPlayer.gameObject);
			}
		}
		m_lstOfPlayers.Clear();
		for (int i = 0; i < NoOfPlayers; i++)
		{
			GameObject go = Instantiate(m_PlayerObject);

			go.name = "Player_" + i;
			go.GetComponent<CPlayer>().myId = i;
			go.GetComponent<CPlayer>().m_Connected = true;
			go.GetComponent<CPlayer>().winRank = -1;
			go.GetComponent<CPlayer>().m_reRollUsed = 0;
			go.GetComponent<CPlayer>().m_chatUsedCounter = 0;
			go.GetComponent<CPlayer>().m_emojiUsedCounter = 0;
			go.GetComponent<CPlayer>().isBotOn = false;
			m_lstOfPlayers.Add(go.GetComponent<CPlayer>());
		}

		CGameFSM.Instance.InGameFSM.m_lstOfPlayers = m_lstOfPlayers;

		if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
		{
			// Online modes create network ids before seating runs.
			CGameFSM.Instance.photonNetworkManager.CreateMyIds();
		}
		// Seating runs here for every mode; online modes seat again in AllSetup once network ids
		// are set.
		SetLudoBoardSideForPlayers();
		// Sides left without a player hide their dice holder; in a two-player game these are sides
		// 1 and 3.
		foreach(CLudoBoardSide lS in m_lstOfLudoSide)
		{
			if(lS.m_player != null)
			{
			}else
			{
				lS.m_DiceHolder.gameObject.SetActive(false);
			}
		}


	}

	/// <summary>
	/// Dice are shared, not per player. In DOUBLE_DICE two dice are made and both are appended to
	/// every player's m_lstOfdice. Otherwise one die becomes every player's m_dice and is appended
	/// to every list. Lists are created when null and are only ever appended to.
	/// </summary>
	void CreateDice()
	{
		if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.DOUBLE_DICE)
		{
			GameObject dice1 = Instantiate(m_DiceObject);
			GameObject dice2 = Instantiate(m_DiceObject);
			for(int i = 0; i < m_lstOfPlayers.Count;i++)
			{
				if(m_lstOfPlayers[i].m_lstOfdice == null)
				{
				m_lstOfPlayers[i].m_lstOfdice = new List<CDice>();
				}
				CDice m_dice1 = dice1.GetComponent<CDice>();
				m_dice1.m_Active = true;
				CDice m_dice2 = dice2.GetComponent<CDice>();
				m_dice2.m_Active = true;
				m_lstOfPlayers[i].m_lstOfdice.Add(m_dice1);
				m_lstOfPlayers[i].m_lstOfdice.Add(m_dice2);
			}
		}else
		{
			GameObject dice = Instantiate(m_DiceObject);
			for(int i = 0; i < m_lstOfPlayers.Count;i++)
			{
				Debug.Log("Add Dice "+i);
				m_lstOfPlayers[i].m_dice = dice.GetComponent<CDice>();
				m_lstOfPlayers[i].m_dice.m_Active = true;
				if(m_lstOfPlayers[i].m_lstOfdice == null)
				{
					m_lstOfPlayers[i].m_lstOfdice = new List<CDice>();
				}
				m_lstOfPlayers[i].m_lstOfdice.Add(dice.GetComponent<CDice>());
				// The entry animation is started on the same die once per player, and each start
				// is stopped by its own delayed call 0.2 seconds later.
				dice.GetComponent<CDice>().StartEntryAnimation();
				LeanTween.delayedCall(0.2f,()=>{
					dice.GetComponent<CDice>().StopEntryAnimation();
				});
			}
		}
	}

	/// <summary>
	/// Creates NoOfPawns pawns per player on its side's home objects and records each pawn in both
	/// the player's and the side's list. globalTileIndex is the starting track index by seat: 1 and
	/// 27 for two players, or 1, 14, 27 and 40 for three or more, 13 apart. The two-player second
	/// player matches index 2 because it sits on side 2. The starting value is also kept in
	/// initialGlobalTileIndexVal.
	/// </summary>
	void CreatePawn()
	{
		for(int i = 0; i < m_lstOfPlayers.Count; i++)
		{
			for(int j = 0; j < NoOfPawns; j++)
			{
				GameObject pawn = Instantiate(m_PawnObject);
				if(m_lstOfPlayers[i].m_lstOfPawn == null)
				{
					m_lstOfPlayers[i].m_lstOfPawn = new List<CPawn>();
				}
				CPawn m_pawn = pawn.GetComponent<CPawn>();
				m_lstOfPlayers[i].m_lstOfPawn.Add(m_pawn);
				m_lstOfPlayers[i].m_myside.m_lstOfPawn.Add(m_pawn.gameObject);
				pawn.transform.position = m_lstOfPlayers[i].m_myside.m_lstOfHomeObject[j].transform.position;
				m_pawn.HomeTile = m_lstOfPlayers[i].m_myside.m_lstOfHomeObject[j].GetComponent<CTile>();
				if(m_lstOfPlayers.Count == 2)
				{
					if(i == 0)
					{
						m_pawn.globalTileIndex = 1;
					}

					if(i == 1)
					{
						m_pawn.globalTileIndex = 27;
					}
				}

				if(m_lstOfPlayers.Count >= 3)
				{
					if(i == 0)
					{
						m_pawn.globalTileIndex = 1;
					}

					if(i == 1)
					{
						m_pawn.globalTileIndex = 14;
					}

					if(i == 2)
					{
						m_pawn.globalTileIndex = 27;
					}

					if(i == 3)
					{
						m_pawn.globalTileIndex = 40;
					}
				}

				m_pawn.initialGlobalTileIndexVal = m_pawn.globalTileIndex;

				// Sets the pawn's z to 15 and its scale to 1.1 before ScaleOutAnimation runs.
				Vector3 vector3 = pawn.transform.position;
				vector3.z = 15f;
				pawn.transform.position = vector3;

				Vector3 temp = new Vector3(1.1f,1.1f,1.1f);

				m_pawn.transform.localScale = temp;
				m_pawn.ScaleOutAnimation();
			}
			
		}
	}

	/// <summary>
	/// Plays the board's exit animation with animation materials; it does nothing when no board
	/// exists.
	/// </summary>
	public void PlayExitAnimation()
	{
		if(board != null)
		{
			board.ChangeToAnimationMaterials();

		if(board.m_Animator != null)
		{
		board.m_Animator.enabled = true;
		board.m_Animator.Play(board.m_ExitAnimationName);
		}
		}
	}

	/// <summary>
	/// Tears down the match. It hides labels and pages, then destroys each player's dice and pawns
	/// after emptying the tiles they stand on. It hides the banner ad and skip timers, empties
	/// m_lstOfLudoSide and destroys the board. Player objects remain until the next CreatePlayers
	/// destroys them.
	/// </summary>
	public override void OnExit()
	{
		base.OnExit();
		m_remove = false;
		m_removepage = (CInGameHUDPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.IN_GAME_HUD_PAGE);
		m_removepage.m_RemoveLocalPlayer.gameObject.SetActive(false);
		CGameFSM.Instance.playerNameLB.gameObject.SetActive(false);
		CGameFSM.Instance.playerNameLT.gameObject.SetActive(false);
		CGameFSM.Instance.playerNameRT.gameObject.SetActive(false);
		CGameFSM.Instance.playerNameRB.gameObject.SetActive(false);

		foreach(CPlayer player in CGameFSM.Instance.InGameFSM.m_lstOfPlayers)
		{
			if(player != null)
			{
				// The same die sits in several players' lists. After DestroyImmediate, Unity's
				// null check is false for it, so later players skip it.
				foreach(CDice dice in player.m_lstOfdice)
				{
					if(dice != null)
					{
						UnityEngine.MonoBehaviour.DestroyImmediate(dice.gameObject);
					}
				}
				foreach(CPawn pawn in player.m_lstOfPawn)
				{
					pawn.CurrentTile.RemoveAllPawnFromTile();
					pawn.CurrentTile.m_lstofPawn.Clear();
					if(pawn != null)
					{
						UnityEngine.MonoBehaviour.DestroyImmediate(pawn.gameObject);
					}
				}
			}
			player.m_lstOfdice.Clear();
			player.m_lstOfPawn.Clear();
		}

		// The chat HUD is hidden in every mode; the speed-ludo HUD is hidden only in DOUBLE_DICE.
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.IN_GAME_HUD_PAGE);
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.CHAT_HUD);
		if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.DOUBLE_DICE)
		{
			RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.SPEEDLUDO_GAME_HUD);
		}

		CGameFSM.Instance.DataManager.hideAd("ludo_ingame_banner");

		m_skipTimerPage = (CSkipTimer)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.SKIPTIMER_PAGE);
		m_skipTimerPage.leftLowerSkipTimer.SetActive(false);
		m_skipTimerPage.rightLowerSkipTimer.SetActive(false);
		m_skipTimerPage.leftUpperSkipTimer.SetActive(false);
		m_skipTimerPage.rightUpperSkipTimer.SetActive(false);

		// OnEnter only appends sides, so clearing here stops the next match from reusing sides of
		// the board destroyed below.
		m_lstOfLudoSide.Clear();



		UnityEngine.MonoBehaviour.DestroyImmediate(boardObject);

		
	}

	/// <summary>
	/// Handles the Escape key at most once per second. The action runs one second after release:
	/// when paused it closes open overlays, otherwise it pauses and toggles the exit screen.
	/// </summary>
	public override void GameUpdate(float a_fDeltaTime)
	{
		base.GameUpdate(a_fDeltaTime);

		if (Input.GetKeyUp(KeyCode.Escape) && doonce)
			{
			doonce = false;
			LeanTween.delayedCall(1f,()=>{
			doonce = true;
			// While paused, each open overlay is closed. The pause menu and remove-player page
			// close after their exit animations. The remove-player popup returns to the
			// remove-player page, and the rules page returns to the pause menu. Several overlays
			// can be handled by one press.
			if(GameSettings.pauseGame)
			{
				CExitScreenPage exitscreenPage = (CExitScreenPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.EXITSCREENPAGE_PAGE);
				if(exitscreenPage.Active)
				{
				GameSettings.pauseGame = false;
				RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.EXITSCREENPAGE_PAGE);
				CGameFSM.Instance.DataManager.hideAd("ludo_ingame_banner");
				}
				
				CPauseMenuPage pausePage = (CPauseMenuPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.PAUSE_PAGE);
				if(pausePage.Active)
				{
					pausePage.PlayExitAnimation();
					LeanTween.delayedCall(pausePage.m_DelayExitTime,()=>{
				GameSettings.pauseGame = false;
				RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_PAGE);
					});
				}

				CRemoveLocalPlayer removeLocalPlayer = (CRemoveLocalPlayer)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.REMOVE_LOCAL_PLAYER);
				if(removeLocalPlayer.Active)
				{
					removeLocalPlayer.PlayExitAnimation();
					LeanTween.delayedCall(removeLocalPlayer.m_DelayExitTime,()=>{
						GameSettings.pauseGame = false;
				RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.REMOVE_LOCAL_PLAYER);
					});
				}

				CRemoveLocalPlayerPopUp removeLocalPlayerPopUp = (CRemoveLocalPlayerPopUp)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.REMOVE_LOCAL_PLAYER_POPUP);
			if(removeLocalPlayerPopUp.Active)
				{
				removeLocalPlayerPopUp.PlayExitAnimation();
				RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.REMOVE_LOCAL_PLAYER_POPUP);
				RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.REMOVE_LOCAL_PLAYER);
				}
				CRuleMenuPage ruleMenuPage = (CRuleMenuPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.RULEMENU_PAGE);
				if(ruleMenuPage.Active)
				{
					ruleMenuPage.PlayExitAnimation();
					RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.RULEMENU_PAGE);
					RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.PAUSE_PAGE);
				}

			}else
			{
				CSpeedLudoPopUpPage speedLudoPopPage = (CSpeedLudoPopUpPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE);
				CClassicRulePage classicRulepage = (CClassicRulePage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.CLASSIC_RULE_PAGE);
				
				// An open speed-ludo popup is closed first, along with the classic rules page, and
				// marked as shown for local and computer play. Otherwise the game pauses and the
				// exit screen is toggled, hiding the banner ad either way.
				if(speedLudoPopPage.Active)
				{
					RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE);
					RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.CLASSIC_RULE_PAGE);

					if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER)
					{
						PlayerPrefs.SetString("ShowSpeedLudoLocalMultiplayerPopupOnce","1");
						RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.SKIPTIMER_PAGE);
					}
					if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.COMPUTER)
					{
							PlayerPrefs.SetString("ShowSpeedLudoComputerPopupOnce","1");
					}


				}else
				{
					GameSettings.pauseGame = true;
					CExitScreenPage exitscreenPage = (CExitScreenPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.EXITSCREENPAGE_PAGE);
					if(exitscreenPage.Active)
					{
						RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.EXITSCREENPAGE_PAGE);
						CGameFSM.Instance.DataManager.hideAd("ludo_ingame_banner");
					}
					else
					{
					CGameFSM.Instance.ShowExitScreen();
						CGameFSM.Instance.DataManager.hideAd("ludo_ingame_banner");
					}
				}
			}
			});
		}
	}

	/// <summary>
	/// True when all of this player's pawns have reached their final tile.
	/// </summary>
	public bool IsPlayerWin(CPlayer player)
	{
		return player.IsAllPawnReachFinalTile();
	}

	/// <summary>
	/// Advances currentTurnIndex round-robin. It skips players flagged in playerDisconnected and,
	/// by recursing, players who have finished. Example with four players at index 1 and player 2
	/// disconnected: 1 becomes 2, which is skipped to 3. If player 3 has finished, the recursive
	/// call moves on to 0. The while loop breaks after five steps.
	/// </summary>
	public void GetNextTurnIndex()
	{
		currentTurnIndex++;
		if(currentTurnIndex >= NoOfPlayers) 
		{
			currentTurnIndex = 0;
		}

		int whileCounter = 0;
		while (CGameFSM.Instance.playerDisconnected[currentTurnIndex])
		{
			currentTurnIndex++;
			whileCounter++;
			if(whileCounter > 4)
			{
				Debug.Log("While Break");
				break;
			}
			if(currentTurnIndex >= NoOfPlayers) 
			{
				currentTurnIndex = 0;
			}
		}
		//If player has won
		if(IsPlayerWin(m_lstOfPlayers[currentTurnIndex]))
		{
			GetNextTurnIndex();
		}
	}

	/// <summary>
	/// Enables box colliders only on the current player's pawns and disables them on every other
	/// player's, so only those pawns can be hit. It must run after InGameFSM.CurrentPlayer is
	/// updated.
	/// </summary>
	private void setPawnCollider()
	{
		foreach(CPlayer player in m_lstOfPlayers)
		{
			if(player == GameFSM.InGameFSM.CurrentPlayer)
			{
				foreach(CPawn pawn in player.m_lstOfPawn)
				{
					pawn.GetComponent<BoxCollider>().enabled = true;
				}
			}else
			{

				foreach(CPawn pawn in player.m_lstOfPawn)
				{
					pawn.GetComponent<BoxCollider>().enabled = false;
				}
			}
		}
	}

	/// <summary>
	/// Ends a turn after the roll and any move. It hides the skip timer in timed modes, records the
	/// move and stops a replay at its last move. It ranks finishers and may end the match, then
	/// keeps or passes the turn. It syncs InGameFSM and colliders, restarts the timer, applies the
	/// oldest queued network move and calls StartTurn.
	/// </summary>
	public void setPlayerAfterDiceRoll()
	{
		if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER || GameFSM.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND || GameFSM.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER || GameFSM.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
		{
			RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.SKIPTIMER_PAGE);
		}
		
		foreach(CPawn pawn in CInGameFSM.InGameFSM.CurrentPlayer.m_lstOfPawn)
		{
			pawn.m_base.gameObject.SetActive(false);
		}

		// Every turn is appended to the match data as the total move count, player id, dice value
		// and selected pawn id.
		CGameFSM.Instance.m_matchData.addMoveData(CGameFSM.Instance.m_matchData.totalMoves,GameFSM.InGameFSM.CurrentPlayer.myId,GameFSM.InGameFSM.m_diceNumber,CGameFSM.Instance.CurrentSelectedPawnID);
		// In a replay of saved data, reaching the recorded move count stops the turn cycle. The
		// in-game machine waits and the result screen follows two seconds later.
		if(GameSettings.fromLoadData)
		{
			if(GameSettings.CurrentMove >= GameSettings.LoadedMatchData.totalMoves)
			{
				CGameFSM.Instance.InGameFSM.TransitionTo(CInGameState.StateEvents.WaitState);
				CGameFSM.Instance.loadGameOver = true;
				LeanTween.delayedCall(2f,()=>CGameFSM.Instance.ChangeToResult());
			return;
			}
		}


		CGameFSM.Instance.InGameFSM.CurrentPlayer.m_bAnyPawnIsMoveing = false;
		GameFSM.InGameFSM.CurrentPlayer.m_myside.HideCurretnPlayerTurnData();
		bool hasAnyPlayerWon = false;
		// The finish check runs only when a pawn reached its final tile this turn.
		if(m_IsAnyPawnReachFinalTile)
		{
			m_IsAnyPawnReachFinalTile = false;

			int playersRemaining = NoOfPlayers;
			bool hasWon = false;
			// hasWon marks human player 0 finishing against the computer, which ends the match at
			// once. A finisher that already has a winRank gets no new slot, so each player is
			// ranked once.
			foreach(CPlayer player in GameFSM.InGameFSM.m_lstOfPlayers)
			{
				if(player.IsAllPawnReachFinalTile())
				{
					hasAnyPlayerWon = true;
					playersRemaining--;
					if(player.myId == 0 && CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.COMPUTER)
					{
						hasWon = true;
					}

					if(player.winRank == -1)//to avoid primitive 2 or 3 winning
					{
					// Finishing order: the player takes the next free slot, and its rank is the
					// counter after the increment. Example: the first finisher takes slot 0, the
					// counter becomes 1, its winRank is 1 and its corner badge shows 1.
					GameFSM.playerWinList[GameFSM.playerWinListCounter] = player.myId;
					GameFSM.playerWinListCounter++;
					player.winRank = GameFSM.playerWinListCounter;
					switch(player.m_PlayerBoardPosition)
					{
						case CPlayer.PlayerBoardPosition.Left_Bottom:
						GameFSM.winTextLB.text = GameFSM.playerWinListCounter.ToString();
						GameFSM.winTextLB.gameObject.transform.parent.gameObject.SetActive(true);
						break;

						case CPlayer.PlayerBoardPosition.Left_Top:
						GameFSM.winTextLT.text = GameFSM.playerWinListCounter.ToString();
						GameFSM.winTextLT.gameObject.transform.parent.gameObject.SetActive(true);
						break;

						case CPlayer.PlayerBoardPosition.Right_Bottom:
						GameFSM.winTextRB.text = GameFSM.playerWinListCounter.ToString();
						GameFSM.winTextRB.gameObject.transform.parent.gameObject.SetActive(true);
						break;

						case CPlayer.PlayerBoardPosition.Right_Top:
						GameFSM.winTextRT.text = GameFSM.playerWinListCounter.ToString();
						GameFSM.winTextRT.gameObject.transform.parent.gameObject.SetActive(true);
						break;
					}
					
						CGameFSM.Instance.playersRemainingCount--;
						Debug.Log("PlayerRemaining "+CGameFSM.Instance.playersRemainingCount);
					}
				}
			}

			// The match ends when one player is left or hasWon is set. The remaining slots and
			// winRank values are then completed for the player count, and no rank is set for a
			// player flagged as disconnected.
			if(((CGameFSM.Instance.playersRemainingCount == 1) || hasWon))
			{
					// Two players: if slot 0 holds player 0, player 0 ranks first and player 1
					// second; otherwise player 1 ranks first and player 0 second.
					if(NoOfPlayers == 2)
					{
						if(GameFSM.playerWinList[0] == 0)
						{
							GameFSM.playerWinList[0] = 0;
							GameFSM.InGameFSM.m_lstOfPlayers[0].winRank = 1;
							GameFSM.playerWinList[1] = 1;
							if(!CGameFSM.Instance.playerDisconnected[1])
							{
								GameFSM.InGameFSM.m_lstOfPlayers[1].winRank = 2;
							}
						}else
						{
							GameFSM.playerWinList[0] = 1;
							GameFSM.InGameFSM.m_lstOfPlayers[1].winRank = 1;
							GameFSM.playerWinList[1] = 0;
							GameFSM.InGameFSM.m_lstOfPlayers[0].winRank = 2;
						}
					}

					if(NoOfPlayers == 3)
					{
						if(hasWon)
						{

						}else
						{
							// Records which of players 0 to 2 already hold a slot, then writes
							// players without one into the empty slots.
							bool hasWon0 = false ,hasWon1 = false , hasWon2 = false;
							for(int i = 0; i < 3; i++)
							{
								if(GameFSM.playerWinList[i] == 0)
								{
									hasWon0 = true;
								}
								if(GameFSM.playerWinList[i] == 1)
								{
									hasWon1 = true;
								}
								if(GameFSM.playerWinList[i] == 2)
								{
									hasWon2 = true;
								}
							}
							
							for(int i = 0; i < 3; i++)
							{
								if(GameFSM.playerWinList[i] == -1)
								{
									if(!hasWon0)
									{
										GameFSM.playerWinList[i] = 0;
										GameFSM.InGameFSM.m_lstOfPlayers[0].winRank = i+1;
									}
									if(!hasWon1)
									{
										GameFSM.playerWinList[i] = 1;
										GameFSM.InGameFSM.m_lstOfPlayers[1].winRank = i+1;
									}
									if(!hasWon2)
									{
										GameFSM.playerWinList[i] = 2;
									}
								}
							}
						}

						// Maps slots to ranks: slot k holding player p gives p rank k + 1, unless
						// p is disconnected. Example: a list of 2, 0, 1 ranks player 2 first,
						// player 0 second and player 1 third.
						if(GameFSM.playerWinList[0] == 0)
						{
							if(!CGameFSM.Instance.playerDisconnected[0])
							{
								GameFSM.InGameFSM.m_lstOfPlayers[0].winRank = 1;
							}
						}
						if(GameFSM.playerWinList[0] == 1)
						{
							if(!CGameFSM.Instance.playerDisconnected[1])
							{
							GameFSM.InGameFSM.m_lstOfPlayers[1].winRank = 1;
							}
						}

						if(GameFSM.playerWinList[0] == 2)
						{
							if(!CGameFSM.Instance.playerDisconnected[2])
							{
							GameFSM.InGameFSM.m_lstOfPlayers[2].winRank = 1;
							}
						}

						if(GameFSM.playerWinList[1] == 0)
						{
							if(!CGameFSM.Instance.playerDisconnected[0])
							{
							GameFSM.InGameFSM.m_lstOfPlayers[0].winRank = 2;
							}
						}
						if(GameFSM.playerWinList[1] == 1)
						{
							if(!CGameFSM.Instance.playerDisconnected[1])
							{
							GameFSM.InGameFSM.m_lstOfPlayers[1].winRank = 2;
							}
						}

						if(GameFSM.playerWinList[1] == 2)
						{
							if(!CGameFSM.Instance.playerDisconnected[2])
							{
							GameFSM.InGameFSM.m_lstOfPlayers[2].winRank = 2;
							}
						}

						if(GameFSM.playerWinList[2] == 0)
						{
							if(!CGameFSM.Instance.playerDisconnected[0])
							{
							GameFSM.InGameFSM.m_lstOfPlayers[0].winRank = 3;
							}
						}
						if(GameFSM.playerWinList[2] == 1)
						{
							if(!CGameFSM.Instance.playerDisconnected[1])
							{
							GameFSM.InGameFSM.m_lstOfPlayers[1].winRank = 3;
							}
						}

						if(GameFSM.playerWinList[2] == 2)
						{
							if(!CGameFSM.Instance.playerDisconnected[2])
							{
							GameFSM.InGameFSM.m_lstOfPlayers[2].winRank = 3;
							}
						}

					}

					if(NoOfPlayers == 4)
					{
						if(hasWon)
						{

						}else
						{
							bool hasWon0 = false ,hasWon1 = false , hasWon2 = false, hasWon3 = false;
							for(int i = 0; i < 4; i++)
							{
								if(GameFSM.playerWinList[i] == 0)
								{
									hasWon0 = true;
								}
								if(GameFSM.playerWinList[i] == 1)
								{
									hasWon1 = true;
								}
								if(GameFSM.playerWinList[i] == 2)
								{
									hasWon2 = true;
								}
								if(GameFSM.playerWinList[i] == 3)
								{
									hasWon3 = true;
								}
							}								


							for(int i = 0; i < 4; i++)
							{
								if(GameFSM.playerWinList[i] == -1)
								{
									if(!hasWon0)
									{
										GameFSM.playerWinList[i] = 0;
									}
									if(!hasWon1)
									{
										GameFSM.playerWinList[i] = 1;
									}
									if(!hasWon2)
									{
										GameFSM.playerWinList[i] = 2;
									}
									if(!hasWon3)
									{
										GameFSM.playerWinList[i] = 3;
									}
								}
							}
						}


						
						// Same slot-to-rank mapping for four players, over slots 0 to 3 and ranks
						// 1 to 4.
						if(GameFSM.playerWinList[0] == 0)
						{
							if(!CGameFSM.Instance.playerDisconnected[0])
							{
								GameFSM.InGameFSM.m_lstOfPlayers[0].winRank = 1;
							}
						}
						if(GameFSM.playerWinList[0] == 1)
						{
							if(!CGameFSM.Instance.playerDisconnected[1])
							{
							GameFSM.InGameFSM.m_lstOfPlayers[1].winRank = 1;
							}
						}

						if(GameFSM.playerWinList[0] == 2)
						{
							if(!CGameFSM.Instance.playerDisconnected[2])
							{
							GameFSM.InGameFSM.m_lstOfPlayers[2].winRank = 1;
							}
						}

						if(GameFSM.playerWinList[0] == 3)
						{
							if(!CGameFSM.Instance.playerDisconnected[3])
							{
							GameFSM.InGameFSM.m_lstOfPlayers[3].winRank = 1;
							}
						}

						if(GameFSM.playerWinList[1] == 0)
						{
							if(!CGameFSM.Instance.playerDisconnected[0])
							{
							GameFSM.InGameFSM.m_lstOfPlayers[0].winRank = 2;
							}
						}
						if(GameFSM.playerWinList[1] == 1)
						{
							if(!CGameFSM.Instance.playerDisconnected[1])
							{
							GameFSM.InGameFSM.m_lstOfPlayers[1].winRank = 2;
							}
						}

						if(GameFSM.playerWinList[1] == 2)
						{
							if(!CGameFSM.Instance.playerDisconnected[2])
							{
							GameFSM.InGameFSM.m_lstOfPlayers[2].winRank = 2;
							}
						}

						if(GameFSM.playerWinList[1] == 3)
						{
							if(!CGameFSM.Instance.playerDisconnected[3])
							{
							GameFSM.InGameFSM.m_lstOfPlayers[3].winRank = 2;
							}
						}

						if(GameFSM.playerWinList[2] == 0)
						{
							if(!CGameFSM.Instance.playerDisconnected[0])
							{
							GameFSM.InGameFSM.m_lstOfPlayers[0].winRank = 3;
							}
						}
						if(GameFSM.playerWinList[2] == 1)
						{
							if(!CGameFSM.Instance.playerDisconnected[1])
							{
							GameFSM.InGameFSM.m_lstOfPlayers[1].winRank = 3;
							}
						}

						if(GameFSM.playerWinList[2] == 2)
						{
							if(!CGameFSM.Instance.playerDisconnected[2])
							{
							GameFSM.InGameFSM.m_lstOfPlayers[2].winRank = 3;
							}
						}
												if(GameFSM.playerWinList[2] == 3)
						{
							if(!CGameFSM.Instance.playerDisconnected[3])
							{
							GameFSM.InGameFSM.m_lstOfPlayers[3].winRank = 3;
							}
						}

												if(GameFSM.playerWinList[3] == 0)
						{
							if(!CGameFSM.Instance.playerDisconnected[0])
							{
							GameFSM.InGameFSM.m_lstOfPlayers[0].winRank = 4;
							}
						}
						if(GameFSM.playerWinList[3] == 1)
						{
							if(!CGameFSM.Instance.playerDisconnected[1])
							{
							GameFSM.InGameFSM.m_lstOfPlayers[1].winRank = 4;
							}
						}

						if(GameFSM.playerWinList[3] == 2)
						{
							if(!CGameFSM.Instance.playerDisconnected[2])
							{
							GameFSM.InGameFSM.m_lstOfPlayers[2].winRank = 4;
							}
						}
						if(GameFSM.playerWinList[3] == 3)
						{
							if(!CGameFSM.Instance.playerDisconnected[3])
							{
							GameFSM.InGameFSM.m_lstOfPlayers[3].winRank = 4;
							}
						}
					}

					// The result screen takes over, and the method returns before any turn
					// handling.
					GameFSM.ChangeToResult();
					return;
			}

			// A player who brought a pawn home but still has pawns on the board rolls again.
			if(!GameFSM.InGameFSM.CurrentPlayer.IsAllPawnReachFinalTile())
			{
				if(!m_AnotherTurnForSamePlayer)
				{
					m_AnotherTurnForSamePlayer = true;
				}
			}
			// In speed ludo, after a finish this turn, the current player's pawns whose
			// currentTileIndex is from 0 to 55 are deactivated.
			if(CGameFSM.Instance.speedLudoIsOn)
			{
				Debug.Log("Deleting pawns in speed ludo @@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@ ");
				foreach(CPawn pawn in GameFSM.InGameFSM.CurrentPlayer.m_lstOfPawn)
				{
					if(pawn.currentTileIndex > -1 && pawn.currentTileIndex < 56)
					{
						Debug.Log("PAWN name "+pawn.name);
						pawn.gameObject.SetActive(false);
					}
				}
			}
		}
		
		// A capture grants a bonus turn, and the capture flag is cleared.
		if(m_IsPawnKill)
		{
			if(!m_AnotherTurnForSamePlayer)
			{
				m_AnotherTurnForSamePlayer = true;
			}
			m_IsPawnKill = false;
		}

		// A roll at or above the cage number, when a pawn moved, grants a bonus turn. Example:
		// with a cage number of 6, a roll of 6 with anyPawnMoved true gives another turn, while a
		// roll of 5 does not. In DOUBLE_DICE the threshold is 12.
		if((GameFSM.InGameFSM.m_diceNumber >= GameFSM.InGameFSM.m_NumberToMoveFromCage) && CGameFSM.Instance.anyPawnMoved)
		{
			m_AnotherTurnForSamePlayer = true;
			
		}
	
		// A bonus turn is used up here. If anyone has finished this turn, the bonus is dropped and
		// play passes on. The flag is cleared in that branch too, so it does not carry over to
		// the next call.
		if(m_AnotherTurnForSamePlayer && !hasAnyPlayerWon)
		{
			m_AnotherTurnForSamePlayer = false;
		}else
		{
			m_AnotherTurnForSamePlayer = false;
			GetNextTurnIndex();
		}

		foreach(CPawn pawn in GameFSM.InGameFSM.CurrentPlayer.m_lstOfPawn)
		{
			pawn.m_base.gameObject.SetActive(false);
		}

		// Publishes the chosen player to InGameFSM before setPawnCollider, which reads it.
		GameFSM.InGameFSM.currentTurnIndex = currentTurnIndex;
		GameFSM.InGameFSM.CurrentPlayer = m_lstOfPlayers[currentTurnIndex];
		setPawnCollider();
		// The turn timer restarts, and anyPawnMoved resets for the new turn.
		GameFSM.photonNetworkManager.StartTimer();
		CGameFSM.Instance.anyPawnMoved = false;

		// A queued network move overrides the rotation. The oldest entry sets the dice value, the
		// pawn to move and whose turn it is, then is removed, and the next turn is marked as
		// triggered. With an empty queue, moveIsOn is cleared.
		if(CGameFSM.Instance.photonNetworkManager.moveData.Count > 0)
		{
			Debug.Log("Stack Move  DiceNo "+CGameFSM.Instance.photonNetworkManager.moveData[0].diceNO+" PawnId "+CGameFSM.Instance.photonNetworkManager.moveData[0].pawnID+" ID "+CGameFSM.Instance.photonNetworkManager.moveData[0].currentIndexId);
			
			CGameFSM.Instance.photonNetworkManager.diceNo = CGameFSM.Instance.photonNetworkManager.moveData[0].diceNO;
			CGameFSM.Instance.photonNetworkManager.pawnIdToMove = CGameFSM.Instance.photonNetworkManager.moveData[0].pawnID;
			currentTurnIndex = CGameFSM.Instance.photonNetworkManager.moveData[0].currentIndexId;

			GameFSM.InGameFSM.currentTurnIndex = currentTurnIndex;
			GameFSM.InGameFSM.CurrentPlayer = m_lstOfPlayers[currentTurnIndex];
			setPawnCollider();
			
			CGameFSM.Instance.photonNetworkManager.moveData.RemoveAt(0);
			CGameFSM.Instance.photonNetworkManager.triggerTurn = true;
			CGameFSM.Instance.moveIsOn = true;
		}
		else
		{
			CGameFSM.Instance.moveIsOn = false;
		}

		// StartTurn moves to CurrentTurn; the master-trigger and youCantMove flags are reset after
		// it returns.
		StartTurn();
		CGameFSM.Instance.isThisTurnMasterTriggeredTurn = false;

		CGameFSM.Instance.youCantMove = false;
	}

	/// <summary>
	/// Refreshes scale and position on each pawn's current tile for every player, then moves
	/// InGameFSM to the CurrentTurn state.
	/// </summary>
	public void StartTurn()
	{
		foreach(CPlayer player in m_lstOfPlayers)
		{
			foreach(CPawn pawn in player.m_lstOfPawn)
			{
					pawn.CurrentTile.setPawnScaleAndPosition();
			}
		}
		GameFSM.InGameFSM.TransitionTo(CInGameState.StateEvents.CurrentTurn);
	}

	/// <summary>
	/// Colours the four board sides, starting with the chosen colour at side 0, and tints the four
	/// corner dice markers. Example: Yellow gives sides 0 to 3 Yellow, blue, Red and green. All
	/// four sides must be in m_lstOfLudoSide. A colour value without a case leaves the board
	/// unchanged.
	/// </summary>
	public void setboardcolors( CPlayer.PawnColor a_color)
	{
		// Channels are written as 0 to 255 values and divided by 255 into Unity's 0 to 1 colour
		// range.
		float divideVal = 255f;
		Color redSideColor = new Vector4(255 / divideVal, 0 / divideVal, 0/ divideVal, 1);
		Color blueSideColor = new Vector4(122 / divideVal, 242 / divideVal, 1 / divideVal, 1);
		Color yellowSideColor = new Vector4(255/ divideVal, 204/ divideVal, 0/ divideVal, 1);
		Color greenSideColor = new Vector4(0 / divideVal, 153 / divideVal, 255 / divideVal, 1);

		switch (a_color)
		{
			case CPlayer.PawnColor.Red:
				m_lstOfLudoSide[0].SetBoardSideColor(CPlayer.PawnColor.Red);
				m_lstOfLudoSide[1].SetBoardSideColor(CPlayer.PawnColor.green);
				m_lstOfLudoSide[2].SetBoardSideColor(CPlayer.PawnColor.Yellow);
				m_lstOfLudoSide[3].SetBoardSideColor(CPlayer.PawnColor.blue);
				m_LBDicePawnColor.GetComponent<SpriteRenderer>().color = redSideColor;
				m_LTDicePawnColor.GetComponent<SpriteRenderer>().color = blueSideColor;
				m_RTDicePawnColor.GetComponent<SpriteRenderer>().color = yellowSideColor;
				m_RBDicePawnColor.GetComponent<SpriteRenderer>().color = greenSideColor;
				break;

			case CPlayer.PawnColor.Yellow:
				m_lstOfLudoSide[0].SetBoardSideColor(CPlayer.PawnColor.Yellow);
				m_lstOfLudoSide[1].SetBoardSideColor(CPlayer.PawnColor.blue);
				m_lstOfLudoSide[2].SetBoardSideColor(CPlayer.PawnColor.Red);
				m_lstOfLudoSide[3].SetBoardSideColor(CPlayer.PawnColor.green);
				m_LBDicePawnColor.GetComponent<SpriteRenderer>().color = yellowSideColor;
				m_LTDicePawnColor.GetComponent<SpriteRenderer>().color = greenSideColor;
				m_RTDicePawnColor.GetComponent<SpriteRenderer>().color = redSideColor;
				m_RBDicePawnColor.GetComponent<SpriteRenderer>().color = blueSideColor;
				break;

			case CPlayer.PawnColor.green:
				m_lstOfLudoSide[0].SetBoardSideColor(CPlayer.PawnColor.green);
				m_lstOfLudoSide[1].SetBoardSideColor(CPlayer.PawnColor.Yellow);
				m_lstOfLudoSide[2].SetBoardSideColor(CPlayer.PawnColor.blue);
				m_lstOfLudoSide[3].SetBoardSideColor(CPlayer.PawnColor.Red);
				m_LBDicePawnColor.GetComponent<SpriteRenderer>().color = blueSideColor;
				m_LTDicePawnColor.GetComponent<SpriteRenderer>().color = yellowSideColor;
				m_RTDicePawnColor.GetComponent<SpriteRenderer>().color = greenSideColor;
				m_RBDicePawnColor.GetComponent<SpriteRenderer>().color = redSideColor;
				break;

			case CPlayer.PawnColor.blue:
				m_lstOfLudoSide[0].SetBoardSideColor(CPlayer.PawnColor.blue);
				m_lstOfLudoSide[1].SetBoardSideColor(CPlayer.PawnColor.Red);
				m_lstOfLudoSide[2].SetBoardSideColor(CPlayer.PawnColor.green);
				m_lstOfLudoSide[3].SetBoardSideColor(CPlayer.PawnColor.Yellow);
				m_LBDicePawnColor.GetComponent<SpriteRenderer>().color = greenSideColor;
				m_LTDicePawnColor.GetComponent<SpriteRenderer>().color = redSideColor;
				m_RTDicePawnColor.GetComponent<SpriteRenderer>().color = blueSideColor;
				m_RBDicePawnColor.GetComponent<SpriteRenderer>().color = yellowSideColor;
				break;
		}
	}

	/// <summary>
	/// Offline only: shows each seated player's dice holder and writes the corner labels and player
	/// names. Local play uses the localized Player1Text to Player4Text. Computer play uses the
	/// profile name for player 0 and GetRandomPlayerName with randomId entries for bots. Unused
	/// corners get a single space.
	/// </summary>
	public void AssignNamesAndDiceHolder()
	{
		switch (NoOfPlayers)
		{
		case 2:
			for(int i = 0; i < m_lstOfPlayers.Count; i++)
			{
				m_lstOfPlayers[i].m_myside.m_DiceHolder.SetActive(true);
			}
			if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER)
			{
				CGameFSM.Instance.playerNameLB.text = I2.Loc.ScriptLocalization.Player1Text;
				CGameFSM.Instance.playerNameLT.text = " ";
				CGameFSM.Instance.playerNameRT.text = I2.Loc.ScriptLocalization.Player2Text;
				CGameFSM.Instance.playerNameRB.text = " ";
				CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].name = I2.Loc.ScriptLocalization.Player1Text;
				CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].name = I2.Loc.ScriptLocalization.Player2Text;
			}
			if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.COMPUTER)
			{
					CGameFSM.Instance.playerNameLB.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName);//Local Player Name
					CGameFSM.Instance.playerNameRT.text = CGameFSM.Instance.GetRandomPlayerName(CGameFSM.Instance.randomId[0]);
					CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].name = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.playerName);
					CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].name = CGameFSM.Instance.GetRandomPlayerName(CGameFSM.Instance.randomId[0]);
					CGameFSM.Instance.playerNameLT.text = " ";
					CGameFSM.Instance.playerNameRB.text = " ";
			}
			break;
		// Three-player computer play labels only the local player's corner and blanks the other
		// three.
		case 3:
			for(int i = 0; i < m_lstOfPlayers.Count; i++)
			{
				m_lstOfPlayers[i].m_myside.m_DiceHolder.SetActive(true);
			}

			if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.COMPUTER)
			{
					CGameFSM.Instance.playerNameLB.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName);//Local Player Name
					CGameFSM.Instance.playerNameLT.text = " ";
					CGameFSM.Instance.playerNameRT.text = " ";
					CGameFSM.Instance.playerNameRB.text = " ";
			}
			if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER)
			{
						CGameFSM.Instance.playerNameLB.text = I2.Loc.ScriptLocalization.Player1Text;
						CGameFSM.Instance.playerNameLT.text = I2.Loc.ScriptLocalization.Player2Text;
						CGameFSM.Instance.playerNameRT.text = I2.Loc.ScriptLocalization.Player3Text;
						CGameFSM.Instance.playerNameRB.text = " ";
						CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].name = I2.Loc.ScriptLocalization.Player1Text;
						CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].name = I2.Loc.ScriptLocalization.Player2Text;
						CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].name = I2.Loc.ScriptLocalization.Player3Text;
			}
			break;
		// Four-player labels are written inside the per-player loop, so they are set again with
		// the same values on each pass.
		case 4:
			for(int i = 0; i < m_lstOfPlayers.Count; i++)
			{
				m_lstOfPlayers[i].m_myside.m_DiceHolder.SetActive(true);

			if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.COMPUTER)
			{
					CGameFSM.Instance.playerNameLB.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName);//Local Player Name
					CGameFSM.Instance.playerNameRT.text = CGameFSM.Instance.GetRandomPlayerName(CGameFSM.Instance.randomId[0]);
					CGameFSM.Instance.playerNameLT.text = CGameFSM.Instance.GetRandomPlayerName(CGameFSM.Instance.randomId[1]);
					CGameFSM.Instance.playerNameRB.text = CGameFSM.Instance.GetRandomPlayerName(CGameFSM.Instance.randomId[2]);
			}
			if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER)
			{
						CGameFSM.Instance.playerNameLB.text = I2.Loc.ScriptLocalization.Player1Text;
						CGameFSM.Instance.playerNameLT.text = I2.Loc.ScriptLocalization.Player2Text;
						CGameFSM.Instance.playerNameRT.text = I2.Loc.ScriptLocalization.Player3Text;
						CGameFSM.Instance.playerNameRB.text = I2.Loc.ScriptLocalization.Player4Text;
						CGameFSM.Instance.InGameFSM.m_lstOfPlayers[0].name = I2.Loc.ScriptLocalization.Player1Text;
						CGameFSM.Instance.InGameFSM.m_lstOfPlayers[1].name = I2.Loc.ScriptLocalization.Player2Text;
						CGameFSM.Instance.InGameFSM.m_lstOfPlayers[2].name = I2.Loc.ScriptLocalization.Player3Text;
						CGameFSM.Instance.InGameFSM.m_lstOfPlayers[3].name = I2.Loc.ScriptLocalization.Player4Text;
			}
			}
			break;
		}
	}
}
