/*
 * Builds an in-app store screen with one tab for coin packs and one for rerolls. Init clones a row
 * prefab for each non-null item in the data manager's store and reroll lists. It fills each row's
 * labels, wires its buy button to purchase that item's identifier, and hides the row.
 * changeBuyPrice then replaces the placeholder price and currency for items whose IDs are cached
 * in PlayerPrefs. Rows stay hidden until one of the animation methods switches them on, and
 * SelectTab swaps which panel and scroll content are visible. The two row lists are shared state:
 * changeBuyPrice reads them by position, and DeInit and OnBackClick destroy their objects.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using UnityEngine.Purchasing;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// CMoreCoinsMenuPage
/// -Shows the list of coins bundle for buy 
/// </summary>
public class CMoreCoinsMenuPage : RI_UIPage
{
	//data
	public Text m_CoinAmount;
	public Text m_RerollAmount;
	public GameObject m_ShopItemGameObject;
	public GameObject m_ShopItemRerollGameObject;
	public GameObject m_CoinPanelParent;
	public GameObject m_ReRollPanelParent;
	public GameObject m_CoinStore;
	public GameObject m_RerollStore;
    public Image m_coinTab;
    public GameObject m_coinTabNormal;
    public GameObject m_coinTabGray;
    public Image m_rerollTab;
    public GameObject m_RerollTabNormal;
    public GameObject m_RerollTabGray;
    public ScrollRect myScrollRect;
    public RectTransform Coin;
    public RectTransform Reroll;
    /// <summary>
    /// Coin-pack rows, added by Init in the order of the non-null entries of the data manager's
    /// store list; changeBuyPrice finds a row by its position in this list.
    /// </summary>
    public List<GameObject> m_CoinListShopItemGameObject;
	/// <summary>
	/// Reroll rows, built the same way from the data manager's reroll list.
	/// </summary>
	public List<GameObject> m_ReRollListShopItemGameObject;


    bool doOnceInit = true;


    public override void Init()
	{
		base.Init ();

        doOnceInit = true;

        // Counters are filled here so they show the profile values before the first update tick
        // redraws them.
        m_CoinAmount.text = CGameFSM.Instance.DataManager.m_userProfile.m_Coins.ToString ();
		m_RerollAmount.text = CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll.ToString ();
     
        // New lists on each Init, so references from an earlier visit are dropped rather than
        // reused.
        m_CoinListShopItemGameObject = new List<GameObject> ();
		m_ReRollListShopItemGameObject = new List<GameObject> ();

        foreach (CBoardItemAsPlatform item in CGameFSM.Instance.DataManager.m_lstOfStoreItem)
        {
            if (item != null)
            {
                CGameFSM.Instance.photonNetworkManager.ConnectToPhoton();
                GameObject ShopData = GameObject.Instantiate (m_ShopItemGameObject);
				m_CoinListShopItemGameObject.Add (ShopData);
                    // The scroll view is pointed at the coin content for each coin row; if the
                    // reroll loop also adds rows, it ends up pointing at the reroll content
                    // instead.
                    myScrollRect.content = Coin;
                    // SetParent keeps the world position by default, so the local z and scale it
                    // produces are reset below to lay the row flat in the panel at prefab size.
                    ShopData.transform.SetParent(m_CoinPanelParent.transform);
				Vector3 pos = ShopData.transform.localPosition;
				ShopData.transform.localPosition = new Vector3 (pos.x, pos.y,0);
				ShopData.transform.localScale = new Vector3 (1, 1, 1);
                ShopData.GetComponent<CShopItem>().m_CoinPack.text = item.ItemValue;

                // INR and the catalogue price are placeholders, shown until changeBuyPrice
                // replaces them with the store's currency code and price for items it finds in
                // PlayerPrefs.
                ShopData.GetComponent<CShopItem>().m_CurrencyType.text = "INR";
                ShopData.GetComponent<CShopItem>().m_Buy.text = item.ItemPrice;
                // The foreach variable is a fresh one per iteration, so each button's listener
                // buys the identifier of its own item.
                ShopData.GetComponent<CShopItem>().m_BuyButton.onClick.AddListener(() =>
                {
                    CGameFSM.Instance.DataManager.BuyProductID(item.ItemIdentifier);
                });

                // A best-value item shows the badge and its text and leaves the offer image as the
                // prefab has it; otherwise the badge is hidden and the offer image follows
                // OfferOnItem.
                if (item.BestValueFlag)
                {
                    ShopData.GetComponent<CShopItem>().m_BestValue.gameObject.SetActive (true);
						ShopData.GetComponent<CShopItem> ().m_bestValueText.text = item.BestValueText;
					ShopData.GetComponent<CShopItem>().m_bestValueText.gameObject.SetActive(true);
				} else {
                    ShopData.GetComponent<CShopItem>().m_BestValue.gameObject.SetActive (false);
						ShopData.GetComponent<CShopItem> ().m_bestValueText.gameObject.SetActive (false);
						if (item.OfferOnItem) {
                        ShopData.GetComponent<CShopItem>().m_OfferImage.gameObject.SetActive(true);
					} else {
                        ShopData.GetComponent<CShopItem>().m_OfferImage.gameObject.SetActive(false);
					}
				}
                // Rows start hidden; PlayStoreItemAnimation or PlayReRollItemAnimation switches
                // them on.
                ShopData.SetActive(false);
            }
			}
		
		// Same steps as the coin loop, using the reroll prefab, panel and list.
		foreach (CBoardItemAsPlatform item in CGameFSM.Instance.DataManager.m_lstOfReRollItem)
		{
			if (item != null)
			{
				CGameFSM.Instance.photonNetworkManager.ConnectToPhoton();
				GameObject ShopData = GameObject.Instantiate (m_ShopItemRerollGameObject);
				m_ReRollListShopItemGameObject.Add (ShopData);
                myScrollRect.content = Reroll;
                ShopData.transform.SetParent(m_ReRollPanelParent.transform);
				Vector3 pos = ShopData.transform.localPosition;
				ShopData.transform.localPosition = new Vector3 (pos.x, pos.y,0);
				ShopData.transform.localScale = new Vector3 (1, 1, 1);
                ShopData.GetComponent<CShopItem>().m_CoinPack.text = item.ItemValue;

                ShopData.GetComponent<CShopItem>().m_CurrencyType.text = "INR";
                ShopData.GetComponent<CShopItem>().m_Buy.text = item.ItemPrice;
                ShopData.GetComponent<CShopItem>().m_BuyButton.onClick.AddListener(() =>
                {
                    CGameFSM.Instance.DataManager.BuyProductID(item.ItemIdentifier);
                });

                if (item.BestValueFlag)
				{
                    ShopData.GetComponent<CShopItem>().m_BestValue.gameObject.SetActive (true);
						ShopData.GetComponent<CShopItem> ().m_bestValueText.text = item.BestValueText;
					ShopData.GetComponent<CShopItem>().m_bestValueText.gameObject.SetActive(true);
				} else {
                    ShopData.GetComponent<CShopItem>().m_BestValue.gameObject.SetActive (false);
						ShopData.GetComponent<CShopItem> ().m_bestValueText.gameObject.SetActive (false);
						if (item.OfferOnItem) {
                        ShopData.GetComponent<CShopItem>().m_OfferImage.gameObject.SetActive(true);
					} else {
                        ShopData.GetComponent<CShopItem>().m_OfferImage.gameObject.SetActive(false);
					}
				}
                ShopData.SetActive(false);
            }
		}

        // Runs after both lists are filled, because it reaches rows by their index.
        changeBuyPrice();
    }

	protected override void OnGameUpdate( float a_fDeltaTime )
	{
		base.OnGameUpdate( a_fDeltaTime );

		// Redrawn every frame so counts changed by a purchase appear without rebuilding the page;
		// skipped while either label is unassigned.
		if (m_CoinAmount != null && m_RerollAmount!=null) {
            
            m_CoinAmount.text = CGameFSM.Instance.DataManager.m_userProfile.m_Coins.ToString () ;
			m_RerollAmount.text = CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll.ToString () ;
    
        }
        

    }

    /// <summary>
    /// Dinits the page
    /// - Destroy the shop item gameobjects
    /// </summary>
    public override void DeInit()
	{
		base.DeInit ();

		// Destroys every row from both lists, then clears the lists so later calls to
		// changeBuyPrice or the animation methods find no rows to touch.
		foreach (GameObject item in m_CoinListShopItemGameObject)
		{
			GameObject objToDestroy = item;
			GameObject.DestroyImmediate(objToDestroy);
		}
		foreach (GameObject item in m_ReRollListShopItemGameObject)
		{
			GameObject objToDestroy = item;
			GameObject.DestroyImmediate(objToDestroy);
		}
		m_CoinListShopItemGameObject.Clear();
		m_ReRollListShopItemGameObject.Clear();
	}
    public void changeBuyPrice()
    {
        // Number of cached product IDs; GetInt returns 0 when the key is missing, so the inner
        // loops never run and rows keep the values set in Init.
        int products = PlayerPrefs.GetInt("Products");

        // cnt advances once per entry of the store list, pairing the row at index cnt with the
        // current item.
        int cnt = 0;
		if(m_CoinListShopItemGameObject != null)
		{
			foreach (CBoardItemAsPlatform item in CGameFSM.Instance.DataManager.m_lstOfStoreItem)
			{
				// Linear search over the keys ProductIds0 to ProductIds(products-1). Example:
				// products is 3 and ProductIds1 equals the item's identifier; j=0 fails, j=1
				// matches, the row's currency and price are overwritten, and break ends the
				// search.
				for (int j = 0; j < products; j++)
				{
					if (PlayerPrefs.HasKey("ProductIds" + j) && PlayerPrefs.GetString("ProductIds" + j).Equals(item.ItemIdentifier))
					{
						m_CoinListShopItemGameObject[cnt].GetComponent<CShopItem>().m_CurrencyType.text = CGameFSM.Instance.DataManager.getProductCurrencyCode(item.ItemIdentifier);
						m_CoinListShopItemGameObject[cnt].GetComponent<CShopItem>().m_Buy.text = CGameFSM.Instance.DataManager.getProductPrice(item.ItemIdentifier).ToString();
						Debug.Log(item.ItemIdentifier  + "Price:"+ CGameFSM.Instance.DataManager.getProductPrice(item.ItemIdentifier).ToString());
						break;
					}
				}
				cnt++;
			}
		}

		// Reset so the reroll rows are paired from index 0.
		cnt = 0;
		if(m_ReRollListShopItemGameObject != null)
		{
			foreach (CBoardItemAsPlatform item in CGameFSM.Instance.DataManager.m_lstOfReRollItem)
			{
				for (int j = 0; j < products; j++)
				{
					if (PlayerPrefs.HasKey("ProductIds" + j) && PlayerPrefs.GetString("ProductIds" + j).Equals(item.ItemIdentifier))
					{
						m_ReRollListShopItemGameObject[cnt].GetComponent<CShopItem>().m_CurrencyType.text = CGameFSM.Instance.DataManager.getProductCurrencyCode(item.ItemIdentifier);
						m_ReRollListShopItemGameObject[cnt].GetComponent<CShopItem>().m_Buy.text = CGameFSM.Instance.DataManager.getProductPrice(item.ItemIdentifier).ToString();

						break;
					}
				}
				cnt++;
			}
		}

    }


	public override void PlayEntryAnimation()
	{
		//Call Base Class Functionality
		base.PlayEntryAnimation();
    }
	
	public override void PlayExitAnimation()
	{
		//Call Base Class Functionality
		base.PlayExitAnimation();
	}

	/// <summary>
	/// Destroys the rows at once, then plays the exit animation, and waits m_DelayExitTime before
	/// leaving the page.
	/// </summary>
	public void OnBackClick()
	{
		foreach (GameObject item in m_CoinListShopItemGameObject)
		{
			GameObject objToDestroy = item;
			GameObject.DestroyImmediate(objToDestroy);
		}
		foreach (GameObject item in m_ReRollListShopItemGameObject)
		{
			GameObject objToDestroy = item;
			GameObject.DestroyImmediate(objToDestroy);
		}

        
		PlayExitAnimation();

        CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
		LeanTween.delayedCall(m_DelayExitTime, () => {

            Dictionary<string, object> _BackClickParameters = new Dictionary<string, object>();
            // Logs the profile level plus one, the coin count as context and Store as the tier.
            _BackClickParameters.Add ("level", CGameFSM.Instance.DataManager.m_userProfile.m_Level + 1);
            _BackClickParameters.Add ("context", CGameFSM.Instance.DataManager.m_userProfile.m_Coins);
            _BackClickParameters.Add ("tier1", "Store");
            CGameFSM.Instance.DataManager.LogSwrveAction("action.back_to_main_menu", _BackClickParameters);

            // Hides this page, then routes to the menu of the current game mode; any mode not
            // listed falls back to the main menu.
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.MORECOINMENU_PAGE);
            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.COMPUTER)
            {
                GameFSM.ChangeToComputerMenu();
            }
            else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LOCAL_PLAYER)
            {
                GameFSM.ChangeToLoacalPlayerMenu();
            }
            else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER)
            {
                GameFSM.ChangeToMultiPlayerMenu();
            }
            else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.PLAY_WITH_FRIEND)
            {
                GameFSM.ChangeToPlayWithFriend();
            }
            else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.TOURNAMENT)
            {
                GameFSM.ChangeToTournamentMenuPage();
            }
            else
            {
                GameFSM.ChangeToMainMenu();
            }
        });
	}
    /// <summary>
    /// Tab 0 selects coins and any other value selects rerolls; each branch sets the scroll
    /// content, panel, store object and normal or gray tab graphics to opposite states.
    /// </summary>
    public void SelectTab(int a_tabID)
    {
        
            if (a_tabID == 0)
            {

             
                myScrollRect.content = Coin;
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                m_CoinPanelParent.SetActive(true);
                m_ReRollPanelParent.SetActive(false);

				m_coinTabNormal.SetActive(true);
				m_coinTabGray.SetActive(false);

				m_CoinStore.SetActive (true);
				m_RerollStore.SetActive (false);

				m_RerollTabGray.SetActive(true);
				m_RerollTabNormal.SetActive(false);

            }
            else
            {
              
                CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1f, 1f);
                myScrollRect.content = Reroll;
                m_CoinPanelParent.SetActive(false);
                m_ReRollPanelParent.SetActive(true);

				m_coinTabNormal.SetActive(false);
				m_coinTabGray.SetActive(true);

				m_RerollTabGray.SetActive(false);
				m_RerollTabNormal.SetActive(true);

				m_CoinStore.SetActive (false);
				m_RerollStore.SetActive (true);
            }
        
    }
    public void PlayStoreItemAnimation()
	{
		// Coin rows appear one by one with a stagger, while reroll rows below are shown at once
		// without animation.
		for (int i = 0; i < m_CoinListShopItemGameObject.Count; i++) {
			GameObject shopItem = m_CoinListShopItemGameObject [i];
			// Delay starts at 0.4 s and grows 0.1 s per row: the row at index 2 appears at 0.4 +
			// 0.2 = 0.6 s.
			float delay = 0.4f + (i * 0.1f);
				// shopItem is declared inside the loop, so each delayed call activates its own
				// row.
				LeanTween.delayedCall (delay, () => {
					shopItem.SetActive (true);
					shopItem.GetComponent<Animator> ().Play ("Coin_TAB_Anim");
				});

		}
		for (int i = 0; i < m_ReRollListShopItemGameObject.Count; i++) {
			GameObject shopItem = m_ReRollListShopItemGameObject [i];
			shopItem.SetActive (true);
		}

	}
		
	/// <summary>
	/// Mirror of PlayStoreItemAnimation: reroll rows are staggered with the same timings and coin
	/// rows are shown at once.
	/// </summary>
	public void PlayReRollItemAnimation()
	{
		for (int i = 0; i < m_ReRollListShopItemGameObject.Count; i++)
		{
			GameObject shopItem = m_ReRollListShopItemGameObject [i];
			float delay = 0.4f + (i * 0.1f);
			LeanTween.delayedCall (delay, () => {
				shopItem.SetActive (true);
				shopItem.GetComponent<Animator> ().Play ("ReRoll_TAB_Anim");
			});
		}
		for (int i = 0; i < m_CoinListShopItemGameObject.Count; i++) {
			GameObject shopItem = m_CoinListShopItemGameObject [i];
			shopItem.SetActive (true);
		}
	}
}
