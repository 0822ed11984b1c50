/*
 * Callback for ad-spot data requests; both outcomes go unchanged to CShephertzCallBack, which
 * passes them to the data manager.
 */
using System;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;

public class CAdSpotDataCallBack:CShephertzCallBack {
	
	public CAdSpotDataCallBack(){}

	public override void OnException(Exception ex)
	{
		base.OnException(ex);
	}

	public override void OnSuccess (object response)
	{
		base.OnSuccess(response);
	}
}
