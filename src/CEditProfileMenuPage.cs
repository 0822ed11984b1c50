/*
 * Lets the player view and change their profile picture. Init shows the saved picture and a name,
 * taken from the FB_NAME pref when one is stored, and clones one avatar button for each sprite in
 * CGameFSM's avatar list, marking the saved one. changeProfilePic changes only this page's chosen
 * ID and markers; OnSaveProfile copies that ID into the profile and saves it. ChangePage blocks
 * navigation until the entry animation ends and again after the first navigation click.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CEditProfileMenuPage : RI_UIPage
{

    public GameObject m_Avatar;
    public Image m_ProfilePic;
    public List<Sprite> ListOfPictures;

    public GameObject m_AvatarParaent;
    public List<GameObject> m_AllAvatars;
    public Text m_playerName;
    
    /// <summary>
    /// Picture ID chosen on this page; it reaches the profile only through OnSaveProfile, and Init
    /// rereads the saved ID, so unsaved picks do not survive reopening.
    /// </summary>
    private int profilePicId;
    private Sprite m_fbsprite;
    private int noOfAvatarInRow=4;
    /// <summary>
    /// Navigation lock: set in Init, cleared when the entry animation finishes, and set again by
    /// the first next, back or save click, so each showing allows one navigation.
    /// </summary>
    public bool ChangePage = false;

    /// <summary>
    /// Called as the first run of the page
    /// </summary>
    #region ML
    public override void Init()
    {
        base.Init();
        ChangePage = true;
        m_AllAvatars = new List<GameObject>();
        // Without a preview image, the picture and name are skipped but the avatar grid is still
        // built.
        if (m_ProfilePic != null)
        {
            //Fetch the Profile picture ID here
            profilePicId = CGameFSM.Instance.DataManager.m_userProfile.m_ProfilePictureID;
            m_ProfilePic.sprite = CGameFSM.Instance.GetProfilePicForID(profilePicId);

            // A stored FB_NAME takes the place of the profile name and is shown in the English
            // font.
            if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey("FB_NAME"))
            {
                m_playerName.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("FB_NAME");
                m_playerName.font = CGameFSM.Instance.SemiBoldEnglish;
            }
            else
            {
                if (CGameSoundManager.s_SoundManager.m_Englishlang)
                {

                    m_playerName.font = CGameFSM.Instance.SemiBoldEnglish;
                }
                else
                {
                    m_playerName.font = CGameFSM.Instance.Hindi;

                }
                // Checked after the language choice, so an FBId longer than three characters
                // overrides it with the English font.
                if (CGameFSM.Instance.DataManager.m_userProfile.FBId.Length > 3)
                {
                    m_playerName.font = CGameFSM.Instance.SemiBoldEnglish;
                }
                m_playerName.text = CGameFSM.Instance.DataManager.m_userProfile.GetPlayerName(CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName);
            }
        }

        // Each button's list index becomes its m_AvatarID, the same ID changeProfilePic compares
        // against and passes to GetProfilePicForID.
        for (int i = 0; i < CGameFSM.Instance.m_lstOfAvatar.Count; i++) {
            GameObject profilePic = GameObject.Instantiate(m_Avatar);
            profilePic.transform.SetParent (m_AvatarParaent.transform);
			// SetParent keeps the world transform by default, so the local scale and z are reset
			// to sit flat in the grid.
			profilePic.transform.localScale = Vector3.one;


            Vector3 pos = profilePic.transform.localPosition;
            profilePic.transform.localPosition = new Vector3(pos.x, pos.y, 0);
            if (CGameFSM.Instance.m_lstOfAvatar.Count > i)
            {
                profilePic.GetComponent<Button>().interactable = true;

                CProfDislaypic avatarPic = profilePic.GetComponent<CProfDislaypic>();
                avatarPic.page = this;
                avatarPic.m_AvatarID = i;
                avatarPic.m_chooseProfilePic.gameObject.SetActive(true);

                avatarPic.m_chooseProfilePic.sprite = CGameFSM.Instance.m_lstOfAvatar[i];

                // Only the saved picture's button starts with its selected marker on.
                if (profilePicId == i)
                {
                    avatarPic.m_Selected.gameObject.SetActive(true);
                }

                // Only buttons added here are updated by changeProfilePic and destroyed in DeInit.
                m_AllAvatars.Add(profilePic);
            }
            else
            {
                profilePic.GetComponent<Button>().interactable = false;
            }
        }
    }

    public override void PlayEntryAnimation()
    {
        base.PlayEntryAnimation();
    }

    protected override void EntryAnimationOver()
    {
        base.EntryAnimationOver();
        ChangePage = false;
    }

    #endregion

    #region Clean
    public override void DeInit()
    {
        base.DeInit();
        for (int i = 0; i < m_AllAvatars.Count; i++) {
            DestroyImmediate (m_AllAvatars[i]);
        }
        m_AllAvatars.Clear();

    }
    #endregion

    #region ButtonCallBacks

    public void OnNextClick()
    {
        if (!ChangePage)
        {
            ChangePage = true;
            //play sound
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);

            // Analytics payload: level is sent as m_Level + 1, tier2 carries the coin count and
            // tier1 names this page.
            Dictionary<string, object> payload = new Dictionary<string, object>();
            payload.Add("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
            payload.Add("tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
            payload.Add("tier1", "profile");
            CGameFSM.Instance.DataManager.LogSwrveAction("action.back_to_main_menu", payload);
            CGameFSM.Instance.ChangeToMainMenu();
        }

    }

    public void OnBackClick()
    {
        if (!ChangePage)
        {
            ChangePage = true;
            //play sound
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
            CGameFSM.Instance.ChangeToProfilePage();
        }

    }

    /// <summary>
    /// Copies FB_NAME, when stored, and the chosen picture ID into the profile, then saves it under
    /// PlayerProfile after asking for the profile page.
    /// </summary>
    public void OnSaveProfile()
    {
        if (!ChangePage)
        {
            ChangePage = true;
            //play sound
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);

            if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey("FB_NAME"))
            {
                CGameFSM.Instance.DataManager.m_userProfile.m_strPlayerName = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("FB_NAME");
            }
            CGameFSM.Instance.DataManager.m_userProfile.m_ProfilePictureID = profilePicId;
            CGameFSM.Instance.ChangeToProfilePage();
            SerializedSave.Save<CPlayerProfile>("PlayerProfile", CGameFSM.Instance.DataManager.m_userProfile);
        }
    }


    /// <summary>
    /// Does nothing when there is no preview image or the ID is already chosen. Otherwise, for id
    /// 2, the preview shows picture 2 and only the button with m_AvatarID 2 keeps its selected
    /// marker on.
    /// </summary>
    public void changeProfilePic(int id)
    {
        if (m_ProfilePic != null && profilePicId != id)
        {
            profilePicId = id;
            m_ProfilePic.sprite = CGameFSM.Instance.GetProfilePicForID(profilePicId);

            for (int i = 0; i < m_AllAvatars.Count; i++)
            {
                CProfDislaypic aavatarPic = m_AllAvatars[i].GetComponent<CProfDislaypic>();

                if (aavatarPic.m_AvatarID == id)
                {
                    aavatarPic.m_Selected.gameObject.SetActive(true);
                }
                else
                {
                    aavatarPic.m_Selected.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Acts only while no FB_ID pref exists: it opens the no-internet page when the network manager
    /// reports no connection, and the login page otherwise; OnProfileNameClick behaves the same
    /// way.
    /// </summary>
    public void OnProfilePicClick()
    {
        if (!CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey("FB_ID"))
        {
            //play sound
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
            if (CGameFSM.Instance.photonNetworkManager.noInternetConnection)
            {
                RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.NO_INTERNET_PAGE);
            }
            else
            {
                RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.FB_LOGIN_PAGE);
            }
        }
    }
    public void OnProfileNameClick()
    {
        if (!CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey("FB_ID"))
        {
            //play sound
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
            if (CGameFSM.Instance.photonNetworkManager.noInternetConnection)
            {
                RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.NO_INTERNET_PAGE);
            }
            else
            {
                RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.FB_LOGIN_PAGE);
            }
        }
    }
    #endregion
}
