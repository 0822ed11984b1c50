/*
 * Holds a player's serializable profile: identity, currencies, rerolls and win/match counters per
 * game mode. setProfileData copies another profile's values into this instance. The setUser*
 * methods adjust single values, and most of them mark the shared data manager's profile status as
 * Pending. CPlayerData bundles the platform ids with one profile.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

[System.Serializable]
public class CPlayerProfile
{
    public string uid;
    public int m_LoginId;
	public string m_strPlayerName ;
	public int m_XP ;

    /// <summary>
    /// A newly constructed profile starts with 500 coins until setProfileData or setUserCurrency
    /// changes it.
    /// </summary>
    public int m_Coins = 500;
    public int m_Gems;
    public int m_Level;
    /// <summary>
    /// A new profile starts with 5 rerolls.
    /// </summary>
    public int m_noOfReroll = 5;
    public int m_winStreak;
    public int numberOfPurchases;

    public int m_CountryFlagID;
	public int m_ProfilePictureID ;

    public string FBId = string.Empty;
    public string GPGId = string.Empty;
    public string GCId = string.Empty;
    public string LastBonusGivenTime = string.Empty;
    public string LastGemsBonusGivenTime = string.Empty;

	public string MobileNumber = string.Empty;


	public int m_ComputerMatchs_CL;
	public int m_ComputerMatchs_SL;
	public int m_ComputerMatchs_CL_Win;
	public int m_ComputerMatchs_SL_Win;

	public int m_MultiPlayerMatchs_CL;
	public int m_MultiPlayerMatchs_SL;
	public int m_MultiPlayerMatchs_CL_Win;
	public int m_MultiPlayerMatchs_SL_Win;

	public int m_PlayWithFriendsMatchs_CL;
	public int m_PlayWithFriendsMatchs_SL;
	public int m_PlayWithFriendsMatchs_CL_Win;
	public int m_PlayWithFriendsMatchs_SL_Win;

	public int m_Tournament;
	public int m_Tournament_Win;
	public int m_currentTournamentMatches;
	public int m_currentTournamentMatches_Win;
    public int m_firstTimeBonusReceived;

    /// <summary>
    /// Copies the listed fields one by one. Fields not assigned here, such as m_winStreak,
    /// LastGemsBonusGivenTime and m_firstTimeBonusReceived, keep their current values.
    /// </summary>
    public void setProfileData(CPlayerProfile a_profile)
	{
        uid = a_profile.uid;
		m_strPlayerName = a_profile.m_strPlayerName;
		m_XP = a_profile.m_XP;
		m_Level = a_profile.m_Level;
		m_ComputerMatchs_CL = a_profile.m_ComputerMatchs_CL;
		m_ComputerMatchs_SL = a_profile.m_ComputerMatchs_SL;
		m_ComputerMatchs_CL_Win = a_profile.m_ComputerMatchs_CL_Win;
		m_ComputerMatchs_SL_Win = a_profile.m_ComputerMatchs_SL_Win;
		m_MultiPlayerMatchs_CL = a_profile.m_MultiPlayerMatchs_CL;
		m_MultiPlayerMatchs_SL = a_profile.m_MultiPlayerMatchs_SL;
		m_MultiPlayerMatchs_CL_Win = a_profile.m_MultiPlayerMatchs_CL_Win;
		m_MultiPlayerMatchs_SL_Win = a_profile.m_MultiPlayerMatchs_SL_Win;
		m_PlayWithFriendsMatchs_CL = a_profile.m_PlayWithFriendsMatchs_CL;
		m_PlayWithFriendsMatchs_SL = a_profile.m_PlayWithFriendsMatchs_SL;
		m_PlayWithFriendsMatchs_CL_Win = a_profile.m_PlayWithFriendsMatchs_CL_Win;
		m_PlayWithFriendsMatchs_SL_Win = a_profile.m_PlayWithFriendsMatchs_SL_Win;

		m_Tournament = a_profile.m_Tournament;
		m_Tournament_Win = a_profile.m_Tournament_Win;
        m_LoginId = a_profile.m_LoginId;
		m_ProfilePictureID = a_profile.m_ProfilePictureID;
		m_Coins = a_profile.m_Coins;
		m_Gems = a_profile.m_Gems;
		m_CountryFlagID = a_profile.m_CountryFlagID;
        numberOfPurchases = a_profile.numberOfPurchases;

        FBId = a_profile.FBId;
        GPGId = a_profile.GPGId;
        GCId = a_profile.GCId;
        m_noOfReroll = a_profile.m_noOfReroll;
        LastBonusGivenTime = a_profile.LastBonusGivenTime;
		m_currentTournamentMatches = a_profile.m_currentTournamentMatches;
		m_currentTournamentMatches_Win = a_profile.m_currentTournamentMatches_Win;

        MobileNumber = a_profile.MobileNumber;

        // Only a non-empty Facebook id is written to ObscuredPrefs; an empty id leaves any stored
        // "FB_ID" value as it was.
        if (!FBId.Equals (string.Empty)) 
		{
			ObscuredPrefs.SetString("FB_ID",FBId);
		}
	}

	/// <summary>
	/// Adds a delta rather than setting a total, so a negative argument spends coins: 500 + (-120)
	/// leaves 380.
	/// </summary>
	public void setUserCurrency(int a_coins)
	{		
		m_Coins += a_coins;
		CGameFSM.Instance.DataManager.m_profileStatus = CShephertzDataManager.profileStatus.Pending;
	}

	public void setUserGems(int a_gems)
	{		
		m_Gems += a_gems;
		CGameFSM.Instance.DataManager.m_profileStatus = CShephertzDataManager.profileStatus.Pending;
	}

	/// <summary>
	/// Unlike coins and gems, XP is replaced with the given value, not added.
	/// </summary>
	public void setUserXP(int a_xp)
	{		
		m_XP = a_xp;
		CGameFSM.Instance.DataManager.m_profileStatus = CShephertzDataManager.profileStatus.Pending;
	}
	/// <summary>
	/// Replaces the level and, unlike the other setters, does not mark the profile status Pending.
	/// </summary>
	public void setUserLevel(int a_level)
	{		
		m_Level = a_level;		
	}

	public void setUserRerolls(int a_reroll)
	{		
		m_noOfReroll += a_reroll;
		CGameFSM.Instance.DataManager.m_profileStatus = CShephertzDataManager.profileStatus.Pending;
	}


    /// <summary>
    /// Returns the localized "you" text when the last five characters of the name match the last
    /// five characters of uid. For example, uid "xyz98765" gives "98765", so "Guest98765" becomes
    /// the localized text. If uid has five or fewer characters, playerID stays empty and never
    /// matches.
    /// </summary>
    public string GetPlayerName(string a_playerName)
    {
        string playerID = string.Empty;
        if (uid.Length > 5)
            playerID = uid.Substring(uid.Length - 5);


        // Names of five or fewer characters are returned unchanged.
        if (a_playerName.Length > 5)
        {
            if (playerID.Equals(a_playerName.Substring(a_playerName.Length - 5)))
            {
                return I2.Loc.ScriptLocalization.YouText;
            }
            return a_playerName;
        }
        return a_playerName;
       
    }

}

/// <summary>
/// Serializable container that pairs the platform ids with a profile.
/// </summary>
[System.Serializable]
public class CPlayerData 
{
	public string FBId = string.Empty;
	public string GPId = string.Empty;
	public string GCId = string.Empty;
	public CPlayerProfile PlayerProfile;
}
