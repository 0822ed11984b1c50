/*
 * Fills the player profile screen from CGameFSM.Instance.DataManager.m_userProfile and the
 * ObscuredPrefs keys FB_ID, FB_NAME and GPG_ID, keeps part of it current, and handles its buttons.
 * Init fills everything once: fonts by language, the XP bar, name, level, coins, per-mode win and
 * loss counts, and the profile picture. OnGameUpdate re-reads only coins, rerolls, the login
 * label, picture, name and GPG button. RefreshProfileValue redoes most of Init's labels but not
 * the XP bar or the total lines. The ChangePage flag is shared by Init, EntryAnimationOver and the
 * two navigation handlers, so only one page change can start per entry.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class CPlayerProfileMenuPage : RI_UIPage
{
    public Text m_PlayerName;
    public Text m_PlayerCoin;
    public Image m_ProfilePic;
    public Text m_ProfilePicLevel;
    public Text m_PlayerExperiance;
    public Text m_PlayerState;

    public Text m_LevelText;
    public Text m_SignatureText;
    public Text m_CoinText;
    public Text m_PlayerIDText;
    public Text m_GamesWonText;
    public Text m_VSComputerWonText, m_VSComputerLoseText;
    public Text m_VSFriendWonText, m_VSFriendLoseText;
    public Text m_SpeedLudoWonText;
    public Text m_VSMultiplayerWonText, m_VSMultiplayerloseText;
    public Text m_WinStreakText;
    public Text m_RerollText;

    public Text m_TotalWinText;
    public Text m_TotalLoseText;
    public Text m_playerName;

    public Text m_VSComputerWon_SL_Text, m_VSComputerLose_SL_Text;
    public Text m_VSFriendWon_SL_Text, m_VSFriendLose_SL_Text;
    public Text m_VSMultiplayerWon_SL_Text, m_VSMultiplayerlose_SL_Text;
    public Text m_TournamentWin_Text;
    public Text m_TournamentPlays_Text;

    /// <summary>
    /// Its fillAmount shows progress through the current level; only Init sets it.
    /// </summary>
    public Image m_xpPercent;

    public GameObject m_EditProfileButton;
    public GameObject m_FBButton;
    public GameObject m_GPGButton;
    public Text m_PlayerXP;
    /// <summary>
    /// Navigation lock. Init sets it and EntryAnimationOver clears it; OnEditProf and OnBackClick
    /// act only while it is false and set it again, so a second tap during the exit animation is
    /// ignored.
    /// </summary>
    public bool ChangePage = false;

    public Text PlayerMoney;
    public Text FBLogInOutText;


    public override void PlayEntryAnimation()
    {
        base.PlayEntryAnimation();

    }

    protected override void EntryAnimationOver()
    {
        base.EntryAnimationOver();
        // The navigation buttons work only from this point; until the entry animation ends they
        // see true and do nothing.
        ChangePage = false;
    }

    public override void PlayExitAnimation()
    {
        base.PlayExitAnimation();

    }

    
    /// <summary>
    /// Builds the whole screen from the stored profile. Fonts are set before base.Init, and
    /// ChangePage is raised after it, which keeps the buttons locked until EntryAnimationOver.
    /// </summary>
    public override void Init()
    {
       
        

        // Only the login/logout label and the two total lines get a language font here; the player
        // name's font is chosen further down by its own rule.
        if (CGameSoundManager.s_SoundManager.m_Englishlang)
        {
            FBLogInOutText.font = CGameFSM.Instance.MediumEnglish;
            m_TotalWinText.font = CGameFSM.Instance.MediumEnglish;
            m_TotalLoseText.font = CGameFSM.Instance.MediumEnglish;

        }
        else
        {
            
            FBLogInOutText.font = CGameFSM.Instance.Hindi;
            m_TotalWinText.font = CGameFSM.Instance.Hindi;
            m_TotalLoseText.font = CGameFSM.Instance.Hindi;


        }

        base.Init();
        // The Photon connection is requested each time this page is initialised.
        CGameFSM.Instance.photonNetworkManager.ConnectToPhoton();
        ChangePage = true;

        // A stored FB_ID counts as logged in, so the label offers logout; without it the label
        // offers login. OnGameUpdate repeats this check on every call.
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey("FB_ID"))
        {

            FBLogInOutText.text = ScriptLocalization.LogoutText;
        }
        else
        {
            FBLogInOutText.text = ScriptLocalization.LoginText;
        }

        // The GPG button is shown only while no GPG_ID is stored; a missing button reference is
        // skipped in both branches.
        if(CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey("GPG_ID"))
	{
			if (m_GPGButton != null)
			{
				m_GPGButton.SetActive(false);
			}
		}
		else	if (m_GPGButton != null)
		{
			m_GPGButton.SetActive(true);
		}

        // The bar is drawn only when ListOfLevel has an entry at index m_Level, which keeps both
        // lookups below in range; at or past the last level, the bar and XP text keep whatever
        // they already showed.
        if (CGameFSM.Instance.DataManager.LevelProgesion.ListOfLevel.Count > CGameFSM.Instance.DataManager.m_userProfile.m_Level)
        {

            float PrevXP = 0;
            float CurrentXP = 0;
            // At level 0 or below, the span runs from 0 XP to the first entry's XP; otherwise it
            // runs from the previous level's XP to this level's XP.
            if (CGameFSM.Instance.DataManager.m_userProfile.m_Level <= 0)
            {
                PrevXP = 0;
                CurrentXP = CGameFSM.Instance.DataManager.LevelProgesion.ListOfLevel[0].XP;



            }
            else
            {
                CurrentXP = CGameFSM.Instance.DataManager.LevelProgesion.ListOfLevel[CGameFSM.Instance.DataManager.m_userProfile.m_Level].XP;
                PrevXP = CGameFSM.Instance.DataManager.LevelProgesion.ListOfLevel[CGameFSM.Instance.DataManager.m_userProfile.m_Level-1].XP;
                
            }

            // Worked example: m_Level 2, ListOfLevel[1].XP 150, ListOfLevel[2].XP 300 and m_XP 225
            // give 75 XP into the level, a ratio of 75 / 150 = 0.5, and the text 225/300.
            float CurrXPInLevel = CGameFSM.Instance.DataManager.m_userProfile.m_XP - PrevXP;

            float totalXpDifference = CurrXPInLevel / (CurrentXP - PrevXP);
            
            Debug.Log(CurrXPInLevel + " - " + totalXpDifference + " " + CurrentXP + " " + PrevXP);

            // Unity clamps Image.fillAmount to 0..1, so XP outside the span shows as an empty or
            // full bar.
            m_xpPercent.fillAmount = totalXpDifference;
            Debug.Log("m_xpPercent:" + m_xpPercent.fillAmount + "::" +totalXpDifference);
            m_PlayerXP.text = CGameFSM.Instance.DataManager.m_userProfile.m_XP + "/" + CurrentXP;
        }

        // Name rule: a stored FB_NAME wins and is drawn in SemiBoldEnglish. Otherwise the profile
        // name is used with the language font, switched to SemiBoldEnglish when FBId is longer
        // than 3 characters. RefreshProfileValue repeats this rule.
        if(CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey("FB_NAME"))
        {
            m_PlayerName.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("FB_NAME");
            m_PlayerName.font = CGameFSM.Instance.SemiBoldEnglish;
        }
        else
        {
            if (CGameSoundManager.s_SoundManager.m_Englishlang)
            {
                m_PlayerName.font = CGameFSM.Instance.SemiBoldEnglish;

            }
            else
            {
                m_PlayerName.font = CGameFSM.Instance.Hindi;
            }

            if (CGameFSM.Instance.DataManager.m_userProfile.FBId.Length > 3)
            {
                m_PlayerName.font = CGameFSM.Instance.SemiBoldEnglish;
            }
            m_PlayerName.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName);
        }
        m_PlayerCoin.text = CGameFSM.Instance.DataManager.m_userProfile.m_Coins.ToString();
        // m_Level is shown plus one, so stored level 0 displays as 1; m_LevelText and the
        // OnBackClick analytics event use the same offset.
        m_ProfilePicLevel.text = (CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1).ToString();
        // The summary line adds the CL and SL variants of computer matches and of computer wins.
        m_PlayerState.text = "V S Computer Matches : " + (CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL + CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL) .ToString() +" WINS : " + (CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL_Win + CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL_Win).ToString();
        // m_playerName is a second name label. It is set from the profile first and replaced by
        // FB_NAME when that key exists; its font changes only in the FB_NAME case.
        m_playerName.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName);

        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey("FB_NAME"))
        {
            m_playerName.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("FB_NAME");
            m_playerName.font = CGameFSM.Instance.SemiBoldEnglish;


        }
        m_LevelText.text = (CGameFSM.Instance.DataManager.m_userProfile.m_Level+1).ToString();
        m_SignatureText.text = CGameFSM.Instance.DataManager.m_userProfile.m_XP.ToString();
        m_PlayerExperiance.text = CGameFSM.Instance.DataManager.m_userProfile.m_XP.ToString();
        m_CoinText.text = CGameFSM.Instance.DataManager.m_userProfile.m_Coins.ToString();
        m_PlayerIDText.text = CGameFSM.Instance.DataManager.m_userProfile.uid;
        // The totals add the CL and SL counts of the computer, friend and multiplayer modes;
        // tournament counts are not part of them.
        int TotalMatches = CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL + CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL +
                           CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL + CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL + CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL +
                           CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_SL;

        int TotalWins = CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL_Win + CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL_Win +
                        CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL_Win + CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL_Win + CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL_Win +
                        CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_SL_Win;;
        m_TotalWinText.text = I2.Loc.ScriptLocalization.TotalWinsText + I2.Loc.ScriptLocalization.colonText + " " + TotalWins.ToString();
        // Losses are derived rather than stored: for example, 20 total matches and 12 total wins
        // show 8 losses.
        m_TotalLoseText.text = I2.Loc.ScriptLocalization.TotalLosesText + I2.Loc.ScriptLocalization.colonText + " " + (TotalMatches - TotalWins).ToString();


        m_GamesWonText.text = TotalWins.ToString();
        // Per-mode losses follow the same rule, matches minus wins for that mode and variant; for
        // example, 10 CL computer matches with 4 wins show 6 losses.
        m_VSComputerWonText.text = CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL_Win.ToString();
        m_VSComputerLoseText.text = (CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL - CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL_Win).ToString();
        m_VSFriendWonText.text = CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL_Win.ToString();
        m_VSFriendLoseText.text = (CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL - CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL_Win).ToString();
        m_VSMultiplayerWonText.text = CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL_Win.ToString();
        m_VSMultiplayerloseText.text = (CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL - CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL_Win).ToString();


        m_VSComputerWon_SL_Text.text = CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL_Win.ToString();
        m_VSComputerLose_SL_Text.text = (CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL -CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL_Win).ToString();
        m_VSFriendWon_SL_Text.text = CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL_Win.ToString();
        m_VSFriendLose_SL_Text.text = (CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL- CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL_Win).ToString();
        m_VSMultiplayerWon_SL_Text.text = CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_SL_Win.ToString();
        m_VSMultiplayerlose_SL_Text.text = (CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_SL - CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_SL_Win).ToString();

        m_VSMultiplayerWonText.text = CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL_Win.ToString();
        m_TournamentWin_Text.text = CGameFSM.Instance.DataManager.m_userProfile.m_currentTournamentMatches_Win.ToString();
        m_TournamentPlays_Text.text = CGameFSM.Instance.DataManager.m_userProfile.m_currentTournamentMatches.ToString();
        m_WinStreakText.text = "0";
        m_RerollText.text = CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll.ToString();
        // With a stored FB_ID the picture is DataManager.m_FBSprite; otherwise GetProfilePicForID
        // turns the chosen m_ProfilePictureID into a sprite.
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey("FB_ID"))
        {
            m_ProfilePic.sprite = CGameFSM.Instance.DataManager.m_FBSprite;
        }
        else
        {
            int id = CGameFSM.Instance.DataManager.m_userProfile.m_ProfilePictureID;
            m_ProfilePic.sprite = CGameFSM.Instance.GetProfilePicForID(id);
        }
}

	/// <summary>
	/// Each call re-applies the values that can change while the screen is open: coins, rerolls,
	/// login state, picture, name and GPG button. The level, XP and match statistics are left as
	/// Init set them.
	/// </summary>
	protected override void OnGameUpdate(float a_fDeltaTime)
	{
		base.OnGameUpdate(a_fDeltaTime);

        // Coins and rerolls are written only when both labels are assigned.
        if (m_PlayerCoin != null && m_RerollText != null)
        {
            m_PlayerCoin.text = CGameFSM.Instance.DataManager.m_userProfile.m_Coins.ToString();
            m_RerollText.text = CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll.ToString();
            
            
        }


        // With FB_ID stored, the picture and logout label follow it and the name font is forced to
        // SemiBoldEnglish, with FB_NAME preferred over the profile name. Without it, the avatar,
        // login label and Init's language-font rule are used.
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey("FB_ID"))
        {
            FBLogInOutText.text = ScriptLocalization.LogoutText;
            m_ProfilePic.sprite = CGameFSM.Instance.DataManager.m_FBSprite;

            if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey("FB_NAME"))
            {
                m_PlayerName.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("FB_NAME");
            }
            else
            {
                m_PlayerName.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName);
            }
            m_PlayerName.font = CGameFSM.Instance.SemiBoldEnglish;

        }
        else
        {
            FBLogInOutText.text = ScriptLocalization.LoginText;
            int id = CGameFSM.Instance.DataManager.m_userProfile.m_ProfilePictureID;
            m_ProfilePic.sprite = CGameFSM.Instance.GetProfilePicForID(id);

            if (CGameSoundManager.s_SoundManager.m_Englishlang)
            {
                m_PlayerName.font = CGameFSM.Instance.SemiBoldEnglish;

            }
            else
            {
                m_PlayerName.font = CGameFSM.Instance.Hindi;
            }

            if (CGameFSM.Instance.DataManager.m_userProfile.FBId.Length > 3)
            {
                m_PlayerName.font = CGameFSM.Instance.SemiBoldEnglish;
            }
            m_PlayerName.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName);
        }

        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey("GPG_ID"))
		{
			if (m_GPGButton != null)
			{
				m_GPGButton.SetActive(false);
			}
		}
		else if (m_GPGButton != null)
		{
			m_GPGButton.SetActive(true);
		}

    }

	

	/// <summary>
	/// Plays the exit animation and switches to the edit profile menu after m_DelayExitTime through
	/// LeanTween. Setting ChangePage first turns any further tap into a no-op.
	/// </summary>
	public void OnEditProf()
	{
        if (ChangePage == false)
        {
            ChangePage = true;
            PlayExitAnimation();
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1, 1);
            LeanTween.delayedCall(m_DelayExitTime, () =>
            {
				CGameFSM.Instance.ChangeToEditProfileMenu();
            });
        }
	}

    /// <summary>
    /// Uses the same guarded exit as OnEditProf. The delayed callback first logs
    /// action.back_to_main_menu through LogSwrveAction with the displayed level (m_Level + 1), the
    /// coin count as context and tier1 Profile, then changes to the main menu.
    /// </summary>
    public void OnBackClick()
    {
        if (ChangePage == false)
        {
            ChangePage = true;
            PlayExitAnimation();
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1, 1);
            LeanTween.delayedCall(m_DelayExitTime, () =>
            {
                System.Collections.Generic.Dictionary<string, object> action1EventParams = new System.Collections.Generic.Dictionary<string, object>();
                action1EventParams.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
                action1EventParams.Add("context", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
                action1EventParams.Add("tier1", "Profile");
                CGameFSM.Instance.DataManager.LogSwrveAction("action.back_to_main_menu", action1EventParams);
                CGameFSM.Instance.ChangeToMainMenu();
            });
        }

    }

    /// <summary>
    /// Re-reads the profile into the name, coin, level, XP, ID and per-mode labels. It leaves the
    /// XP bar, total win/lose lines, tournament labels and login label as they were.
    /// </summary>
    public void RefreshProfileValue() 
    {
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey("FB_NAME"))
        {
            m_PlayerName.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("FB_NAME");
            m_PlayerName.font = CGameFSM.Instance.SemiBoldEnglish;
        }
        else
        {
            if (CGameSoundManager.s_SoundManager.m_Englishlang)
            {
                m_PlayerName.font = CGameFSM.Instance.SemiBoldEnglish;

            }
            else
            {
                m_PlayerName.font = CGameFSM.Instance.Hindi;
            }

            if (CGameFSM.Instance.DataManager.m_userProfile.FBId.Length > 3)
            {
                m_PlayerName.font = CGameFSM.Instance.SemiBoldEnglish;
            }
            m_PlayerName.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName);
        }
        m_PlayerCoin.text = CGameFSM.Instance.DataManager.m_userProfile.m_Coins.ToString();
        m_PlayerState.text = "V S Computer Matches : " + (CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL + CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL).ToString() +" WINS : " + (CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL_Win + CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL_Win).ToString();    
        m_ProfilePicLevel.text = (CGameFSM.Instance.DataManager.m_userProfile.m_Level+1).ToString();
        m_LevelText.text = (CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1).ToString();
        m_SignatureText.text = CGameFSM.Instance.DataManager.m_userProfile.m_XP.ToString();
        m_CoinText.text = CGameFSM.Instance.DataManager.m_userProfile.m_Coins.ToString();
        m_PlayerIDText.text = CGameFSM.Instance.DataManager.m_userProfile.uid;
        int TotalMatches = CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL + CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL +
                           CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL + CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL + CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL +
                           CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_SL;
        int TotalWins = CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL_Win + CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL_Win +
                        CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL_Win + CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL_Win + CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL_Win +
                        CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_SL_Win;;
        
        m_GamesWonText.text = TotalWins.ToString();
        m_VSComputerWonText.text = CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL_Win.ToString();
        m_VSComputerLoseText.text = (CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL - CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_CL_Win).ToString();
        m_VSFriendWonText.text = CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL_Win.ToString();
        m_VSFriendLoseText.text = (CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL - CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_CL_Win).ToString();
        m_VSMultiplayerWonText.text = CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL_Win.ToString();
        m_VSMultiplayerloseText.text = (CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL - CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_CL_Win).ToString();


        m_VSComputerWon_SL_Text.text = CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL_Win.ToString();
        m_VSComputerLose_SL_Text.text = (CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL - CGameFSM.Instance.DataManager.m_userProfile.m_ComputerMatchs_SL_Win).ToString();
        m_VSFriendWon_SL_Text.text = CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL_Win.ToString();
        m_VSFriendLose_SL_Text.text = (CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL - CGameFSM.Instance.DataManager.m_userProfile.m_PlayWithFriendsMatchs_SL_Win).ToString();
        m_VSMultiplayerWon_SL_Text.text = CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_SL_Win.ToString();
        m_VSMultiplayerlose_SL_Text.text = (CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_SL - CGameFSM.Instance.DataManager.m_userProfile.m_MultiPlayerMatchs_SL_Win).ToString();

        m_WinStreakText.text = "0";
        m_RerollText.text = "0";
        if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey("FB_ID"))
        {
            m_ProfilePic.sprite = CGameFSM.Instance.DataManager.m_FBSprite;
        }
        else
        {
            int id = CGameFSM.Instance.DataManager.m_userProfile.m_ProfilePictureID;
            m_ProfilePic.sprite = CGameFSM.Instance.GetProfilePicForID(id);

        }

    }

	/// <summary>
	/// When the FSM is in the PROFILE state, it first re-enters the profile page through
	/// ChangeToProfilePage; in every state it then shows the mobile-number popup.
	/// </summary>
	public void OnChangeMobClick()
	{
		if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.PROFILE) 
		{
			CGameFSM.Instance.ChangeToProfilePage ();
		}
		RI_UIManager.Instance.ShowPage (RI_UIPage.EUIPageId.MOBILE_NUMBER_POPUP);
	}

    /// <summary>
    /// The page itself changes nothing here; the work is in DataManager.GetPendingRedemption.
    /// </summary>
    public void OnRedeemClick()
    {
		CGameFSM.Instance.DataManager.GetPendingRedemption ();
    }

    public void OnFBClicked()
    {

        // Hands the tap to the main menu page's ShowFBPage. The explicit cast throws
        // InvalidCastException if the page registered as MAIN_MENU_PAGE is not an
        // ELNONEX.CMainMenuPage.
        ELNONEX.CMainMenuPage page = (ELNONEX.CMainMenuPage)RI_UIManager.Instance.GetPagebyID(EUIPageId.MAIN_MENU_PAGE);
        page.ShowFBPage();
    }
}
