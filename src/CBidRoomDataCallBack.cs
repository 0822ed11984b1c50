/*
 * Bid-room data callback that adds nothing of its own: successes and exceptions pass straight to
 * the CShephertzCallBack base and on to the data manager.
 */
using System;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;
using CodeStage.AntiCheat.ObscuredTypes;

public class CBidRoomDataCallBack:CShephertzCallBack {
	
	public CBidRoomDataCallBack(){}

	public override void OnException(Exception ex) 
	{
		base.OnException(ex);
	}

	public override void OnSuccess (object response)
	{
		base.OnSuccess(response);
	}

}
