/*
 * Serializable record of one cash redemption, with the uid, mobile number, device, transaction
 * number and time held as strings and the status held as an int.
 */
using System;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;


[Serializable]
public class CRedemptionData {
	public int						cash;
	public int						RedemptionStatus;
	public string					uid						= string.Empty;
	public string					MobileNumber			= string.Empty;
	public string					RedemptionTime 			= string.Empty;
	public string					DeviceID				= string.Empty;
	public string					TxnNo					= string.Empty;
}
