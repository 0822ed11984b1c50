using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using CodeStage.AntiCheat.ObscuredTypes;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.game;
using AudienceNetwork;

/// <summary>
/// CShephertzDataManager
/// - Owns the player profile: loads it from the device ("PlayerProfile"), creates it on first start,
///   keeps it in step with the App42 storage and offers the restore page when the two differ.
/// - Fetches the remote configuration (rooms, levels, bonuses, ad spots, store, UI order, tournament)
///   through App42Manager; every answer comes back to OnSuccess / OnException.
/// - Keeps the server time, the daily / hourly / gems bonus state, the leaderboards, the cash
///   redemption, and the ads, purchases, facebook sign-in, share and analytics calls.
/// </summary>
public class CShephertzDataManager : MonoBehaviour, IStoreListener
{
	public enum profileStatus
	{
		Pending,
		Synced
	}

	#region Profile
	public CPlayerProfile					m_userProfile;
	public profileStatus					m_profileStatus			= profileStatus.Pending;
	/// <summary>
	/// What the manager is waiting for; only shown in the connection log.
	/// </summary>
	public string							DataSyncValue			= string.Empty;
	#endregion

	#region Remote configuration
	public CBidRooms						BidRooms				= new CBidRooms { ListOfRooms = new List<CBidRoomData>() };
	public List<CBidRoomData>				listAmount				= new List<CBidRoomData>();
	public CLevelProgression				LevelProgesion			= new CLevelProgression { ListOfLevel = new List<CLevelData>(), ListOfMode = new List<CModeXPData>() };
	public CBonusData						bonusdata				= new CBonusData { NoOfHours = "0", ListOfDailyBonus = new List<CDaliyBonus>(), ListOfHourlyBonus = new List<CHourlyBonus>() };
	public CAdspotData						AdspotData				= new CAdspotData { ListOfAdspotItem = new List<CAdspotItem>() };
	public List<CBoardItemAsPlatform>		m_lstOfStoreItem		= new List<CBoardItemAsPlatform>();
	public List<CBoardItemAsPlatform>		m_lstOfReRollItem		= new List<CBoardItemAsPlatform>();
	/// <summary>
	/// Null until the server's UI order has arrived; every reader checks it.
	/// </summary>
	public CUIOrder							m_UIOrder;
	public TimeSpan							TournamentStartTime;
	public TimeSpan							TournamentEndTime;
	#endregion

	#region Social
	public Sprite							m_FBSprite;
	public Texture2D						profile_pic;
	/// <summary>
	/// Coins given once, on the first facebook login (shown by CFBBonusScreenPage.m_Bonus).
	/// </summary>
	public int								m_FBLoginBonus			= 500;
	public bool								calledFromURI			= false;
	#endregion

	/// <summary>
	/// Cash won from server rewards (RewardType 1) and not yet asked for through the redemption.
	/// </summary>
	private int								m_RedeemableCash;

	// leaderboard game names, by submitScore's index
	private static readonly string[]		s_LeaderBoardNames		= new string[] {
		"LudoComputerClassic", "LudoComputerSpeed",
		"LudoMultiplayerClassic", "LudoMultiplayerSpeed",
		"LudoPlayWithFriendsClassic", "LudoPlayWithFriendsSpeed"
	};
	private const int						LEADERBOARD_ROWS		= 50;

	/// <summary>
	/// When and how long the weekly tournament runs; read from the tournament document besides the
	/// CTournament fields.
	/// </summary>
	[Serializable]
	private class CTournamentSchedule
	{
		public int							StartDayOfWeek			= 1;	// 0 sunday .. 6 saturday
		public int							StartHourUTC			= 0;
		public int							DurationHours			= 168;
	}

	private CTournamentSchedule				m_TournamentSchedule;
	private string							m_strTournamentBaseID	= string.Empty;
	private CTournamentPlayerData			m_UserRankData;
	private List<CTournamentPlayerData>		m_lstOfLeaderBoardData	= new List<CTournamentPlayerData>();
	private Dictionary<string, CPlayerProfile> m_dictOfLeaderBoardProfiles = new Dictionary<string, CPlayerProfile>();

	// server clock: the time of the first answer, moved on by the real time since
	private bool							m_bServerTimeKnown;
	private DateTime						m_ServerTime;
	private float							m_ServerTimeStamp;

	private bool							m_bProfileChecked;		// the stored profile has been looked up
	private bool							m_bProfileOnServer;		// a stored profile exists (update, not insert)
	private bool							m_bUploadInFlight;
	private bool							m_bUploadAgain;
	private string							m_strLastUploadedProfile = string.Empty;

	private bool							m_bCoinStoreLoaded;
	private bool							m_bReRollStoreLoaded;
	private IStoreController				m_StoreController;

	#region Start
	/// <summary>
	/// Called by CGameFSM.Init right after App42Manager.Init: loads or creates the profile, reads an
	/// invite link, prepares the bonus records and asks the server for the remote configuration. The
	/// answers arrive on later frames (two frames after this call for the first ones).
	/// </summary>
	public void SetUserData()
	{
		SerializedSave.Load<CPlayerProfile>("PlayerProfile", ref m_userProfile, false);
		if (m_userProfile == null || string.IsNullOrEmpty(m_userProfile.uid)) {
			CreateUserProfile();
		}
		MendProfile(m_userProfile);
		m_strLastUploadedProfile = string.Empty;

		if (ObscuredPrefs.HasKey("FB_ID") && string.IsNullOrEmpty(m_userProfile.FBId)) {
			m_userProfile.FBId = ObscuredPrefs.GetString("FB_ID");
		}

		CheckInviteLink();
		PrepareBonusRecords();

		App42Manager manager = Manager;
		if (manager == null) {
			Debug.Log("CShephertzDataManager: no App42Manager; the game runs on the built-in defaults");
			return;
		}

		DataSyncValue = "RemoteData";
		manager.GetRemoteData(App42Manager.COLLECTION_BIDROOMS);
		manager.GetRemoteData(App42Manager.COLLECTION_LEVELS);
		manager.GetRemoteData(App42Manager.COLLECTION_BONUS);
		manager.GetRemoteData(App42Manager.COLLECTION_ADSPOT);
		manager.GetRemoteData(App42Manager.COLLECTION_COINSTORE);
		manager.GetRemoteData(App42Manager.COLLECTION_REROLLSTORE);
		manager.GetRemoteData(App42Manager.COLLECTION_UIORDER);
		manager.GetRemoteData(App42Manager.COLLECTION_TOURNAMENT);
		manager.GetRemoteData(App42Manager.COLLECTION_REWARDCOLLECTOR);
		manager.GetUserProfile(m_userProfile.uid);
		for (int i = 0; i < s_LeaderBoardNames.Length; i++) {
			manager.CreateLeaderBoard(s_LeaderBoardNames[i]);
		}
	}

	/// <summary>
	/// A new guest profile with CPlayerProfile's own starting values (500 coins, 5 rerolls, level 0).
	/// The guest name ends with the uid's last five characters, so GetPlayerName shows it as "You".
	/// </summary>
	private void CreateUserProfile()
	{
		m_userProfile = new CPlayerProfile();
		string uid = SystemInfo.deviceUniqueIdentifier;
		if (string.IsNullOrEmpty(uid)) {
			uid = Guid.NewGuid().ToString("N");
		}
		m_userProfile.uid = uid;
		m_userProfile.m_strPlayerName = "Guest" + UidTail(uid);
		m_userProfile.m_ProfilePictureID = 0;
		m_profileStatus = profileStatus.Pending;
		SerializedSave.Save<CPlayerProfile>("PlayerProfile", m_userProfile);
	}

