/*
 * Lets the user pick one of two profiles to restore. Init selects profile 1 and shows the XP,
 * level, coins and picture of each of m_profile1 and m_profile2 that is not null. The two select
 * methods keep the bools, selection images and green objects in step. OK copies the chosen profile
 * into the data manager's user profile, saves it locally, uploads it and closes the page.
 */
using UnityEngine;
using UnityEngine.UI;

public class CRestoreProfilePage : RI_UIPage
{
	#region PAGE // METHODS
	public Text m_Profile01_XP;
	public Text m_Profile01_Level;
	public Text m_CProfile01_oins;
	public Image m_Profile01_pic;

	public GameObject greenObj01;
	public GameObject greenObj02;

	public Text m_Profile02_XP;
	public Text m_Profile02_Level;
	public Text m_Profile02_Coins;

	public Image m_Profile02_pic;

	public bool m_profile1_Select;
	public bool m_profile2_Select;

	public Image m_profile1_Select_Image;
	public Image m_profile2_Select_Image;

	public CPlayerProfile m_profile1;
	public CPlayerProfile m_profile2;
	public override void Init()
	{

		base.Init();

		// Each opening starts with profile 1 selected, whatever was chosen before.
		m_profile1_Select = true;
		m_profile2_Select = false;

		m_profile1_Select_Image.gameObject.SetActive(true);
		m_profile2_Select_Image.gameObject.SetActive(false);

		greenObj01.SetActive(true);
		greenObj02.SetActive(false);

		if (m_profile1 != null)
		{
			m_Profile01_XP.text = m_profile1.m_XP.ToString();
			m_Profile01_Level.text = m_profile1.m_Level.ToString();
			m_CProfile01_oins.text = m_profile1.m_Coins.ToString();
			m_Profile01_pic.sprite = CGameFSM.Instance.GetProfilePicForID(m_profile1.m_ProfilePictureID);
		}

		if (m_profile2 != null)
		{
			m_Profile02_XP.text = m_profile2.m_XP.ToString();
			m_Profile02_Level.text = m_profile2.m_Level.ToString();
			m_Profile02_Coins.text = m_profile2.m_Coins.ToString();
			m_Profile02_pic.sprite = CGameFSM.Instance.GetProfilePicForID(m_profile2.m_ProfilePictureID);
		}



	}
	#endregion


	#region PAGE //Buttons

	public void OnOKClick()
	{
		CGameFSM.Instance.m_SoundManager
		.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);

		// Only m_profile1_Select is read here; OK uses profile 2 whenever profile 1 is not
		// selected.
		if (m_profile1_Select)
		{
			// The chosen profile's gems are set to 5 before it is copied into the user profile.
			m_profile1.m_Gems = 5;

			CGameFSM.Instance.DataManager.m_userProfile.setProfileData(m_profile1);
		}
		else
		{
			m_profile2.m_Gems =5;
			CGameFSM.Instance.DataManager.m_userProfile.setProfileData(m_profile2);
		}

		CGameFSM.Instance.m_SoundManager
					.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);

		// The status is set to Pending before the local save and the upload.
		CGameFSM.Instance.DataManager.m_profileStatus = CShephertzDataManager.profileStatus.Pending;
		
		// The local copy is written under the key PlayerProfile before the upload is started.
		SerializedSave.Save<CPlayerProfile>("PlayerProfile", CGameFSM.Instance.DataManager.m_userProfile);
		CGameFSM.Instance.DataManager.UploadUserProfile();

		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.RESTOREPROFILE_PAGE);
	}


	public void profile1Selected()
	{

		CGameFSM.Instance.m_SoundManager
		.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
		m_profile1_Select = true;
		m_profile2_Select = false;

		m_profile1_Select_Image.gameObject.SetActive(true);
		m_profile2_Select_Image.gameObject.SetActive(false);

		greenObj01.SetActive(true);
		greenObj02.SetActive (false);
	}
	public void profile2Selected()
	{

		CGameFSM.Instance.m_SoundManager
		.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
		m_profile1_Select = false;
		m_profile2_Select = true;

		m_profile1_Select_Image.gameObject.SetActive(false);
		m_profile2_Select_Image.gameObject.SetActive(true);

		greenObj01.SetActive(false);
		greenObj02.SetActive(true);
	}

	#endregion

}
