/*
 * Base behaviour for one UI page. ShowPage runs Init, marks the page active, enables its
 * GameObject and plays the entry animation. HidePage runs DeInit and disables the object at once,
 * without playing the exit animation. An animation is played by state name; its length is read
 * after a zero-time Animator update, and a delayed call then runs the entry or exit handler, which
 * disables the Animator. The handler delegates are created in OnStart, so OnStart has to have run
 * before an animation's delay ends.
 */
using UnityEngine;
using LORROTEC;
/// <summary>
/// Description:
/// 
///  This class will manage every UI Page. Displaying, switching and animating them.
/// </summary>

public class RI_UIPage : CObjectBehaviour 
{
	
	


	/// <summary>
	/// The callback type that DownloadingComplete invokes, passing this page.
	/// </summary>
	public delegate  void OnDownloadCompleteCallBack(RI_UIPage page);
	delegate void AnimationOver();
	
	/// <summary>
	/// Assigned by the manager just before DownloadingComplete. It stays assigned afterwards, so a
	/// later DownloadingComplete fires it again.
	/// </summary>
	public OnDownloadCompleteCallBack callBack;

	
	/// <summary>
	/// Always returns the shared CGameFSM.Instance; the page keeps no reference of its own.
	/// </summary>
	public CGameFSM GameFSM
	{
		get 
		{
			return CGameFSM.Instance;
		}
	}
	
	
	public enum EUIPageId
	{
		NONE_PAGE,
		SPLASH_PAGE,
		LOADING_PAGE,
		MAIN_MENU_PAGE,
		PAUSE_PAGE,
		MULTIPLAYERMENU_PAGE,
		LOCALPLAYERMENU_PAGE,
		COMPUTERMENU_PAGE,
		PLAYWITHFRIENDMENU_PAGE,
		MATCHMAKINGMENU_PAGE,
		RESULT_PAGE,
		IN_GAME_HUD_PAGE,
		SPEEDLUDOMENU_PAGE,
		POPUP_BACK_PAGE,
		SKIPCURRENTDICEROLL_PAGE,
		CHAT_WORDWINDOW,
		CHAT_EMOJIWINDOW,
		CHAT_HUD,
		SPEEDLUDO_GAME_HUD,
		SKIPTIMER_PAGE,
		LOADDATA_PAGE,
		PROFILE_PAGE,
		DISCONNECTED_PAGE,
		RECONNECTED_PAGE,
		ONLINEMULTIPLAYER_PAGE,
		DOUBLEDICEMENU_PAGE,
		WEEKLYTOURMENU_PAGE,
		EDITPROFILEMENU_PAGE,
		MOREBOARDMENU_PAGE,
		MORECOINMENU_PAGE,
		SETTINGMENU_PAGE,
		INFORMATIONMENU_PAGE,
		RULEMENU_PAGE,
		HOURLYBONUSMENU_PAGE,
		DAILYBONUSMENU_PAGE,
		EXITSCREENPAGE_PAGE,
		CREATEROOM_PAGE,
		JOIN_PAGE,
		LEVELUP_PAGE,
		RESTOREPROFILE_PAGE,
		NO_INTERNET_PAGE,
		FORCE_UPDATE_PAGE,
		QUIT_PAGE,
		FB_LOGIN_PAGE,
		FB_LOGIN_SUCCESSFUL_PAGE,
		NOT_SUFFICIENT_COIN_Page,
		SPEED_LUDO_POPUP_PAGE,
		CLASSIC_RULE_PAGE,
		REMOVE_LOCAL_PLAYER,
		REMOVE_LOCAL_PLAYER_POPUP,
		CREATE_JOIN_POPUP_PAGE,
		TOURNAMENT_MATCHMAKING_PAGE,
		BOARD_SELECTION_PAGE,
		FB_LOGOUT_PAGE,
		MOBILE_NUMBER_POPUP,
		TOURNAMENT_POPUP_PAGE,
		PLAYWITHFRIEND_JOIN_INFO_PAGE,
		REDEMPTION_CONFORMATION_PAGE,
		REDEMPTION_CONFORMATION_MESSAGE_PAGE,
		REDEMPTION_FAILURE_MESSAGE_PAGE,
		REDEMPTION_PENDING_MESSAGE_PAGE,
		TOURNAMENT_INFO_PAGE,
		LANGUAGE_SELECTION_PAGE,
		TOURNAMENT_RESULT_NOTIFICATION_PAGE,
		REDEMPTION_TERMS_CONDITION_PAGE,
		HOW_TO_PLAY_INFO_PAGE
		
	}
	public EUIPageId		m_PageId;
	/// <summary>
	/// Set by ShowPage and cleared by HidePage. The manager reads it to skip repeated shows or
	/// hides and to choose which pages get updates.
	/// </summary>
	public bool Active;
	
	
	public Animator m_PageAnimator;

