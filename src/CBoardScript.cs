/*
 * A board entry in the selection list that shows its label and price text and, when clicked,
 * requests the download of its asset bundle.
 */
using UnityEngine;
using UnityEngine.UI;

public class CBoardScript : MonoBehaviour {

	public Text m_Board;
	public Text m_BuyBoard;
	public string boardAssetBundleName;
	public string boardAssetName;
	public Image m_SelecedImage;
	public Image m_ButtonImage;
	public bool m_Selected;


	public void Init(string Board,string BuyText)
	{
		m_Board.text = Board;
		m_BuyBoard.text = BuyText;
	}

	public void OnBoardClick()
	{
		// The highlight is only forced on while m_Selected is false.
		if(!m_Selected)
		{
			m_SelecedImage.gameObject.SetActive(true);
		}

		AssetDownloadManager.GetAssetDownloadManagerInstance().StartDownload(boardAssetBundleName, boardAssetName);
	}

}
