/*
 * Base for the game's App42 callbacks: it implements App42CallBack and routes both successes and
 * exceptions to the shared data manager taken from CGameFSM.Instance.
 */
using System;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;


public class CShephertzCallBack : App42CallBack {

	public App42Manager 		manager;
	public CShephertzDataManager	DataManager;

	public CShephertzCallBack(){}

	public virtual void init() {
		manager = App42Manager.Instance;
	}
	
	public virtual void OnException(Exception ex) {
		
		// generic exception for all error handling of shephertz
		App42Exception 		sephertzException	= (App42Exception)ex;
		int 				appErrCode			= sephertzException.GetAppErrorCode();
		
		// An app error code of 0 is treated as a connection failure and only logged; the exception
		// is still forwarded below.
		if(appErrCode == 0) {
			Debug.Log ( "Connection ERROR...." + CGameFSM.Instance.DataManager.DataSyncValue );
		}
		
		// Resolved on first use, so a callback created without setting DataManager still reaches
		// the FSM's data manager.
		if(DataManager==null) {
			DataManager = CGameFSM.Instance.DataManager;
		}

		
		DataManager.OnException(ex);
	}
	
	public virtual void OnSuccess (object response)
	{
		if(DataManager == null) {
			DataManager = CGameFSM.Instance.DataManager;
		}
		
		DataManager.OnSuccess(response);
	}
}
