/*
 * Holds the board store data as seen on the server, with paired Android and iOS fields for each
 * item, and flattens one item into a single-platform view. CBoardItemAsPlatform.setValues reads
 * only the Android fields and chooses offer values or default values by checking whether the
 * stored time falls inside the item's offer window. The stored time comes from ObscuredPrefs key
 * "StorageTime", or the current UTC time when that key holds nothing usable. The purchase type is
 * decoded from the item's currency type string into the BoardPurchaseType enum.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using CodeStage.AntiCheat.ObscuredTypes;

[Serializable]
public class CBoardData {
	/// <summary>
	/// CurrencyType strings are parsed to these numbers: "0" Free, "1" Coins, "2" InApp, "3" Ads;
	/// any other integer casts without error to an unnamed value, which takes the non-InApp
	/// branches in setValues.
	/// </summary>
	public enum BoardPurchaseType { Free = 0, Coins, InApp, Ads  }
	public List<CBoardItem> ListOfBoardItem;
	
	/// <summary>
	/// Starts with an empty list, so an instance built here can be added to without a null check.
	/// </summary>
	public CBoardData(){
		ListOfBoardItem = new List<CBoardItem>();
	}
}
// info as seen on shephertz server
[Serializable]
public class CBoardItem {
	public bool OfferOnItemAndroid				= false;
	public bool BestValueFlagAndroid			= false;
	public bool OfferOfTheDayAndroid			= false;

	public bool OfferOnItemIOS					= false;
	public bool BestValueFlagIOS				= false;
	public bool OfferOfTheDayIOS				= false;

	// -- any value with "--" may not be present when the item is observed to be free.
	public string ItemNameAndroid				= string.Empty;
	public string ItemDescriptionAndroid		= string.Empty;
	public string ItemIdentifierAndroid			= string.Empty;	// -- identifier in the game, like "pegai", "gems", "cash", "500monkey_tickets", etc
	public string ItemValueAndroid				= string.Empty;
	public string ItemDefaultPriceAndroid		= string.Empty;
	public string OfferPriceAndroid				= string.Empty;
	public string OfferValueAndroid				= string.Empty;
	public string OfferDescriptionAndroid		= string.Empty;
	public string OfferItemIdentifierAndroid	= string.Empty;
	public string BestValueFlagTextAndroid		= string.Empty;
	public string OfferStartDateTimeAndroid		= string.Empty;
	public string OfferEndDateTimeAndroid		= string.Empty;
	
	public string ItemNameIOS					= string.Empty;
	public string ItemDescriptionIOS			= string.Empty;
	public string ItemIdentifierIOS				= string.Empty;	// -- identifier in the game, like "pegai", "gems", "cash", "500monkey_tickets", etc
	public string ItemValueIOS					= string.Empty;
	public string ItemDefaultPriceIOS			= string.Empty;
	public string OfferPriceIOS					= string.Empty;
	public string OfferValueIOS					= string.Empty;
	public string OfferDescriptionIOS			= string.Empty;
	public string OfferItemIdentifierIOS		= string.Empty;
	public string BestValueFlagTextIOS			= string.Empty;
	public string OfferStartDateTimeIOS			= string.Empty;
	public string OfferEndDateTimeIOS			= string.Empty;

	/// <summary>
	/// Items are visible unless the server data sets this to false.
	/// </summary>
	public bool Visible							= true;
	public string AssetBundleNameAndroid		= string.Empty;
	public string AssetNameAndroid				= string.Empty;
	public string AssetBundleNameIOS			= string.Empty;
	public string AssetNameIOS					= string.Empty;
	public string CurrencyTypeAndroid			= string.Empty;
	public string CurrencyTypeIOS				= string.Empty;
	public string BoardDisplayImageLinkAndroid	= string.Empty;
	public string BoardDisplayImageLinkIOS		= string.Empty;
	public string DownloadLinkAndroid			= string.Empty;
	public string DownloadLinkIOS				= string.Empty;
}

[Serializable]
public class CBoardItemAsPlatform {
	/// <summary>
	/// Single-platform view of a CBoardItem, filled by setValues; fields not reached by a branch
	/// keep their earlier values.
	/// </summary>
	public bool OfferOnItem						= false;
	public bool BestValueFlag					= false;
	public CBoardData.BoardPurchaseType boardPurchaseType;

	// -- any value with "--" may not be present when the item is observed to be free.
	public string ItemName						= string.Empty;
	public string ItemDescription				= string.Empty;
	public string ItemIdentifier				= string.Empty;	// -- identifier in the game, like "pegai", "gems", "cash", "500monkey_tickets", etc
	public string ItemValue						= string.Empty;
	public string ItemPrice						= string.Empty;
	public string BestValueText					= string.Empty;
	
	public string AssetBundleName				= string.Empty;
	public string AssetName						= string.Empty;
	public string BoardDisplayImageLink			= string.Empty;
	public string DownloadLink					= string.Empty;

	public CBoardItemAsPlatform() {
		ItemName						= string.Empty;
		ItemDescription					= string.Empty;
		ItemIdentifier					= string.Empty;
		ItemValue						= string.Empty;
		ItemPrice						= string.Empty;
		OfferOnItem						= false;
	}
	
	/// <summary>
	/// Each of the three branches sets name, value, price, purchase type, description, identifier
	/// and the asset and link fields; they differ only in whether value and price come from the
	/// offer or the default fields, and in BestValueText.
	/// </summary>
	public void setValues(CBoardItem item) {
		DateTime storageTime;
		
		// A stored string of fewer than two characters counts as never stored and the current UTC
		// time is used instead; a longer string must be parseable by DateTime.Parse or this
		// throws.
		if(ObscuredPrefs.GetString("StorageTime").Length > 1) //makes sure it has already been stored
			storageTime = DateTime.Parse(ObscuredPrefs.GetString("StorageTime"));
		else
			storageTime = DateTime.UtcNow;			

		// Both flags are copied from the Android fields whatever branch follows.
		OfferOnItem = item.OfferOnItemAndroid;
		BestValueFlag = item.BestValueFlagAndroid;

		if(item.OfferOnItemAndroid) {

			// The offer dates are parsed only when an offer is flagged; an empty or malformed
			// start or end string makes DateTime.Parse throw here.
			DateTime startTime = DateTime.Parse(item.OfferStartDateTimeAndroid);
			DateTime endTime = DateTime.Parse(item.OfferEndDateTimeAndroid);

			// The window is inclusive at both ends: with start 10:00 and end 12:00, a storage time
			// of 12:00 uses the offer values, while 12:01 falls to the default values below.
			if(DateTime.Compare(storageTime, startTime) >= 0 && DateTime.Compare(storageTime, endTime) <= 0) {				
				// Inside the window the name stays the regular one, but value and price come from
				// the offer fields.
				ItemName						= item.ItemNameAndroid;
				ItemDescription					= item.OfferDescriptionAndroid;
				ItemIdentifier					= item.OfferItemIdentifierAndroid;
				ItemValue						= item.OfferValueAndroid;
				ItemPrice						= item.OfferPriceAndroid;
				// CurrencyTypeAndroid must hold integer text; int.Parse throws on an empty or
				// non-numeric string.
				boardPurchaseType = (CBoardData.BoardPurchaseType)int.Parse(item.CurrencyTypeAndroid);
				
				// This overrides the description and identifier set just above: InApp items take
				// the Offer description and identifier, every other type the regular ones, and the
				// same rule is repeated in the other two branches.
				if (boardPurchaseType == CBoardData.BoardPurchaseType.InApp) {
					ItemDescription				= item.OfferDescriptionAndroid;
					ItemIdentifier				= item.OfferItemIdentifierAndroid;
				}
				else {
					ItemDescription				= item.ItemDescriptionAndroid;
					ItemIdentifier				= item.ItemIdentifierAndroid;
				}
				AssetBundleName					= item.AssetBundleNameAndroid;
				AssetName						= item.AssetNameAndroid;
				BoardDisplayImageLink			= item.BoardDisplayImageLinkAndroid;
				DownloadLink					= item.DownloadLinkAndroid;
			}
			else {
				ItemName						= item.ItemNameAndroid;
				ItemDescription					= item.ItemDescriptionAndroid;
				ItemIdentifier					= item.ItemIdentifierAndroid;
				ItemValue						= item.ItemValueAndroid;
				ItemPrice						= item.ItemDefaultPriceAndroid;
				boardPurchaseType = (CBoardData.BoardPurchaseType)int.Parse(item.CurrencyTypeAndroid);
				
				if (boardPurchaseType == CBoardData.BoardPurchaseType.InApp) {
					ItemDescription				= item.OfferDescriptionAndroid;
					ItemIdentifier				= item.OfferItemIdentifierAndroid;
				}
				else {
					ItemDescription				= item.ItemDescriptionAndroid;
					ItemIdentifier				= item.ItemIdentifierAndroid;
				}
				AssetBundleName					= item.AssetBundleNameAndroid;
				AssetName						= item.AssetNameAndroid;
				BoardDisplayImageLink			= item.BoardDisplayImageLinkAndroid;
				DownloadLink					= item.DownloadLinkAndroid;
			}
		}
		else {
			// BestValueText is set only when no offer is flagged and the best-value flag is on;
			// otherwise it keeps whatever it held before.
			if(item.BestValueFlagAndroid) {
				BestValueText					= item.BestValueFlagTextAndroid;
			}
			ItemName						= item.ItemNameAndroid;
			ItemDescription					= item.ItemDescriptionAndroid;
			ItemIdentifier					= item.ItemIdentifierAndroid;
			ItemValue						= item.ItemValueAndroid;
			ItemPrice						= item.ItemDefaultPriceAndroid;
			boardPurchaseType = (CBoardData.BoardPurchaseType)int.Parse(item.CurrencyTypeAndroid);
			
			if (boardPurchaseType == CBoardData.BoardPurchaseType.InApp) {
				ItemDescription				= item.OfferDescriptionAndroid;
				ItemIdentifier				= item.OfferItemIdentifierAndroid;
			}
			else {
				ItemDescription				= item.ItemDescriptionAndroid;
				ItemIdentifier				= item.ItemIdentifierAndroid;
			}
			AssetBundleName					= item.AssetBundleNameAndroid;
			AssetName						= item.AssetNameAndroid;
			BoardDisplayImageLink			= item.BoardDisplayImageLinkAndroid;
			DownloadLink					= item.DownloadLinkAndroid;
		}
	}
}
