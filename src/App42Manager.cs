using System;
using System.Collections.Generic;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.game;

/// <summary>
/// App42Manager
/// - Starts the shephertz SDK and builds its services.
/// - Issues every request of the game, each with a new instance of its C*CallBack class; all answers
///   end in CShephertzDataManager.OnSuccess/OnException, which asks TakeRequest what the answer is for.
/// </summary>
public class App42Manager : MonoBehaviour
{
	/// <summary>
	/// What a request asked for; the data manager dispatches each answer on it.
	/// </summary>
	public enum ERequest
	{
		None,
		RemoteData,			// one configuration collection (m_strName)
		ProfileByUid,
		ProfileByFBId,
		InsertProfile,
		UpdateProfile,
		ScoreID,			// the user's score entries of a leaderboard, to edit or create one
		SetScore,
		EditScore,
		TopRankers,
		UserRank,
		LeaderBoardProfiles,
		CreateGame,
		AddRedemption,
		PendingRedemption,
	}

	/// <summary>
	/// One request waiting for its answer.
	/// </summary>
	public class CApp42Request
	{
		public ERequest		m_eType;
		public string		m_strName		= string.Empty;	// collection or game name
		public double		m_dScore;
		public bool			m_bGame;						// answered with a Game (scores)
	}

	public const string		DATABASE					= "LudoDB";

	// collections of the remote configuration (one document each, see data/)
	public const string		COLLECTION_BIDROOMS			= "BidRooms";
	public const string		COLLECTION_LEVELS			= "LevelProgression";
	public const string		COLLECTION_BONUS			= "BonusData";
	public const string		COLLECTION_ADSPOT			= "AdSpotData";
	public const string		COLLECTION_COINSTORE		= "CoinStore";
	public const string		COLLECTION_REROLLSTORE		= "ReRollStore";
	public const string		COLLECTION_UIORDER			= "UIOrder";
	public const string		COLLECTION_TOURNAMENT		= "Tournament";
	public const string		COLLECTION_REWARDCOLLECTOR	= "RewardCollector";

	// collections written by the game
	public const string		COLLECTION_PROFILE			= "PlayerProfile";
	public const string		COLLECTION_REDEMPTION		= "Redemption";

	private static App42Manager		s_Instance;
	public static App42Manager Instance {
		get { return s_Instance; }
	}

	private StorageService			m_StorageService;
	private ScoreBoardService		m_ScoreBoardService;
	private GameService				m_GameService;

	private List<CApp42Request>		m_lstOfPendingRequest	= new List<CApp42Request>();
	private CApp42Request			m_LastTakenRequest;
	private string					m_strScoreUserName		= string.Empty;	// the user of the last SubmitScore

	void Awake()
	{
		s_Instance = this;
	}

	/// <summary>
	/// Initializes the SDK with the game's keys and builds the services. Called by CGameFSM.Init
	/// before DataManager.SetUserData().
	/// </summary>
	public void Init()
	{
		s_Instance = this;
		App42API.Initialize(GameSettings.Shephertz_APIKey, GameSettings.Shephertz_SecretKey);
		m_StorageService	= App42API.BuildStorageService();
		m_ScoreBoardService	= App42API.BuildScoreBoardService();
		m_GameService		= App42API.BuildGameService();
		m_lstOfPendingRequest.Clear();
		m_LastTakenRequest	= null;
	}

	/// <summary>
	/// Number of requests still waiting for an answer.
	/// </summary>
	public int PendingRequestCount {
		get { return m_lstOfPendingRequest.Count; }
	}

