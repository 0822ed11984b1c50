/*
 * Holds the text and button references for one shop entry. Init writes the pack and buy labels,
 * and the buy click only plays the button sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class CShopItem : MonoBehaviour 
{
	public	string		ItemIdentifier;
	public	Text 		m_CoinPack;
	public	Text 		m_CurrencyType;
	public	Text 		m_Buy;
	public Button		m_BuyButton;
	public Image		m_BestValue;
	public Text			m_bestValueText;
	public Image		m_OfferImage;

	public void Init(string CoinPack,string BuyText,string ProductID)
	{
		m_CoinPack.text = CoinPack;
		m_Buy.text = BuyText;
	}

	public void OnBuyClick()
	{
		CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed,1.0f,1.0f);
	}
}
