/*
 * Level data callback; successes and exceptions both pass through CShephertzCallBack to the data
 * manager.
 */
using System;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;

public class CLevelDataCallBack:CShephertzCallBack {
	
	public CLevelDataCallBack(){}

	public override void OnSuccess (object response)
	{
		base.OnSuccess(response);
	}

	public override void OnException(Exception ex) {
		base.OnException(ex);
	}
}