	public string m_EntryAnimationName;
	public float  m_DelayEntryTime;
	AnimationOver m_dgEntryAnimationFunction;
	
	public string m_ExitAnimationName;
	public float  m_DelayExitTime;
	AnimationOver m_dgExitAnimationFunction;
	


	protected override void OnStart ()
	{
		base.OnStart ();
		// Binding the virtual handlers here means the delayed calls reach any override of
		// EntryAnimationOver or ExitAnimationOver.
		m_dgEntryAnimationFunction = new AnimationOver(EntryAnimationOver);
		m_dgExitAnimationFunction = new AnimationOver(ExitAnimationOver);
	}
	protected override void OnStop ()
	{
		base.OnStop ();
	}

	public virtual void Initialize()
	{
		
	}

	protected override void OnGameUpdate (float a_fDeltaTime)
	{
		base.OnGameUpdate (a_fDeltaTime);
	}
	
	protected override void OnFixGameUpdate (float a_fDeltaTime)
	{
		base.OnFixGameUpdate (a_fDeltaTime);
	}
	
	protected virtual void EntryAnimationOver()
	{
		Debug.Log(m_PageId.ToString());
		// Switching the Animator off once the clip's length has passed stops it from evaluating
		// further, until the next Play call switches it back on.
		m_PageAnimator.enabled = false;
	}
	
	
	protected virtual void ExitAnimationOver()
	{
		Debug.Log(m_PageId.ToString());
		m_PageAnimator.enabled = false;


	}
	
	
	public virtual void PlayEntryAnimation()
	{
		
		if (m_PageAnimator != null)
		{
			if(m_PageAnimator.enabled == false)
			{
				m_PageAnimator.enabled = true;
			}
			
			// An empty name skips playback but leaves the Animator enabled. The name must not be
			// null, because Equals is called on it.
			if(m_EntryAnimationName.Equals(string.Empty)==false)
			{
				m_PageAnimator.Play(m_EntryAnimationName);
				// Update(0) makes the Animator enter the requested state immediately, so the state
				// info reports this clip's length rather than the previous state's. For example, a
				// 0.5 s clip schedules the handler 0.5 s later.
				m_PageAnimator.Update(0f);
				float length = m_PageAnimator.GetCurrentAnimatorStateInfo(0).length;
				LeanTween.delayedCall(length, ()=>{
					m_dgEntryAnimationFunction();
				});
				
			}
		}
	}
	
	
	
	public virtual void PlayExitAnimation()
	{
		
		if (m_PageAnimator != null)
		{
			if(m_PageAnimator.enabled == false)
			{
				m_PageAnimator.enabled = true;
			}

			if (m_ExitAnimationName.Equals (string.Empty) == false) {
				m_PageAnimator.Play (m_ExitAnimationName);
				m_PageAnimator.Update (0f);
				float length = m_PageAnimator.GetCurrentAnimatorStateInfo (0).length;
				LeanTween.delayedCall(length, ()=>{
				m_dgExitAnimationFunction();
				});
			}
		}
	}

	public virtual void Init()
	{
		
	}

	public virtual void DeInit()
	{
		
	}

	/// <summary>
	/// DeInit runs while the object is still active, and the object is then switched off
	/// immediately.
	/// </summary>
	public void HidePage()
	{
		DeInit ();
		Active = false;
		gameObject.SetActive(false);
	}
	

	/// <summary>
	/// Init runs first; the entry animation plays only after the GameObject has been activated, so
	/// the Animator is on an active object when Play is called.
	/// </summary>
	public void ShowPage()
	{
		Init ();
		Active = true;
		gameObject.SetActive (true);
		PlayEntryAnimation ();
		
	}

	/// <summary>
	/// Invokes callBack with this page and keeps it assigned; nothing happens when callBack is
	/// null.
	/// </summary>
	public virtual void DownloadingComplete()
	{
		
		if (callBack != null)
			callBack (this);
	}




}
