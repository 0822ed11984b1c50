/*
 * Keeps a static reference to the manager and drives a list of UI pages, each identified by an
 * enum id. Show and hide calls find the first page with a matching id and toggle it only when its
 * Active flag differs from the request. The callback overloads then store the callback on that
 * page and fire it through DownloadingComplete. Start and stop hooks from the base manager go to
 * every non-null page, and the per-frame and fixed update hooks go only to pages that are active.
 */
using System.Collections.Generic;
using UnityEngine;
using LORROTEC;



public class RI_UIManager : LORROTEC.CIGGameManager
{
	/// <summary>
	/// Assigned in Awake, so Instance is null until this component has awoken, and a later instance
	/// replaces an earlier one.
	/// </summary>
	static public RI_UIManager S_UIManager = null;
	static public RI_UIManager Instance
	{
		get
		{
			return S_UIManager;
		}
	}
	// Use this for initialization
	void Awake () 
	{
		S_UIManager = this;
	}
	
	
	
	public List<RI_UIPage> m_lstOfPages;
	
	
	/// <summary>
	/// Returns the first page whose id matches, or null when the list is null or holds no match.
	/// GetPagebyID does the same search but skips null entries.
	/// </summary>
	public RI_UIPage GetPageByEnum(RI_UIPage.EUIPageId a_value)
	{
		if(m_lstOfPages != null)
		{
			foreach(RI_UIPage item in m_lstOfPages)
			{
				if(item.m_PageId == a_value)
				{
					return item;
				}
			}
		}
		return null;

	}
	
	
	/// <summary>
	/// The callback is stored and fired even when the page was already active, so it runs on every
	/// call. An id with no page does nothing.
	/// </summary>
	public void ShowPage(RI_UIPage.EUIPageId a_pageId,RI_UIPage.OnDownloadCompleteCallBack callBack) {
		RI_UIPage page = null;
		if (m_lstOfPages != null)
		 {
			foreach (RI_UIPage item in m_lstOfPages)
			{
				if (item.m_PageId == a_pageId)
				{
					page = item;
                      if(!item.Active)
					item.ShowPage();
					break;
				}
			}
		}
		if(page ==null)
		{
			
		}
		else
		{
			// The callback is stored before DownloadingComplete because that method invokes the
			// callBack field itself.
			page.callBack = callBack;
			page.DownloadingComplete();
		}
	}
	
	public void ShowPage(RI_UIPage.EUIPageId a_pageId) {
		RI_UIPage page = null;
		if (m_lstOfPages != null) {
			foreach (RI_UIPage item in m_lstOfPages) {
				if (item.m_PageId == a_pageId) {
                  page = item;
					 if (!item.Active) {
						item.ShowPage ();
					}
					break;
				}
			}
		}
	}
	public void HidePage(RI_UIPage.EUIPageId a_pageId) {
		RI_UIPage page = null;
		if (m_lstOfPages != null) {
			foreach (RI_UIPage item in m_lstOfPages) {
				if (item.m_PageId == a_pageId) {
					page = item;
					if (item.Active) {
						item.HidePage ();
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Works like the showing overload, but the callback fires after the page has been hidden.
	/// </summary>
	public void HidePage(RI_UIPage.EUIPageId a_pageId,RI_UIPage.OnDownloadCompleteCallBack callBack) {
		RI_UIPage page = null;
		if (m_lstOfPages != null)
    	 {
			foreach (RI_UIPage item in m_lstOfPages)
			{
				if (item.m_PageId == a_pageId)
				{
					page = item;
					if(item.Active)
						item.HidePage();
					break;
				}
			}
		}
		if(page ==null)
		{
			
		}
		else
		{
			page.callBack = callBack;
			page.DownloadingComplete();
		}
	}

	protected override void OnGameUpdate (float a_fDeltaTime)
	{
		base.OnGameUpdate (a_fDeltaTime);
		// m_lstOfPages has to be non-null here, because this loop has no null check on the list
		// itself.
		foreach (RI_UIPage item in m_lstOfPages) {
			
			if(item!=null &&item.Active)
				item.GameUpdate(a_fDeltaTime);
			
		}
		
		
	}
	
	protected override void OnFixGameUpdate (float a_fDeltaTime)
	{
		
		base.OnFixGameUpdate (a_fDeltaTime);
		foreach (RI_UIPage item in m_lstOfPages) {
			
			if(item!=null && item.Active)
				item.FixGameUpdate(a_fDeltaTime);
			
		}
		
	}
	
	protected override void OnStart ()
	{
		base.OnStart ();
		foreach (RI_UIPage item in m_lstOfPages) {
			
			if(item!=null)
				item.DoStart();
			
		}
	}
	
	protected override void OnStop ()
	{
		base.OnStop ();
		
		foreach (RI_UIPage item in m_lstOfPages) {
			
			if(item!=null)
				item.DoStop();
		}
	}

	/// <summary>
	/// Moves gameObj over 1.5 s through fromPosition (with z set to 0), two random points and
	/// toPosition. The second point's x lies within ±150 of the start at toPosition.y; the third
	/// lies within ±300 at 150 below the start. The object grows to 1.5× in the first 0.75 s,
	/// shrinks to zero in the second 0.75 s and is then deactivated.
	/// </summary>
	public void playBerzirEffectRandom(GameObject gameObj,Vector3 fromPosition,Vector3 toPosition)
	{
		gameObj.SetActive(true);
		gameObj.transform.localScale = Vector3.one;
		Vector3 mid1,mid2,mid3;
		mid1 = fromPosition;
		mid1.z = 0;
		mid2 = new Vector3 (Random.Range (mid1.x - 150, mid1.x + 150),toPosition.y);
		mid3 = new Vector3 (Random.Range (mid1.x - 300, mid1.x + 300),fromPosition.y-150 );
		mid2.z = mid1.z;
		mid3.z = mid1.z;
		Vector3[] path =  new Vector3[]{mid1,mid2,mid3,toPosition};
		LeanTween.move(gameObj,path,1.5f).setEase(LeanTweenType.easeInOutQuad);
		LeanTween.scale(gameObj,new Vector3(1.5f,1.5f,1.5f),0.75f);
		LeanTween.scale(gameObj,Vector3.zero,0.75f).setDelay(0.75f);
	
		LeanTween.delayedCall(1.5f,()=>{
			// Unity's null check also catches an object destroyed during the tween, so a destroyed
			// object is skipped.
			if(gameObj!=null)
				gameObj.SetActive(false);
		});
	}

	
	public void startPageManually(RI_UIPage page)
	{
		if(page!=null)
		{
			page.DoStart();
		}
	}
	
	public void stopPageManually(RI_UIPage page)
	{
		if(page!=null)
		{
			page.DoStop();
		}
	}
	
	
	public RI_UIPage GetPagebyID (RI_UIPage.EUIPageId pageid)
	{
		if(m_lstOfPages!=null)
		{
			foreach(RI_UIPage item in m_lstOfPages)
			{
				if(item!=null && item.m_PageId== pageid)
				{
					return item;
				}
			}
			
		}
		return null;
	}
	
	/// <summary>
	/// Hides every non-null page except PAUSE_PAGE without checking Active, so DeInit also runs on
	/// pages that are already hidden.
	/// </summary>
	public void HideAllpages()
	{
		foreach(RI_UIPage item in m_lstOfPages)
		{
			if(item!=null && item.m_PageId != RI_UIPage.EUIPageId.PAUSE_PAGE)
			{
				item.HidePage();
			}
		}
	}

}