	#region Remote configuration
	/// <summary>
	/// Fetches the document of one configuration collection.
	/// </summary>
	public void GetRemoteData(string a_strCollection)
	{
		if (!IsReady()) return;
		App42CallBack callBack;
		switch (a_strCollection) {
			case COLLECTION_BIDROOMS:			callBack = new CBidRoomDataCallBack();		break;
			case COLLECTION_LEVELS:				callBack = new CLevelDataCallBack();		break;
			case COLLECTION_BONUS:				callBack = new CBonusCallBack();			break;
			case COLLECTION_ADSPOT:				callBack = new CAdSpotDataCallBack();		break;
			case COLLECTION_COINSTORE:
			case COLLECTION_REROLLSTORE:		callBack = new CBoardDataCallBack();		break;
			case COLLECTION_REWARDCOLLECTOR:	callBack = new CRewardCollectorCallBack();	break;
			default:							callBack = new CScoreBoardDataCallBack();	break;	// UI order, tournament
		}
		Track(ERequest.RemoteData, a_strCollection, 0, false);
		m_StorageService.FindAllDocuments(DATABASE, a_strCollection, callBack);
	}

	#endregion

	#region Profile
	/// <summary>
	/// Fetches the stored profile of this device's user.
	/// </summary>
	public void GetUserProfile(string a_uid)
	{
		if (!IsReady()) return;
		Track(ERequest.ProfileByUid, COLLECTION_PROFILE, 0, false);
		m_StorageService.FindDocumentByKeyValue(DATABASE, COLLECTION_PROFILE, "uid", a_uid, new CDefaultPlayerProfileCallBack());
	}

	/// <summary>
	/// Looks for a stored profile signed in with that facebook id.
	/// </summary>
	public void GetProfileByFBId(string a_fbId)
	{
		if (!IsReady()) return;
		Track(ERequest.ProfileByFBId, COLLECTION_PROFILE, 0, false);
		m_StorageService.FindDocumentByKeyValue(DATABASE, COLLECTION_PROFILE, "FBId", a_fbId, new CFBIDCheckingCallBack());
	}

	public void InsertUserProfile(string a_strJson)
	{
		if (!IsReady()) return;
		Track(ERequest.InsertProfile, COLLECTION_PROFILE, 0, false);
		m_StorageService.InsertJSONDocument(DATABASE, COLLECTION_PROFILE, a_strJson, new CSetProfileData());
	}

	public void UpdateUserProfile(string a_uid, string a_strJson)
	{
		if (!IsReady()) return;
		Track(ERequest.UpdateProfile, COLLECTION_PROFILE, 0, false);
		m_StorageService.UpdateDocumentByKeyValue(DATABASE, COLLECTION_PROFILE, "uid", a_uid, a_strJson, new CSetProfileData());
	}

	/// <summary>
	/// Every stored profile, to put names and pictures on the leaderboard rows.
	/// </summary>
	public void GetLeaderBoardProfiles()
	{
		if (!IsReady()) return;
		Track(ERequest.LeaderBoardProfiles, COLLECTION_PROFILE, 0, false);
		m_StorageService.FindAllDocuments(DATABASE, COLLECTION_PROFILE, new CDefaultPlayerProfileCallBack());
	}
	#endregion

	#region Leaderboards
	/// <summary>
	/// Registers a leaderboard; a name already taken answers 4002, which is harmless.
	/// </summary>
	public void CreateLeaderBoard(string a_strGameName)
	{
		if (!IsReady()) return;
		Track(ERequest.CreateGame, a_strGameName, 0, true);
		m_GameService.CreateGame(a_strGameName, "Ludo leaderboard", new CCreateGameCallBack());
	}

	/// <summary>
	/// Puts a_score on the user's entry of the leaderboard: looks the entry up first; CGetScoreIDCallBack
	/// then edits it (EditLeaderBoardScore) or, on 3010, creates it (SetLeaderBoardData).
	/// </summary>
	public void SubmitScore(string a_strGameName, string a_userName, double a_score)
	{
		if (!IsReady()) return;
		Track(ERequest.ScoreID, a_strGameName, a_score, true);
		m_strScoreUserName = a_userName;
		m_ScoreBoardService.GetScoresByUser(a_strGameName, a_userName, new CGetScoreIDCallBack());
	}