	/// <summary>
	/// The last five characters of a uid (all of a shorter one): what CPlayerProfile.GetPlayerName
	/// compares names on.
	/// </summary>
	private static string UidTail(string a_uid)
	{
		return a_uid.Length > 5 ? a_uid.Substring(a_uid.Length - 5) : a_uid;
	}

	/// <summary>
	/// Strings that an older save or a server copy may lack are set to empty.
	/// </summary>
	private static void MendProfile(CPlayerProfile a_profile)
	{
		if (a_profile == null) return;
		if (a_profile.m_strPlayerName == null) a_profile.m_strPlayerName = string.Empty;
		if (a_profile.FBId == null) a_profile.FBId = string.Empty;
		if (a_profile.GPGId == null) a_profile.GPGId = string.Empty;
		if (a_profile.GCId == null) a_profile.GCId = string.Empty;
		if (a_profile.LastBonusGivenTime == null) a_profile.LastBonusGivenTime = string.Empty;
		if (a_profile.LastGemsBonusGivenTime == null) a_profile.LastGemsBonusGivenTime = string.Empty;
		if (a_profile.MobileNumber == null) a_profile.MobileNumber = string.Empty;
	}

	/// <summary>
	/// An invite link (…friends.html?q=ROOM) sets calledFromURI and ROOMCODE, which ChangeToMainMenu
	/// turns into a join.
	/// </summary>
	private void CheckInviteLink()
	{
		string url = Application.absoluteURL;
		if (string.IsNullOrEmpty(url)) return;

		int query = url.IndexOf('?');
		if (query < 0) return;
		foreach (string pair in url.Substring(query + 1).Split('&')) {
			int eq = pair.IndexOf('=');
			if (eq <= 0) continue;
			string key = pair.Substring(0, eq);
			string value = Uri.UnescapeDataString(pair.Substring(eq + 1)).Trim();
			if (key == "q" && value.Length > 0) {
				calledFromURI = true;
				ObscuredPrefs.SetString("ROOMCODE", value);
				Debug.Log("Opened from an invite link, room " + value);
				return;
			}
		}
	}

	void Update()
	{
		if (GameSettings.tournamentData != null && m_TournamentSchedule != null) {
			UpdateTournamentTime();
		}
	}
	#endregion

	#region Server time
	/// <summary>
	/// The server's time now (UTC); this machine's clock until the server has answered.
	/// </summary>
	private DateTime ServerNow {
		get {
			if (!m_bServerTimeKnown) return DateTime.UtcNow;
			return m_ServerTime.AddSeconds(Time.realtimeSinceStartup - m_ServerTimeStamp);
		}
	}

	/// <summary>
	/// Takes the time of a server answer and writes it to "StorageTime" (DateTime.ToString, read back
	/// with DateTime.Parse).
	/// </summary>
	private void SetServerTime(DateTime a_utc)
	{
		m_ServerTime		= a_utc;
		m_ServerTimeStamp	= Time.realtimeSinceStartup;
		m_bServerTimeKnown	= true;
		WriteStorageTime();
	}

	private void WriteStorageTime()
	{
		if (m_bServerTimeKnown) {
			ObscuredPrefs.SetString("StorageTime", ServerNow.ToString());
		}
	}
	#endregion

	#region Bonus
	/// <summary>
	/// The pages load these records without a default, so each must exist with empty times.
	/// </summary>
	private void PrepareBonusRecords()
	{
		if (!SerializedSave.FileExist("HourlyBonusData")) {
			CHourlyBonusData hourly = new CHourlyBonusData { HRBonusID = 0, LastHRBonusGivenTime = string.Empty, LastDeviceTime = string.Empty };
			SerializedSave.Save<CHourlyBonusData>("HourlyBonusData", hourly);
		}
		if (!SerializedSave.FileExist("GemsBonusData")) {
			CGemsBonusData gems = new CGemsBonusData { LastGemsBonusGivenTime = string.Empty, LastDeviceTime = string.Empty };
			SerializedSave.Save<CGemsBonusData>("GemsBonusData", gems);
		}
	}

	/// <summary>
	/// Once a new (server) day has begun since the last daily bonus, moves the bonus day on (back to
	/// the first day after a missed day), saves "DailyBonusData" and sets GameSettings.ShowDalyBonus.
	/// </summary>
	private void CheckForDailyBonus()
	{
		if (bonusdata == null || bonusdata.ListOfDailyBonus == null || bonusdata.ListOfDailyBonus.Count == 0) return;

		CDaliyBonusData daily = null;
		SerializedSave.Load<CDaliyBonusData>("DailyBonusData", ref daily, false);
		if (daily == null) {
			daily = new CDaliyBonusData { BonusDay = 0, LastBonusGivenTime = string.Empty };
		}

		DateTime now = ServerNow;
		bool due = false;
		DateTime last;
		if (string.IsNullOrEmpty(daily.LastBonusGivenTime) || !DateTime.TryParse(daily.LastBonusGivenTime, out last)) {
			daily.BonusDay = 0;
			due = true;
		}
		else {
			int days = (now.Date - last.Date).Days;
			if (days == 1) {
				daily.BonusDay++;
				due = true;
			}
			else if (days > 1) {
				daily.BonusDay = 0;
				due = true;
			}
		}

		if (due) {
			daily.LastBonusGivenTime = now.ToString();
			SerializedSave.Save<CDaliyBonusData>("DailyBonusData", daily);
			m_userProfile.LastBonusGivenTime = daily.LastBonusGivenTime;
			m_profileStatus = profileStatus.Pending;
			SerializedSave.Save<CPlayerProfile>("PlayerProfile", m_userProfile);
			GameSettings.ShowDalyBonus = true;
		}
	}

	/// <summary>
	/// Writes the server time to "HourlyBonusTime" and sets CGameFSM.m_showHourlyBonus when
	/// bonusdata.NoOfHours have passed since the last hourly claim.
	/// </summary>
	public void CheckForHourlyBonus()
	{
		WriteStorageTime();
		ObscuredPrefs.SetString("HourlyBonusTime", ServerNow.ToString());

		CHourlyBonusData hourly = null;
		SerializedSave.Load<CHourlyBonusData>("HourlyBonusData", ref hourly, false);

		double hours = 0;
		if (bonusdata != null && !string.IsNullOrEmpty(bonusdata.NoOfHours)) {
			double.TryParse(bonusdata.NoOfHours, out hours);
		}

		bool show = true;
		DateTime last;
		if (hourly != null && !string.IsNullOrEmpty(hourly.LastDeviceTime) && DateTime.TryParse(hourly.LastDeviceTime, out last)) {
			show = last.AddHours(hours) <= DateTime.UtcNow;
		}
		if (CGameFSM.Instance != null) {
			CGameFSM.Instance.m_showHourlyBonus = show;
		}
	}

