/*
 * Builds the board selection list from the download manager's asset bundle entries and keeps each
 * entry's highlight in step with its download state. Init destroys any earlier entries, then
 * instantiates one board prefab per non-null entry and copies that entry's bundle and asset names
 * onto it. OnGameUpdate relies on Init having run first, since it uses the DownloadManager
 * reference cached there.
 */
using UnityEngine;
using System.Collections.Generic;

public class CBoardSelectionPage : RI_UIPage {

	public GameObject  m_Parent;
	public GameObject m_BoardPrefab;


	public CBoardScript classicBoard;


	public List<CBoardScript> m_lstOfBoards;

	AssetDownloadManager DownloadManager;
	public override void Init ()
	{
		base.Init ();

		DownloadManager = AssetDownloadManager.GetAssetDownloadManagerInstance();

		if(DownloadManager!=null)
		{
			foreach(CBoardScript board in m_lstOfBoards)
			{
				if(board!=null)
				{
					// DestroyImmediate removes old entries at once, so repeated Init calls rebuild
					// the list rather than duplicate it.
					DestroyImmediate(board.gameObject);
				}
			}
			m_lstOfBoards.Clear();

			Debug.Log("CBoardSelectionPage ************* ");

			foreach(CAssetbundleData data in DownloadManager.m_lstOfAssetBundleData)
			{

				if(data!=null)
				{Debug.Log("data.assetName "+data.assetName);
					GameObject board = Instantiate(m_BoardPrefab);
					CBoardScript boardObj = board.GetComponent<CBoardScript>();

					boardObj.transform.SetParent(m_Parent.transform);
					board.transform.localPosition = Vector3.zero;
					board.transform.localScale = Vector3.one;

					boardObj.m_Board.text = string.Empty;

					if(data.m_Sprite!=null)
					{
						boardObj.m_ButtonImage.sprite = data.m_Sprite;
					}

					boardObj.boardAssetBundleName = data.assetBundleName;
					boardObj.boardAssetName = data.assetName;

					m_lstOfBoards.Add(boardObj);
				}

			}Debug.Log(DownloadManager.m_lstOfAssetBundleData.Count+" **** CBoardSelectionPage ************* "+m_lstOfBoards.Count);
		}
	}



	public void CloseWindow()
	{


		CGameFSM.Instance.ChangeToMainMenu ();
	}
	protected override void OnGameUpdate (float a_fDeltaTime)
	{
		base.OnGameUpdate (a_fDeltaTime);

		foreach (CBoardScript boardObj in m_lstOfBoards)
		{
			foreach (CAssetbundleData data in DownloadManager.m_lstOfAssetBundleData)
			{
				// Boards are matched to entries by both bundle name and asset name.
				if(data.assetBundleName==boardObj.boardAssetBundleName && data.assetName==boardObj.boardAssetName)
				{
					if(data.m_DownloadedObj==null)
					{
						// Both branches set m_Selected, so from here on the highlight just
						// reflects whether the download has produced an object.
						boardObj.m_Selected = true;
						boardObj.m_SelecedImage.gameObject.SetActive(false);
					}
					else
					{
						boardObj.m_Selected = true;
						boardObj.m_SelecedImage.gameObject.SetActive(true);
					}
				}
			}
		}

	}
}