	/// <summary>
	/// Creates the user's score entry of the leaderboard whose lookup has just failed with 3010.
	/// </summary>
	public void SetLeaderBoardData()
	{
		if (!IsReady() || m_LastTakenRequest == null || m_LastTakenRequest.m_eType != ERequest.ScoreID) {
			Debug.Log("SetLeaderBoardData: no score waiting");
			return;
		}
		Track(ERequest.SetScore, m_LastTakenRequest.m_strName, m_LastTakenRequest.m_dScore, true);
		m_ScoreBoardService.SaveUserScore(m_LastTakenRequest.m_strName, m_strScoreUserName, m_LastTakenRequest.m_dScore, new CSetScoreCallBack());
	}

	/// <summary>
	/// Edits the score whose id CGetScoreIDCallBack has just stored in GameSettings.ScoreID.
	/// </summary>
	public void EditLeaderBoardScore()
	{
		if (!IsReady() || m_LastTakenRequest == null || m_LastTakenRequest.m_eType != ERequest.ScoreID || string.IsNullOrEmpty(GameSettings.ScoreID)) {
			Debug.Log("EditLeaderBoardScore: no score waiting");
			return;
		}
		Track(ERequest.EditScore, m_LastTakenRequest.m_strName, m_LastTakenRequest.m_dScore, true);
		m_ScoreBoardService.EditScoreValueById(GameSettings.ScoreID, m_LastTakenRequest.m_dScore, new CSetScoreCallBack());
	}

	public void GetTopRankers(string a_strGameName, int a_max)
	{
		if (!IsReady()) return;
		Track(ERequest.TopRankers, a_strGameName, 0, true);
		m_ScoreBoardService.GetTopNRankers(a_strGameName, a_max, new CLeaderBoardCallBack());
	}

	public void GetUserRank(string a_strGameName, string a_userName)
	{
		if (!IsReady()) return;
		Track(ERequest.UserRank, a_strGameName, 0, true);
		m_ScoreBoardService.GetUserRanking(a_strGameName, a_userName, new CRankDataCallBack());
	}
	#endregion

	#region Redemption
	public void AddRedemption(string a_strJson)
	{
		if (!IsReady()) return;
		Track(ERequest.AddRedemption, COLLECTION_REDEMPTION, 0, false);
		m_StorageService.InsertJSONDocument(DATABASE, COLLECTION_REDEMPTION, a_strJson, new CRedemptionCallBack());
	}

	public void GetPendingRedemption(string a_uid)
	{
		if (!IsReady()) return;
		Track(ERequest.PendingRedemption, COLLECTION_REDEMPTION, 0, false);
		m_StorageService.FindDocumentByKeyValue(DATABASE, COLLECTION_REDEMPTION, "uid", a_uid, new CPendingRedemptionCallBack());
	}
	#endregion

	#region Answers
	/// <summary>
	/// Returns (and forgets) the request an answer belongs to. Answers come back in the order the
	/// requests were made; a Storage answer is matched on its collection and a Game answer on its
	/// name; an error (response null), or an answer that matches none, goes to the oldest request.
	/// </summary>
	public CApp42Request TakeRequest(object a_response)
	{
		Storage storage = a_response as Storage;
		Game game = a_response as Game;
		CApp42Request found = null;
		if (storage != null) {
			found = m_lstOfPendingRequest.Find(x => !x.m_bGame && x.m_strName == storage.GetCollectionName());
		}
		else if (game != null) {
			found = m_lstOfPendingRequest.Find(x => x.m_bGame && x.m_strName == game.GetName());
		}
		if (found == null && m_lstOfPendingRequest.Count > 0) {
			found = m_lstOfPendingRequest[0];
		}
		if (found != null) {
			m_lstOfPendingRequest.Remove(found);
		}
		m_LastTakenRequest = found;
		return found;
	}
	#endregion

	private CApp42Request Track(ERequest a_type, string a_strName, double a_score, bool a_bGame)
	{
		CApp42Request request = new CApp42Request();
		request.m_eType		= a_type;
		request.m_strName	= a_strName;
		request.m_dScore	= a_score;
		request.m_bGame		= a_bGame;
		m_lstOfPendingRequest.Add(request);
		return request;
	}

	private bool IsReady()
	{
		if (m_StorageService == null) {
			Debug.Log("App42Manager: Init has not run; request dropped");
			return false;
		}
		return true;
	}
}