	/// <summary>
	/// Stamps the gems watch-ad time on the weekly tournament page's own record (which the page parses
	/// right after this call) and saves it as "GemsBonusData".
	/// </summary>
	public void CheckForGemsBonus()
	{
		CWeekTourMenuPage page = WeekTourPage;
		CGemsBonusData gems = page != null ? page.GemsBonusData : null;
		if (gems == null) {
			SerializedSave.Load<CGemsBonusData>("GemsBonusData", ref gems, false);
		}
		if (gems == null) {
			gems = new CGemsBonusData();
		}
		gems.LastDeviceTime			= DateTime.UtcNow.ToString();
		gems.LastGemsBonusGivenTime	= ServerNow.ToString();
		if (page != null) {
			page.GemsBonusData = gems;
		}
		SerializedSave.Save<CGemsBonusData>("GemsBonusData", gems);

		m_userProfile.LastGemsBonusGivenTime = gems.LastGemsBonusGivenTime;
		m_profileStatus = profileStatus.Pending;
		SerializedSave.Save<CPlayerProfile>("PlayerProfile", m_userProfile);
	}
	#endregion

	#region Profile upload and restore
	/// <summary>
	/// Pushes the profile to the App42 storage when it has changed (Pending, or different from the
	/// last upload); the status turns Synced when the server has taken it.
	/// </summary>
	public void UploadUserProfile()
	{
		if (m_userProfile == null) return;
		string json = JsonUtility.ToJson(m_userProfile);
		if (m_profileStatus != profileStatus.Pending && json == m_strLastUploadedProfile) return;

		App42Manager manager = Manager;
		if (manager == null || !m_bProfileChecked) {
			// sent once the stored profile has been looked up
			m_profileStatus = profileStatus.Pending;
			return;
		}
		if (m_bUploadInFlight) {
			m_bUploadAgain = true;
			return;
		}

		m_bUploadInFlight = true;
		m_bUploadAgain = false;
		m_strLastUploadedProfile = json;
		m_profileStatus = profileStatus.Synced;
		DataSyncValue = "UploadUserProfile";
		if (m_bProfileOnServer) {
			manager.UpdateUserProfile(m_userProfile.uid, json);
		}
		else {
			manager.InsertUserProfile(json);
		}
	}

	private void OnProfileUploaded(bool a_bSuccess, bool a_bMissing)
	{
		m_bUploadInFlight = false;
		if (a_bSuccess) {
			m_bProfileOnServer = true;
		}
		else {
			m_profileStatus = profileStatus.Pending;
			m_strLastUploadedProfile = string.Empty;
			if (a_bMissing) {
				m_bProfileOnServer = false;		// deleted on the server: insert it again
				m_bUploadAgain = true;
			}
		}
		if (m_bUploadAgain) {
			m_bUploadAgain = false;
			UploadUserProfile();
		}
	}

	/// <summary>
	/// The stored profile of this user: offers the restore page when it differs from the local one.
	/// </summary>
	private void OnStoredProfile(CPlayerProfile a_stored)
	{
		m_bProfileChecked = true;
		m_bProfileOnServer = true;
		if (a_stored != null && ProfilesDiffer(a_stored, m_userProfile)) {
			ShowRestoreProfile(a_stored, m_userProfile);
		}
		else {
			UploadUserProfile();
		}
	}

	/// <summary>
	/// A stored profile document, with MendProfile applied.
	/// </summary>
	private static CPlayerProfile ReadProfile(Storage.JSONDocument a_doc)
	{
		CPlayerProfile profile = JsonUtility.FromJson<CPlayerProfile>(a_doc.GetJsonDoc());
		MendProfile(profile);
		return profile;
	}

	/// <summary>
	/// The first profile of an answer; null when there is none.
	/// </summary>
	private static CPlayerProfile FirstProfile(Storage a_storage)
	{
		if (a_storage == null || a_storage.GetJsonDocList().Count == 0) return null;
		return ReadProfile(a_storage.GetJsonDocList()[0]);
	}

	private static bool ProfilesDiffer(CPlayerProfile a, CPlayerProfile b)
	{
		return a.m_XP != b.m_XP || a.m_Level != b.m_Level || a.m_Coins != b.m_Coins
			|| a.m_Gems != b.m_Gems || a.m_noOfReroll != b.m_noOfReroll;
	}

	/// <summary>
	/// Fills CRestoreProfilePage (profile 1 = server, profile 2 = this device) and lets the main menu
	/// show it.
	/// </summary>
	private void ShowRestoreProfile(CPlayerProfile a_server, CPlayerProfile a_local)
	{
		CRestoreProfilePage page = null;
		if (RI_UIManager.Instance != null) {
			page = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.RESTOREPROFILE_PAGE) as CRestoreProfilePage;
		}
		if (page == null) {
			Debug.Log("Stored and local profiles differ, but there is no restore page; the local one is kept");
			UploadUserProfile();
			return;
		}
		CPlayerProfile local = JsonUtility.FromJson<CPlayerProfile>(JsonUtility.ToJson(a_local));
		MendProfile(local);
		page.m_profile1 = a_server;
		page.m_profile2 = local;
		GameSettings.ShowRestoreProfile = true;
	}
	#endregion

	#region Remote configuration answers
	private void OnRemoteData(string a_strCollection, Storage a_storage)
	{
		IList<Storage.JSONDocument> docs = a_storage.GetJsonDocList();
		if (docs == null || docs.Count == 0) return;
		string json = docs[0].GetJsonDoc();

		switch (a_strCollection) {
			case App42Manager.COLLECTION_BIDROOMS: {
				CBidRooms rooms = JsonUtility.FromJson<CBidRooms>(json);
				if (rooms != null && rooms.ListOfRooms != null) {
					BidRooms = rooms;
				}
				break;
			}
			case App42Manager.COLLECTION_LEVELS: {
				CLevelProgression levels = JsonUtility.FromJson<CLevelProgression>(json);
				if (levels != null) {
					if (levels.ListOfLevel == null) levels.ListOfLevel = new List<CLevelData>();
					if (levels.ListOfMode == null) levels.ListOfMode = new List<CModeXPData>();
					LevelProgesion = levels;
				}
				break;
			}
			case App42Manager.COLLECTION_BONUS: {
				CBonusData bonus = JsonUtility.FromJson<CBonusData>(json);
				if (bonus != null) {
					if (bonus.ListOfDailyBonus == null) bonus.ListOfDailyBonus = new List<CDaliyBonus>();
					if (bonus.ListOfHourlyBonus == null) bonus.ListOfHourlyBonus = new List<CHourlyBonus>();
					if (string.IsNullOrEmpty(bonus.NoOfHours)) bonus.NoOfHours = "0";
					bonusdata = bonus;
					CheckForDailyBonus();
					CheckForHourlyBonus();
				}
				break;
			}
			case App42Manager.COLLECTION_ADSPOT: {
				CAdspotData adspot = JsonUtility.FromJson<CAdspotData>(json);
				if (adspot != null) {
					if (adspot.ListOfAdspotItem == null) adspot.ListOfAdspotItem = new List<CAdspotItem>();
					AdspotData = adspot;
				}
				break;
			}
			case App42Manager.COLLECTION_COINSTORE:
				m_lstOfStoreItem = ReadStoreItems(json);
				m_bCoinStoreLoaded = true;
				InitializePurchasing();
				break;
			case App42Manager.COLLECTION_REROLLSTORE:
				m_lstOfReRollItem = ReadStoreItems(json);
				m_bReRollStoreLoaded = true;
				InitializePurchasing();
				break;
			case App42Manager.COLLECTION_UIORDER:
				m_UIOrder = JsonUtility.FromJson<CUIOrder>(json);
				break;
			case App42Manager.COLLECTION_TOURNAMENT:
				OnTournamentData(json);
				break;
			case App42Manager.COLLECTION_REWARDCOLLECTOR:
				OnRewardCollector(JsonUtility.FromJson<CRewardCollector>(json));
				break;
		}
	}

	/// <summary>
	/// A store catalogue (CBoardData shape): the visible items as the platform sees them.
	/// </summary>
	private static List<CBoardItemAsPlatform> ReadStoreItems(string a_json)
	{
		List<CBoardItemAsPlatform> items = new List<CBoardItemAsPlatform>();
		CBoardData data = JsonUtility.FromJson<CBoardData>(a_json);
		if (data == null || data.ListOfBoardItem == null) return items;
		foreach (CBoardItem item in data.ListOfBoardItem) {
			if (item == null || !item.Visible) continue;
			CBoardItemAsPlatform platformItem = new CBoardItemAsPlatform();
			try {
				platformItem.setValues(item);
			}
			catch (Exception ex) {
				Debug.Log("Store item " + item.ItemIdentifierAndroid + " skipped: " + ex.Message);
				continue;
			}
			items.Add(platformItem);
		}
		return items;
	}

	/// <summary>
	/// Server rewards for this user that are not claimed yet: coins and gems are credited, cash is
	/// kept for the redemption. Each is remembered on the device so it is given once.
	/// </summary>
	private void OnRewardCollector(CRewardCollector a_rewards)
	{
		if (a_rewards == null || a_rewards.ListOfRewardMessages == null) return;
		bool changed = false;
		for (int i = 0; i < a_rewards.ListOfRewardMessages.Count; i++) {
			CRewardCollectorData reward = a_rewards.ListOfRewardMessages[i];
			if (reward == null || reward.RewardClaimed != 0 || reward.uid != m_userProfile.uid) continue;
			string key = "RewardCollected_" + i + "_" + reward.RewardType + "_" + reward.RewardAmount;
			if (ObscuredPrefs.GetInt(key, 0) == 1) continue;
			ObscuredPrefs.SetInt(key, 1);
			switch (reward.RewardType) {
				case 0:
					m_userProfile.setUserCurrency(reward.RewardAmount);
					break;
				case 1:
					m_RedeemableCash += reward.RewardAmount;
					ObscuredPrefs.SetInt("RedeemableCash", m_RedeemableCash);
					break;
				case 2:
					m_userProfile.setUserGems(reward.RewardAmount);
					break;
			}
			changed = true;
		}
		if (changed) {
			SerializedSave.Save<CPlayerProfile>("PlayerProfile", m_userProfile);
			UploadUserProfile();
		}
	}
	#endregion

	#region Tournament and leaderboards
	private void OnTournamentData(string a_json)
	{
		CTournament tournament = JsonUtility.FromJson<CTournament>(a_json);
		if (tournament == null) return;
		if (tournament.RewardData == null) tournament.RewardData = new CTournamentReward();
		if (string.IsNullOrEmpty(tournament.NumberOfMinutes)) tournament.NumberOfMinutes = "0";
		if (tournament.TournamentMenuText == null) tournament.TournamentMenuText = string.Empty;
		m_TournamentSchedule = JsonUtility.FromJson<CTournamentSchedule>(a_json);
		if (m_TournamentSchedule == null) m_TournamentSchedule = new CTournamentSchedule();
		m_strTournamentBaseID = string.IsNullOrEmpty(tournament.CurrentLeaderboardID) ? "LudoWeeklyTournament" : tournament.CurrentLeaderboardID;
		GameSettings.tournamentData = tournament;
		UpdateTournamentTime();
	}

	/// <summary>
	/// The week's tournament started at the last StartDayOfWeek/StartHourUTC and runs DurationHours;
	/// its leaderboard is the base id plus the start date. Sets ActiveTournament and the countdowns:
	/// TournamentEndTime to the end while it runs, TournamentStartTime to the next start otherwise.
	/// </summary>
	private void UpdateTournamentTime()
	{
		DateTime now = ServerNow;
		DateTime start = now.Date.AddHours(m_TournamentSchedule.StartHourUTC);
		int back = ((int)start.DayOfWeek - m_TournamentSchedule.StartDayOfWeek + 7) % 7;
		start = start.AddDays(-back);
		if (start > now) start = start.AddDays(-7);
		DateTime end = start.AddHours(Math.Max(1, m_TournamentSchedule.DurationHours));
		DateTime nextStart = start.AddDays(7);

		GameSettings.ActiveTournament = now < end;
		TournamentEndTime = GameSettings.ActiveTournament ? end - now : TimeSpan.Zero;
		TournamentStartTime = GameSettings.ActiveTournament ? TimeSpan.Zero : nextStart - now;

		string leaderboardID = m_strTournamentBaseID + "_" + start.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
		if (GameSettings.tournamentData.CurrentLeaderboardID != leaderboardID) {
			GameSettings.tournamentData.CurrentLeaderboardID = leaderboardID;
			if (Manager != null) {
				Manager.CreateLeaderBoard(leaderboardID);
			}
			RefreshLeaderBoard();
		}
	}

	/// <summary>
	/// Asks for the tournament rows (with the players' names and pictures) and the player's own rank.
	/// </summary>
	public void RefreshLeaderBoard()
	{
		App42Manager manager = Manager;
		if (manager == null || GameSettings.tournamentData == null) return;
		manager.GetLeaderBoardProfiles();
		manager.GetTopRankers(GameSettings.tournamentData.CurrentLeaderboardID, LEADERBOARD_ROWS);
		manager.GetUserRank(GameSettings.tournamentData.CurrentLeaderboardID, m_userProfile.uid);
	}

	private void OnLeaderBoardProfiles(Storage a_storage)
	{
		m_dictOfLeaderBoardProfiles.Clear();
		foreach (Storage.JSONDocument doc in a_storage.GetJsonDocList()) {
			CPlayerProfile profile = ReadProfile(doc);
			if (profile != null && !string.IsNullOrEmpty(profile.uid)) {
				m_dictOfLeaderBoardProfiles[profile.uid] = profile;
			}
		}
	}

	private CTournamentPlayerData MakeRow(Game.Score a_score, string a_rank)
	{
		CTournamentPlayerData row = new CTournamentPlayerData();
		string uid = a_score.GetUserName();
		CPlayerProfile profile;
		if (uid == m_userProfile.uid) {
			profile = m_userProfile;
		}
		else if (!m_dictOfLeaderBoardProfiles.TryGetValue(uid, out profile)) {
			profile = null;
		}
		if (profile != null) {
			row.name = profile.m_strPlayerName;
			row.picid = profile.FBId.Length > 0 ? profile.FBId : profile.m_ProfilePictureID.ToString();
		}
		else {
			row.name = uid;
			row.picid = "0";
		}
		row.Wins = ((int)a_score.GetValue()).ToString();
		row.rank = a_rank ?? string.Empty;
		return row;
	}

	/// <summary>
	/// The player's own row while the tournament leaderboard has no score of theirs.
	/// </summary>
	private CTournamentPlayerData UnrankedRow()
	{
		return new CTournamentPlayerData { name = m_userProfile.m_strPlayerName, picid = m_userProfile.m_ProfilePictureID.ToString() };
	}

	private void OnTopRankers(Game a_game)
	{
		if (GameSettings.tournamentData == null || a_game.GetName() != GameSettings.tournamentData.CurrentLeaderboardID) return;
		m_lstOfLeaderBoardData = new List<CTournamentPlayerData>();
		foreach (Game.Score score in a_game.GetScoreList()) {
			m_lstOfLeaderBoardData.Add(MakeRow(score, score.GetRank()));
		}
		PushLeaderBoardToPage();
	}

	private void OnUserRank(Game a_game)
	{
		if (GameSettings.tournamentData == null || a_game.GetName() != GameSettings.tournamentData.CurrentLeaderboardID) return;
		if (a_game.GetScoreList().Count > 0) {
			Game.Score score = a_game.GetScoreList()[0];
			m_UserRankData = MakeRow(score, score.GetRank());
		}
		PushLeaderBoardToPage();
	}

	/// <summary>
	/// The weekly tournament page builds its rows from LeaderBoardPlayerData and userData at Init,
	/// and again here while it is shown.
	/// </summary>
	private void PushLeaderBoardToPage()
	{
		if (m_UserRankData == null) {
			m_UserRankData = UnrankedRow();
		}
		CWeekTourMenuPage page = WeekTourPage;
		if (page == null) return;
		page.LeaderBoardPlayerData = new List<CTournamentPlayerData>(m_lstOfLeaderBoardData);
		page.userData = m_UserRankData;
		if (page.Active) {
			page.SetUserData();
			page.setLeaderBoardData();
		}
	}

	/// <summary>
	/// Puts a total win count on the leaderboard of a_index (0/1 computer classic/speed, 2/3
	/// multiplayer, 4/5 play with friends).
	/// </summary>
	public void submitScore(int a_index, int a_score)
	{
		if (a_index < 0 || a_index >= s_LeaderBoardNames.Length) {
			Debug.Log("submitScore: no leaderboard " + a_index);
			return;
		}
		if (Manager != null) {
			Manager.SubmitScore(s_LeaderBoardNames[a_index], m_userProfile.uid, a_score);
		}
	}

	/// <summary>
	/// Called by CResultState when the player has won: counts the win for the mode and variation; in a
	/// tournament it also puts the week's win count on the tournament leaderboard.
	/// </summary>
	public void setMatchResultData()
	{
		CGameFSM fsm = CGameFSM.Instance;
		bool speed = fsm.speedLudoIsOn;
		switch (fsm.CurrentGameMode) {
			case CGameFSM.EGameMode.COMPUTER:
				if (speed) m_userProfile.m_ComputerMatchs_SL_Win++; else m_userProfile.m_ComputerMatchs_CL_Win++;
				break;
			case CGameFSM.EGameMode.MULTI_PLAYER:
				if (speed) m_userProfile.m_MultiPlayerMatchs_SL_Win++; else m_userProfile.m_MultiPlayerMatchs_CL_Win++;
				break;
			case CGameFSM.EGameMode.PLAY_WITH_FRIEND:
				if (speed) m_userProfile.m_PlayWithFriendsMatchs_SL_Win++; else m_userProfile.m_PlayWithFriendsMatchs_CL_Win++;
				break;
			case CGameFSM.EGameMode.TOURNAMENT:
				m_userProfile.m_currentTournamentMatches_Win++;
				GameSettings.CurrentTournamentScore = m_userProfile.m_currentTournamentMatches_Win;
				if (GameSettings.tournamentData != null && Manager != null) {
					Manager.SubmitScore(GameSettings.tournamentData.CurrentLeaderboardID, m_userProfile.uid, m_userProfile.m_currentTournamentMatches_Win);
				}
				break;
		}
		m_profileStatus = profileStatus.Pending;
	}
	#endregion

	#region Rooms
	/// <summary>
	/// The stake room at a_index of the visible rooms (listAmount once a menu has filled it, else the
	/// rooms with RoomVisible 1); the index is kept inside the list. Null while no room is known.
	/// </summary>
	public CBidRoomData GetRoomData(int a_index)
	{
		List<CBidRoomData> rooms = listAmount;
		if (rooms == null || rooms.Count == 0) {
			rooms = new List<CBidRoomData>();
			if (BidRooms != null && BidRooms.ListOfRooms != null) {
				foreach (CBidRoomData room in BidRooms.ListOfRooms) {
					if (room != null && room.RoomVisible == 1) rooms.Add(room);
				}
			}
		}
		if (rooms.Count == 0) {
			Debug.Log("GetRoomData: no room data yet");
			return null;
		}
		if (a_index < 0) a_index = 0;
		if (a_index >= rooms.Count) a_index = rooms.Count - 1;
		return rooms[a_index];
	}
	#endregion

	#region Redemption
	/// <summary>
	/// Looks up this user's redemptions: a pending one shows REDEMPTION_PENDING_MESSAGE_PAGE,
	/// otherwise REDEMPTION_CONFORMATION_PAGE asks to redeem.
	/// </summary>
	public void GetPendingRedemption()
	{
		if (Manager == null) {
			ShowPage(RI_UIPage.EUIPageId.REDEMPTION_FAILURE_MESSAGE_PAGE);
			return;
		}
		DataSyncValue = "PendingRedemption";
		Manager.GetPendingRedemption(m_userProfile.uid);
	}

	/// <summary>
	/// Stores a redemption request (CRedemptionData, status 0 = pending) for the won cash; without a
	/// mobile number the number popup comes first.
	/// </summary>
	public void AddRedemptionData()
	{
		if (string.IsNullOrEmpty(m_userProfile.MobileNumber)) {
			ShowPage(RI_UIPage.EUIPageId.MOBILE_NUMBER_POPUP);
			return;
		}
		if (Manager == null || m_RedeemableCash <= 0) {
			ShowPage(RI_UIPage.EUIPageId.REDEMPTION_FAILURE_MESSAGE_PAGE);
			return;
		}
		CRedemptionData data = new CRedemptionData();
		data.cash				= m_RedeemableCash;
		data.RedemptionStatus	= 0;
		data.uid				= m_userProfile.uid;
		data.MobileNumber		= m_userProfile.MobileNumber;
		data.RedemptionTime		= ServerNow.ToString();
		data.DeviceID			= SystemInfo.deviceUniqueIdentifier;
		data.TxnNo				= ServerNow.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + UidTail(m_userProfile.uid);
		DataSyncValue = "AddRedemption";
		Manager.AddRedemption(JsonUtility.ToJson(data));
	}

	private void OnPendingRedemption(Storage a_storage)
	{
		bool pending = false;
		foreach (Storage.JSONDocument doc in a_storage.GetJsonDocList()) {
			CRedemptionData data = JsonUtility.FromJson<CRedemptionData>(doc.GetJsonDoc());
			if (data != null && data.RedemptionStatus == 0) pending = true;
		}
		ShowPage(pending ? RI_UIPage.EUIPageId.REDEMPTION_PENDING_MESSAGE_PAGE : RI_UIPage.EUIPageId.REDEMPTION_CONFORMATION_PAGE);
	}

	private void OnRedemptionAdded(bool a_bSuccess)
	{
		if (a_bSuccess) {
			m_RedeemableCash = 0;
			ObscuredPrefs.SetInt("RedeemableCash", 0);
			ShowPage(RI_UIPage.EUIPageId.REDEMPTION_CONFORMATION_MESSAGE_PAGE);
		}
		else {
			ShowPage(RI_UIPage.EUIPageId.REDEMPTION_FAILURE_MESSAGE_PAGE);
		}
	}
	#endregion

	#region App42 answers
	/// <summary>
	/// Every App42 answer, forwarded by CShephertzCallBack; App42Manager.TakeRequest tells what it
	/// answers.
	/// </summary>
	public void OnSuccess(object response)
	{
		if (!m_bServerTimeKnown) {
			SetServerTime(DateTime.UtcNow);
		}
		App42Manager manager = Manager;
		App42Manager.CApp42Request request = manager != null ? manager.TakeRequest(response) : null;
		if (request == null) {
			Debug.Log("App42 answer with no request: " + response);
			return;
		}
		Storage storage = response as Storage;
		Game game = response as Game;

		switch (request.m_eType) {
			case App42Manager.ERequest.RemoteData:
				if (storage != null) OnRemoteData(request.m_strName, storage);
				break;
			case App42Manager.ERequest.ProfileByUid:
				OnStoredProfile(FirstProfile(storage));
				break;
			case App42Manager.ERequest.ProfileByFBId: {
				CPlayerProfile stored = FirstProfile(storage);
				if (stored != null && (stored.uid != m_userProfile.uid || ProfilesDiffer(stored, m_userProfile))) {
					ShowRestoreProfile(stored, m_userProfile);
				}
				else {
					UploadUserProfile();
				}
				break;
			}
			case App42Manager.ERequest.InsertProfile:
			case App42Manager.ERequest.UpdateProfile:
				OnProfileUploaded(true, false);
				break;
			case App42Manager.ERequest.ScoreID:
				// CGetScoreIDCallBack edits the entry next (App42Manager.EditLeaderBoardScore)
				break;
			case App42Manager.ERequest.SetScore:
			case App42Manager.ERequest.EditScore:
				if (game != null && GameSettings.tournamentData != null && game.GetName() == GameSettings.tournamentData.CurrentLeaderboardID) {
					RefreshLeaderBoard();
				}
				break;
			case App42Manager.ERequest.TopRankers:
				if (game != null) OnTopRankers(game);
				break;
			case App42Manager.ERequest.UserRank:
				if (game != null) OnUserRank(game);
				break;
			case App42Manager.ERequest.LeaderBoardProfiles:
				if (storage != null) OnLeaderBoardProfiles(storage);
				break;
			case App42Manager.ERequest.PendingRedemption:
				if (storage != null) OnPendingRedemption(storage);
				break;
			case App42Manager.ERequest.AddRedemption:
				OnRedemptionAdded(true);
				break;
		}
		if (manager.PendingRequestCount == 0) {
			DataSyncValue = string.Empty;
		}
	}

	/// <summary>
	/// Every App42 failure (an App42Exception), forwarded by CShephertzCallBack.
	/// </summary>
	public void OnException(Exception ex)
	{
		App42Exception app42Exception = ex as App42Exception;
		int code = app42Exception != null ? app42Exception.GetAppErrorCode() : 0;
		if (code != 0 && !m_bServerTimeKnown) {
			SetServerTime(DateTime.UtcNow);		// the server did answer
		}
		App42Manager manager = Manager;
		App42Manager.CApp42Request request = manager != null ? manager.TakeRequest(null) : null;
		if (request == null) {
			Debug.Log("App42 error with no request: " + ex.Message);
			return;
		}

		switch (request.m_eType) {
			case App42Manager.ERequest.RemoteData:
				Debug.Log("Remote data " + request.m_strName + " not available (" + code + "); built-in values kept");
				break;
			case App42Manager.ERequest.ProfileByUid:
				m_bProfileChecked = true;
				if (code == 2601) {
					m_bProfileOnServer = false;
					m_profileStatus = profileStatus.Pending;
					UploadUserProfile();
				}
				break;
			case App42Manager.ERequest.ProfileByFBId:
				UploadUserProfile();		// no other profile signed in with this id
				break;
			case App42Manager.ERequest.InsertProfile:
			case App42Manager.ERequest.UpdateProfile:
				OnProfileUploaded(false, code == 2601);
				break;
			case App42Manager.ERequest.ScoreID:
				// on 3010 CGetScoreIDCallBack creates the entry (App42Manager.SetLeaderBoardData)
				break;
			case App42Manager.ERequest.UserRank:
				if (code == 3010) {
					m_UserRankData = UnrankedRow();
					PushLeaderBoardToPage();
				}
				break;
			case App42Manager.ERequest.PendingRedemption:
				ShowPage(code == 2601 ? RI_UIPage.EUIPageId.REDEMPTION_CONFORMATION_PAGE : RI_UIPage.EUIPageId.REDEMPTION_FAILURE_MESSAGE_PAGE);
				break;
			case App42Manager.ERequest.AddRedemption:
				OnRedemptionAdded(false);
				break;
			case App42Manager.ERequest.CreateGame:
				break;		// 4002: the leaderboard exists already
			case App42Manager.ERequest.LeaderBoardProfiles:
				m_dictOfLeaderBoardProfiles.Clear();	// 2601: no stored profile yet
				break;
			default:
				Debug.Log("App42 " + request.m_eType + " failed: " + code);
				break;
		}
		if (manager.PendingRequestCount == 0) {
			DataSyncValue = string.Empty;
		}
	}
	#endregion

	#region Ads
	private class CAdPlacement
	{
		public string						m_strSpotId;
		public AdView						m_Banner;
		public InterstitialAd				m_Interstitial;
		public RewardedVideoAd				m_Rewarded;
		public bool							m_bWanted;
		public bool							m_bLoading;
	}

	private Dictionary<string, CAdPlacement> m_dictOfAdPlacement = new Dictionary<string, CAdPlacement>();

	private static bool IsBannerSpot(string a_spot)		{ return a_spot.EndsWith("_banner") || a_spot.EndsWith("_nativeadvance"); }
	private static bool IsRewardedSpot(string a_spot)	{ return a_spot.Contains("double_reward"); }

	/// <summary>
	/// A spot serves ads when the server's ad spot list shows it (Visible 1).
	/// </summary>
	private bool IsSpotEnabled(string a_spot)
	{
		if (string.IsNullOrEmpty(a_spot) || AdspotData == null || AdspotData.ListOfAdspotItem == null) return false;
		foreach (CAdspotItem item in AdspotData.ListOfAdspotItem) {
			if (item != null && item.AdspotID == a_spot) return item.Visible == 1;
		}
		return false;
	}

	private CAdPlacement Placement(string a_spot)
	{
		CAdPlacement placement;
		if (!m_dictOfAdPlacement.TryGetValue(a_spot, out placement)) {
			placement = new CAdPlacement { m_strSpotId = a_spot };
			m_dictOfAdPlacement[a_spot] = placement;
		}
		return placement;
	}

	/// <summary>
	/// Asks the ad network for an ad of the spot; it is shown when it loads if still wanted.
	/// </summary>
	private void LoadAd(CAdPlacement a_placement)
	{
		if (a_placement.m_bLoading) return;
		a_placement.m_bLoading = true;
		string spot = a_placement.m_strSpotId;
		Action loaded = () => {
			a_placement.m_bLoading = false;
			if (a_placement.m_bWanted) ShowLoaded(a_placement);
		};
		Action<string> failed = (error) => {
			a_placement.m_bLoading = false;
			if (!IsBannerSpot(spot)) a_placement.m_bWanted = false;
			Debug.Log("Ad " + spot + " failed: " + error);
		};

		if (IsBannerSpot(spot)) {
			if (a_placement.m_Banner != null) a_placement.m_Banner.Dispose();
			a_placement.m_Banner = new AdView(spot) { AdViewDidLoad = loaded, AdViewDidFailWithError = failed };
			a_placement.m_Banner.LoadAd();
		}
		else if (IsRewardedSpot(spot)) {
			if (a_placement.m_Rewarded != null) a_placement.m_Rewarded.Dispose();
			RewardedVideoAd rewarded = new RewardedVideoAd(spot) { RewardedVideoAdDidLoad = loaded, RewardedVideoAdDidFailWithError = failed, RewardedVideoAdComplete = GiveAdReward };
			rewarded.RewardedVideoAdDidClose = () => {
				rewarded.Dispose();
				if (a_placement.m_Rewarded == rewarded) a_placement.m_Rewarded = null;
			};
			a_placement.m_Rewarded = rewarded;
			rewarded.LoadAd();
		}
		else {
			if (a_placement.m_Interstitial != null) a_placement.m_Interstitial.Dispose();
			InterstitialAd interstitial = new InterstitialAd(spot) { InterstitialAdDidLoad = loaded, InterstitialAdDidFailWithError = failed };
			interstitial.InterstitialAdDidClose = () => {
				interstitial.Dispose();
				if (a_placement.m_Interstitial == interstitial) a_placement.m_Interstitial = null;
			};
			a_placement.m_Interstitial = interstitial;
			interstitial.LoadAd();
		}
	}

	/// <summary>
	/// Shows the placement's loaded ad; a rewarded or interstitial ad is shown once.
	/// </summary>
	private static void ShowLoaded(CAdPlacement a_placement)
	{
		if (a_placement.m_Banner != null && a_placement.m_Banner.IsValid()) {
			a_placement.m_Banner.Show(0);
			return;
		}
		a_placement.m_bWanted = false;
		if (a_placement.m_Rewarded != null && a_placement.m_Rewarded.IsValid()) a_placement.m_Rewarded.Show();
		else if (a_placement.m_Interstitial != null && a_placement.m_Interstitial.IsValid()) a_placement.m_Interstitial.Show();
	}

	private void PreloadAd(string a_spot)
	{
		if (!IsSpotEnabled(a_spot)) return;
		CAdPlacement placement = Placement(a_spot);
		if (!IsLoaded(placement)) LoadAd(placement);
	}

	private static bool IsLoaded(CAdPlacement a_placement)
	{
		return (a_placement.m_Banner != null && a_placement.m_Banner.IsValid())
			|| (a_placement.m_Interstitial != null && a_placement.m_Interstitial.IsValid())
			|| (a_placement.m_Rewarded != null && a_placement.m_Rewarded.IsValid());
	}

	/// <summary>
	/// Shows the spot's ad: at once when one is loaded, else as soon as it loads.
	/// </summary>
	public void displayAd(string a_spot)
	{
		WriteStorageTime();
		if (!IsSpotEnabled(a_spot)) return;
		CAdPlacement placement = Placement(a_spot);
		placement.m_bWanted = true;
		if (IsLoaded(placement)) ShowLoaded(placement);
		else LoadAd(placement);
	}

	/// <summary>
	/// Takes a banner or native spot off the screen and stops a pending show.
	/// </summary>
	public void hideAd(string a_spot)
	{
		CAdPlacement placement;
		if (string.IsNullOrEmpty(a_spot) || !m_dictOfAdPlacement.TryGetValue(a_spot, out placement)) return;
		placement.m_bWanted = false;
		if (placement.m_Banner != null) {
			placement.m_Banner.Dispose();
			placement.m_Banner = null;
			placement.m_bLoading = false;
		}
	}

	/// <summary>
	/// True when a rewarded ad of the spot is loaded; otherwise starts loading one.
	/// </summary>
	public bool checkForRewardedAd(string a_spot)
	{
		if (!IsSpotEnabled(a_spot)) return false;
		CAdPlacement placement = Placement(a_spot);
		if (placement.m_Rewarded != null && placement.m_Rewarded.IsValid()) return true;
		LoadAd(placement);
		return false;
	}

	/// <summary>
	/// Menu placements: the menu interstitial and the rewarded video.
	/// </summary>
	public void initializeAdPlacementPart1()
	{
		WriteStorageTime();
		PreloadAd("ludo_mainmenu_interstitial");
		PreloadAd("ludo_double_reward");
	}

	/// <summary>
	/// Game placements: the end-of-game and back-to-menu interstitials and the daily bonus video.
	/// </summary>
	public void initializeAdPlacementPart2()
	{
		PreloadAd("ludo_gameend_interstitial");
		PreloadAd("ludo_backtomainmenu_interstitial");
		PreloadAd("ludo_double_reward_daily_bonus");
	}

	/// <summary>
	/// Main menu "watch an ad, earn coins": the reward of the ad spot data, then the rewarded video.
	/// </summary>
	public void onWatchAdEarnCoinsClicked()
	{
		WriteStorageTime();
		int type = (int)eReward.Coins;
		if (AdspotData != null && AdspotData.WatchAdRewardType == 2) type = (int)eReward.Gems;
		ObscuredPrefs.SetInt("RewardType", type);
		ObscuredPrefs.SetInt("RewardAmount", AdspotData != null ? AdspotData.WatchAdRewardAmount : 0);
		ObscuredPrefs.SetString("LastWatchAdTime", ServerNow.ToString());
		displayAd("ludo_double_reward");
	}

	/// <summary>
	/// A rewarded video has been watched to the end: grants "RewardAmount" of "RewardType" (1 coins,
	/// 2 rerolls, 3 gems), saves and uploads.
	/// </summary>
	private void GiveAdReward()
	{
		int type = ObscuredPrefs.GetInt("RewardType", 0);
		int amount = ObscuredPrefs.GetInt("RewardAmount", 0);
		ObscuredPrefs.DeleteKey("RewardType");
		ObscuredPrefs.DeleteKey("RewardAmount");
		if (amount <= 0 || m_userProfile == null) return;

		switch ((eReward)type) {
			case eReward.Coins:
				m_userProfile.setUserCurrency(amount);
				break;
			case eReward.ReRolls:
				m_userProfile.setUserRerolls(amount);
				break;
			case eReward.Gems:
				m_userProfile.setUserGems(amount);
				break;
			default:
				return;
		}
		SerializedSave.Save<CPlayerProfile>("PlayerProfile", m_userProfile);
		UploadUserProfile();
	}
	#endregion

	#region Purchases
	/// <summary>
	/// Starts the store with the coin and reroll products once both catalogues have arrived.
	/// </summary>
	private void InitializePurchasing()
	{
		if (!m_bCoinStoreLoaded || !m_bReRollStoreLoaded || m_StoreController != null) return;
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		int count = 0;
		foreach (CBoardItemAsPlatform item in m_lstOfStoreItem.Concat(m_lstOfReRollItem)) {
			if (!string.IsNullOrEmpty(item.ItemIdentifier)) { builder.AddProduct(item.ItemIdentifier, ProductType.Consumable); count++; }
		}
		if (count == 0) return;
		UnityPurchasing.Initialize(this, builder);
	}

	/// <summary>
	/// The store is ready: the products whose price it knows are listed in PlayerPrefs "Products" and
	/// "ProductIds{n}" for CMoreCoinsMenuPage.changeBuyPrice.
	/// </summary>
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		m_StoreController = controller;
		int n = 0;
		foreach (Product product in controller.products.all) {
			if (product.availableToPurchase && !string.IsNullOrEmpty(product.metadata.localizedPriceString)) {
				PlayerPrefs.SetString("ProductIds" + n, product.definition.id);
				n++;
			}
		}
		PlayerPrefs.SetInt("Products", n);
		PlayerPrefs.Save();
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("Store not available: " + error);
		PlayerPrefs.SetInt("Products", 0);
	}

	public void BuyProductID(string a_productId)
	{
		if (m_StoreController == null) {
			Debug.Log("BuyProductID " + a_productId + ": the store is not initialized");
			return;
		}
		Product product = m_StoreController.products.WithID(a_productId);
		if (product == null || !product.availableToPurchase) {
			Debug.Log("BuyProductID " + a_productId + ": not available");
			return;
		}
		m_StoreController.InitiatePurchase(product);
	}

	/// <summary>
	/// The store's localized price text of a product; empty while unknown.
	/// </summary>
	public string getProductPrice(string a_productId)
	{
		Product product = m_StoreController != null ? m_StoreController.products.WithID(a_productId) : null;
		return product != null && product.metadata.localizedPriceString != null ? product.metadata.localizedPriceString : string.Empty;
	}

	public string getProductCurrencyCode(string a_productId)
	{
		Product product = m_StoreController != null ? m_StoreController.products.WithID(a_productId) : null;
		return product != null && product.metadata.isoCurrencyCode != null ? product.metadata.isoCurrencyCode : string.Empty;
	}

	/// <summary>
	/// A paid purchase: the pack's ItemValue of coins (coin store) or rerolls (reroll store).
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		string id = e.purchasedProduct.definition.id;
		int amount;
		if (TryGetPackValue(m_lstOfStoreItem, id, out amount)) {
			m_userProfile.setUserCurrency(amount);
		}
		else if (TryGetPackValue(m_lstOfReRollItem, id, out amount)) {
			m_userProfile.setUserRerolls(amount);
		}
		else {
			Debug.Log("Purchase of unknown product " + id);
			return PurchaseProcessingResult.Complete;
		}
		m_userProfile.numberOfPurchases++;
		SerializedSave.Save<CPlayerProfile>("PlayerProfile", m_userProfile);
		UploadUserProfile();
		return PurchaseProcessingResult.Complete;
	}

	/// <summary>
	/// The ItemValue of the catalogue's pack with that product id, when there is one and it is a number.
	/// </summary>
	private static bool TryGetPackValue(List<CBoardItemAsPlatform> a_items, string a_productId, out int a_amount)
	{
		CBoardItemAsPlatform item = a_items.Find(x => x.ItemIdentifier == a_productId);
		a_amount = 0;
		return item != null && int.TryParse(item.ItemValue, out a_amount);
	}

	public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
	{
		Debug.Log("Purchase of " + (i != null ? i.definition.id : "?") + " failed: " + p);
	}
	#endregion

	#region Facebook
	/// <summary>
	/// Facebook login: on success FB_ID / FB_NAME, the picture, the one-time login bonus and the
	/// FB_LOGIN_SUCCESSFUL_PAGE; then a stored profile of that facebook user is looked for.
	/// </summary>
	public void loginFB()
	{
		Prime31.Facebook.instance.login((bool success) => {
			if (!success || string.IsNullOrEmpty(Prime31.Facebook.instance.userId)) {
				Debug.Log("Facebook login cancelled");
				return;
			}
			string id = Prime31.Facebook.instance.userId;
			string name = Prime31.Facebook.instance.userName ?? string.Empty;
			ObscuredPrefs.SetString("FB_ID", id);
			ObscuredPrefs.SetString("FB_NAME", name);
			m_userProfile.FBId = id;
			if (name.Length > 0) m_userProfile.m_strPlayerName = name;

			if (m_userProfile.m_firstTimeBonusReceived == 0) {
				m_userProfile.m_firstTimeBonusReceived = 1;
				m_userProfile.setUserCurrency(m_FBLoginBonus);
				ShowPage(RI_UIPage.EUIPageId.FB_LOGIN_SUCCESSFUL_PAGE);
			}
			m_profileStatus = profileStatus.Pending;
			SerializedSave.Save<CPlayerProfile>("PlayerProfile", m_userProfile);

			Prime31.Facebook.instance.fetchProfileImageForUserId(id, (Texture2D img) => {
				if (img == null) return;
				profile_pic = img;
				m_FBSprite = Sprite.Create(img, new Rect(0, 0, img.width, img.height), new Vector2(img.width / 2, img.height / 2));
			});

			if (Manager != null && m_bProfileChecked) Manager.GetProfileByFBId(id);
			else UploadUserProfile();
		});
	}

	public void logoutFB()
	{
		Prime31.Facebook.instance.logout();
		ObscuredPrefs.DeleteKey("FB_ID");
		ObscuredPrefs.DeleteKey("FB_NAME");
		m_userProfile.FBId = string.Empty;
		m_FBSprite = null;
		profile_pic = null;
		m_profileStatus = profileStatus.Pending;
		SerializedSave.Save<CPlayerProfile>("PlayerProfile", m_userProfile);
		UploadUserProfile();
		if (RI_UIManager.Instance != null) {
			RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.FB_LOGOUT_PAGE);
			ELNONEX.CMainMenuPage menu = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.MAIN_MENU_PAGE) as ELNONEX.CMainMenuPage;
			if (menu != null && menu.Active) menu.RefreshProfileValue();
		}
	}
	#endregion

	#region Share and analytics
	public void shareLink(string a_title, string a_text)
	{
		NativeShare.Share(a_title, a_text);
	}

	/// <summary>
	/// Sends a named event to Swrve; the payload's values are sent as text.
	/// </summary>
	public void LogSwrveAction(string a_event, Dictionary<string, object> a_payload = null)
	{
		Dictionary<string, string> payload = null;
		if (a_payload != null) {
			payload = new Dictionary<string, string>();
			foreach (KeyValuePair<string, object> pair in a_payload) {
				payload[pair.Key] = pair.Value != null ? pair.Value.ToString() : string.Empty;
			}
		}
		SwrveComponent.Instance.SDK.NamedEvent(a_event, payload);
	}
	#endregion

	private App42Manager Manager {
		get {
			if (App42Manager.Instance != null) return App42Manager.Instance;
			return CGameFSM.Instance != null ? CGameFSM.Instance.m_App42Manager : null;
		}
	}

	private CWeekTourMenuPage WeekTourPage {
		get {
			if (RI_UIManager.Instance == null) return null;
			return RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.WEEKLYTOURMENU_PAGE) as CWeekTourMenuPage;
		}
	}

	private static void ShowPage(RI_UIPage.EUIPageId a_pageId)
	{
		if (RI_UIManager.Instance != null) RI_UIManager.Instance.ShowPage(a_pageId);
	}

	void Awake()
	{
		m_RedeemableCash = ObscuredPrefs.GetInt("RedeemableCash", 0);
	}
}
