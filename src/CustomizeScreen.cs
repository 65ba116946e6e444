/*
 * Runs the cat customization screen across seven categories: cat skin, friend, clothes, hats,
 * goggles, collars and pendants. The player steps through a category's items as a live preview,
 * buys items with coins, and applies an owned item as the saved choice. Each category button first
 * calls ResetCustomization, which clears every mode flag and restores the preview to the saved
 * choices, and then sets its own flag. After any category click, only that category's flag is
 * true, so the Next, Previous, Buy and OK handlers act on that category alone. Preview indices
 * live in this class, while saved choices, prices, ownership and coins live in
 * PlayerManager.Instance.playerData and are persisted through SaveData.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Derives from Outfit, which supplies the m_Hats, m_Goggles, m_Collars and m_Pendants object
/// arrays and the SetOutfit method used for the accessory previews.
/// </summary>
public class CustomizeScreen : Outfit
{
	[SerializeField] private Animator		 m_CatChangeAnimator;
	[SerializeField] private Animator		 m_CatAccessoriesAnimator;
	/// <summary>
	/// One material previews two categories: its main texture shows the cat skin and its _BlendTex1
	/// slot shows the cloth.
	/// </summary>
	[SerializeField] private Material	     m_CatMaterial;
	[SerializeField] private Material	     m_FriendMaterial;
	/// <summary>
	/// The friend object is visible only in friend mode: OnFriendClick switches it on and
	/// ResetCustomization switches it off.
	/// </summary>
	[SerializeField] private GameObject		 m_FriendCat;
	/// <summary>
	/// These arrays are indexed by the same numbers as the matching playerData item lists, and
	/// their lengths set the wrap-around range when cycling; saved indices must stay below these
	/// lengths.
	/// </summary>
	[SerializeField] private Texture[]       m_CatTextures;
	[SerializeField] private Texture[]       m_FriendTextures;
	[SerializeField] private Texture[]       m_ClothTextures;

	/// <summary>
	/// Mode flags that decide which category the Next, Previous, Buy and OK handlers work on;
	/// ResetCustomization clears all seven.
	/// </summary>
	public bool  m_IsCatClick;
	public bool  m_IsFriendClick;
	public bool  m_IsClothesClick;
	public bool  m_IsHatsClick;
	public bool  m_IsGogglesClick;
	public bool  m_IsCollarsClick;
	public bool  m_IsPendantsClick;

	/// <summary>
	/// Index of the item being previewed in each category; it differs from the saved index in
	/// playerData until OK commits it.
	/// </summary>
	public int   m_CurrentCat;
	public int   m_CurrentFriend;
	public int   m_CurrentCloth;
	public int   m_CurrentHat;
	public int   m_CurrentGoggle;
	public int   m_CurrentCollar;
	public int   m_CurrentPendant;

	[SerializeField] private GameObject      m_ApplyButton;
	[SerializeField] private GameObject      m_BuyButton;
	[SerializeField] private Text			 m_Price;
	[SerializeField] private Text			 m_Coin;
    /// <summary>
    /// Shown when a purchase fails; nothing in this class hides it again.
    /// </summary>
    [SerializeField] private GameObject      m_NotEnoughCoins;

	/// <summary>
	/// Every time the screen is shown, the preview is reset to the saved state, the coin label is
	/// refreshed and the enter animation plays forward.
	/// </summary>
	void OnEnable()
	{
		ResetCustomization();
		m_Coin.text = PlayerManager.Instance.playerData.coins.ToString();
		PlayAnimation(true);
	}

	void OnDisable()
	{

	}

	/// <summary>
	/// Start runs after the first OnEnable, so on first show the reset happens twice.
	/// </summary>
	void Start()
	{
		ResetCustomization();
	}

	/// <summary>
	/// Shows Apply only when the previewed item is owned and is not already the saved choice; for
	/// example, with saved hat 2, previewing owned hat 3 shows Apply and previewing hat 2 hides it.
	/// With no flag set, nothing changes.
	/// </summary>
	void SetApplyButton()
	{
		if (m_IsCatClick)
		{
			// A saved value of -1, left by OnBuyClick, never equals a preview index, so Apply
			// shows for item 0 right after buying it.
			if (PlayerManager.Instance.playerData.customizableItem.cat[m_CurrentCat].isPurchased &&
				m_CurrentCat != PlayerManager.Instance.playerData.currentCat)
			{
				m_ApplyButton.SetActive(true);
			}
			else
			{
				m_ApplyButton.SetActive(false);
			}
		}

		if (m_IsFriendClick)
		{
			if (PlayerManager.Instance.playerData.customizableItem.friends[m_CurrentFriend].isPurchased &&
				m_CurrentFriend != PlayerManager.Instance.playerData.currentFriend)
			{
				m_ApplyButton.SetActive(true);
			}
			else
			{
				m_ApplyButton.SetActive(false);
			}
		}

        if (m_IsClothesClick)
        {
            Debug.Log("CLOTHES -> " + m_CurrentCloth + "  " + PlayerManager.Instance.playerData.currentcloth);

            if (PlayerManager.Instance.playerData.customizableItem.clothes[m_CurrentCloth].isPurchased &&
                m_CurrentCloth != PlayerManager.Instance.playerData.currentcloth)
            {
                m_ApplyButton.SetActive(true);
            }
            else
            {
                m_ApplyButton.SetActive(false);
            }
        }

		if (m_IsHatsClick)
		{
			if (PlayerManager.Instance.playerData.customizableItem.hats[m_CurrentHat].isPurchased &&
				m_CurrentHat != PlayerManager.Instance.playerData.currentHat)
			{
				m_ApplyButton.SetActive(true);
			}
			else
			{
				m_ApplyButton.SetActive(false);
			}
		}

		if (m_IsGogglesClick)
		{
			if (PlayerManager.Instance.playerData.customizableItem.goggles[m_CurrentGoggle].isPurchased &&
				m_CurrentGoggle != PlayerManager.Instance.playerData.currentGoggle)
			{
				m_ApplyButton.SetActive(true);
			}
			else
			{
				m_ApplyButton.SetActive(false);
			}
		}

		if (m_IsCollarsClick)
		{
			if (PlayerManager.Instance.playerData.customizableItem.collars[m_CurrentCollar].isPurchased &&
				m_CurrentCollar != PlayerManager.Instance.playerData.currentCollar)
			{
				m_ApplyButton.SetActive(true);
			}
			else
			{
				m_ApplyButton.SetActive(false);
			}
		}

		if (m_IsPendantsClick)
		{
			if (PlayerManager.Instance.playerData.customizableItem.pendants[m_CurrentPendant].isPurchased &&
				m_CurrentPendant != PlayerManager.Instance.playerData.currentPendant)
			{
				m_ApplyButton.SetActive(true);
			}
			else
			{
				m_ApplyButton.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Shows Buy with the price only for an item that costs more than zero and is not owned, so a
	/// zero-price item never shows Buy; the price label keeps its old text when Buy is hidden.
	/// </summary>
	void SetBuyButton()
	{
		if (m_IsCatClick)
		{
			if (PlayerManager.Instance.playerData.customizableItem.cat[m_CurrentCat].price > 0 &&
				!PlayerManager.Instance.playerData.customizableItem.cat[m_CurrentCat].isPurchased)
			{
				m_BuyButton.SetActive(true);
                m_Price.text = PlayerManager.Instance.playerData.customizableItem.cat[m_CurrentCat].price.ToString();
			}
			else
			{
				m_BuyButton.SetActive(false);
			}
		}

		if (m_IsFriendClick)
		{
			if (PlayerManager.Instance.playerData.customizableItem.friends[m_CurrentFriend].price > 0 &&
				!PlayerManager.Instance.playerData.customizableItem.friends[m_CurrentFriend].isPurchased)
			{
				m_BuyButton.SetActive(true);
				m_Price.text = PlayerManager.Instance.playerData.customizableItem.friends[m_CurrentFriend].price.ToString();
			}
			else
			{
				m_BuyButton.SetActive(false);
			}
		}

        if (m_IsClothesClick)
        {
            if (PlayerManager.Instance.playerData.customizableItem.clothes[m_CurrentCloth].price > 0 &&
                !PlayerManager.Instance.playerData.customizableItem.clothes[m_CurrentCloth].isPurchased)
            {
                m_BuyButton.SetActive(true);
                m_Price.text = PlayerManager.Instance.playerData.customizableItem.clothes[m_CurrentCloth].price.ToString();
            }
            else
            {
                m_BuyButton.SetActive(false);
            }
        }

		if (m_IsHatsClick)
		{
			if (PlayerManager.Instance.playerData.customizableItem.hats[m_CurrentHat].price > 0 &&
				!PlayerManager.Instance.playerData.customizableItem.hats[m_CurrentHat].isPurchased)
			{
				m_BuyButton.SetActive(true);
				m_Price.text = PlayerManager.Instance.playerData.customizableItem.hats[m_CurrentHat].price.ToString();
			}
			else
			{
				m_BuyButton.SetActive(false);
			}
		}

		if (m_IsGogglesClick)
		{
			if (PlayerManager.Instance.playerData.customizableItem.goggles[m_CurrentGoggle].price > 0 &&
				!PlayerManager.Instance.playerData.customizableItem.goggles[m_CurrentGoggle].isPurchased)
			{
				m_BuyButton.SetActive(true);
				m_Price.text = PlayerManager.Instance.playerData.customizableItem.goggles[m_CurrentGoggle].price.ToString();
			}
			else
			{
				m_BuyButton.SetActive(false);
			}
		}

		if (m_IsCollarsClick)
		{
			if (PlayerManager.Instance.playerData.customizableItem.collars[m_CurrentCollar].price > 0 &&
				!PlayerManager.Instance.playerData.customizableItem.collars[m_CurrentCollar].isPurchased)
			{
				m_BuyButton.SetActive(true);
				m_Price.text = PlayerManager.Instance.playerData.customizableItem.collars[m_CurrentCollar].price.ToString();
			}
			else
			{
				m_BuyButton.SetActive(false);
			}
		}

		if (m_IsPendantsClick)
		{
			if (PlayerManager.Instance.playerData.customizableItem.pendants[m_CurrentPendant].price > 0 &&
				!PlayerManager.Instance.playerData.customizableItem.pendants[m_CurrentPendant].isPurchased)
			{
				m_BuyButton.SetActive(true);
				m_Price.text = PlayerManager.Instance.playerData.customizableItem.pendants[m_CurrentPendant].price.ToString();
			}
			else
			{
				m_BuyButton.SetActive(false);
			}
		}
	}

	public void OnCatClick()
	{
		// The reset just before turns a -1 saved value into 0, so the saved index read next is not
		// negative.
		ResetCustomization();
		m_IsCatClick  = true;

		m_CurrentCat  = PlayerManager.Instance.playerData.currentCat;
		m_CatMaterial.mainTexture = m_CatTextures[m_CurrentCat];

		SetApplyButton();
		SetBuyButton();
	}

	public void OnFriendClick()
	{
		ResetCustomization();
		m_IsFriendClick = true;
		m_FriendCat.SetActive(true);

		m_CurrentFriend = PlayerManager.Instance.playerData.currentFriend;
		m_FriendMaterial.mainTexture = m_FriendTextures[m_CurrentFriend];

		SetApplyButton();
		SetBuyButton();
	}

	public void OnClothesClick()
	{
		ResetCustomization();
		m_IsClothesClick = true;

		m_CurrentCloth = PlayerManager.Instance.playerData.currentcloth;
		// Unlike ResetCustomization, a saved cloth of 0 here loads m_ClothTextures[0] into
		// _BlendTex1 instead of clearing the slot.
		m_CatMaterial.SetTexture("_BlendTex1", m_ClothTextures[m_CurrentCloth]);

        SetApplyButton();
        SetBuyButton();
	}

	public void OnHatsClick()
	{
		ResetCustomization();
		m_IsHatsClick = true;

		m_CurrentHat  = PlayerManager.Instance.playerData.currentHat;
		// Only the saved hat is switched on here, and the other hat objects are left as they are;
		// Next and Previous switch all of them off before switching one on.
		m_Hats[m_CurrentHat].SetActive(true);

		SetApplyButton();
		SetBuyButton();
	}

	public void OnGogglesClick()
	{
		ResetCustomization();
		m_IsGogglesClick = true;

		m_CurrentGoggle  = PlayerManager.Instance.playerData.currentGoggle;
		m_Goggles[m_CurrentGoggle].SetActive(true);

		SetApplyButton();
		SetBuyButton();
	}

	public void OnCollarsClick()
	{
		ResetCustomization();
		m_IsCollarsClick = true;

		m_CurrentCollar = PlayerManager.Instance.playerData.currentCollar;
		m_Collars[m_CurrentCollar].SetActive(true);

		SetApplyButton();
		SetBuyButton();
	}

	public void OnPendantsClick()
	{
		ResetCustomization();
		m_IsPendantsClick = true;

		m_CurrentPendant = PlayerManager.Instance.playerData.currentPendant;
		m_Pendants[m_CurrentPendant].SetActive(true);

		SetApplyButton();
		SetBuyButton();
	}

	/// <summary>
	/// Advances the preview in the active category, wrapping past the last item back to 0; for
	/// example, with 4 cat textures, index 3 becomes 4, which is greater than 3, so it resets to 0.
	/// Both buttons are then re-evaluated for the new item.
	/// </summary>
	public void OnNextSelectionClick()
	{
		if (m_IsCatClick)
		{
			m_CurrentCat++;

			if (m_CurrentCat > m_CatTextures.Length - 1)
			{
				m_CurrentCat = 0;
			}

			m_CatMaterial.mainTexture = m_CatTextures[m_CurrentCat];
		}

		if (m_IsFriendClick)
		{
			m_CurrentFriend++;

			if (m_CurrentFriend > m_FriendTextures.Length - 1)
			{
				m_CurrentFriend = 0;
			}

			m_FriendMaterial.mainTexture = m_FriendTextures[m_CurrentFriend];
		}

        if (m_IsClothesClick)
        {
            m_CurrentCloth++;

            if (m_CurrentCloth > m_ClothTextures.Length - 1)
            {
                m_CurrentCloth = 0;
            }

            m_CatMaterial.SetTexture("_BlendTex1", m_ClothTextures[m_CurrentCloth]);
        }

		if (m_IsHatsClick)
		{
			m_CurrentHat++;

			if (m_CurrentHat > m_Hats.Length - 1)
			{
				m_CurrentHat = 0;
			}

			// Every object in the category is switched off first so only the newly chosen
			// accessory stays visible.
			for (int i = 0; i < m_Hats.Length; i++)
			{
				m_Hats[i].SetActive(false);
			}

			m_Hats[m_CurrentHat].SetActive(true);
		}

		if (m_IsGogglesClick)
		{
			m_CurrentGoggle++;

			if (m_CurrentGoggle > m_Goggles.Length - 1)
			{
				m_CurrentGoggle = 0;
			}

			for (int i = 0; i < m_Goggles.Length; i++)
			{
				m_Goggles[i].SetActive(false);
			}

			m_Goggles[m_CurrentGoggle].SetActive(true);
		}

		if (m_IsCollarsClick)
		{
			m_CurrentCollar++;

			if (m_CurrentCollar > m_Collars.Length - 1)
			{
				m_CurrentCollar = 0;
			}

			for (int i = 0; i < m_Collars.Length; i++)
			{
				m_Collars[i].SetActive(false);
			}

			m_Collars[m_CurrentCollar].SetActive(true);
		}

		if (m_IsPendantsClick)
		{
			m_CurrentPendant++;

			if (m_CurrentPendant > m_Pendants.Length - 1)
			{
				m_CurrentPendant = 0;
			}

			for (int i = 0; i < m_Pendants.Length; i++)
			{
				m_Pendants[i].SetActive(false);
			} 

			m_Pendants[m_CurrentPendant].SetActive(true);
		}

        SetApplyButton();
        SetBuyButton();
	}

	/// <summary>
	/// Mirror of OnNextSelectionClick: steps back and wraps below 0 to the last index, so with 5
	/// hats, index 0 goes to 4.
	/// </summary>
	public void OnPreviousSelectionClick()
	{
		if (m_IsCatClick)
		{
			m_CurrentCat--;

			if (m_CurrentCat < 0)
			{
				m_CurrentCat = m_CatTextures.Length - 1;
			}

			m_CatMaterial.mainTexture = m_CatTextures[m_CurrentCat];
		}

		if (m_IsFriendClick)
		{
			m_CurrentFriend--;

			if (m_CurrentFriend < 0)
			{
				m_CurrentFriend = m_FriendTextures.Length - 1;
			}

			m_FriendMaterial.mainTexture = m_FriendTextures[m_CurrentFriend];
		}

        if (m_IsClothesClick)
        {
            m_CurrentCloth--;

            if (m_CurrentCloth < 0)
            {
                m_CurrentCloth = m_ClothTextures.Length - 1;
            }

            m_CatMaterial.SetTexture("_BlendTex1", m_ClothTextures[m_CurrentCloth]);
        }

		if (m_IsHatsClick)
		{
			m_CurrentHat--;

			if (m_CurrentHat < 0)
			{
				m_CurrentHat = m_Hats.Length - 1;
			}

			for (int i = 0; i < m_Hats.Length; i++)
			{
				m_Hats[i].SetActive(false);
			}

			m_Hats[m_CurrentHat].SetActive(true);
		}

		if (m_IsGogglesClick)
		{
			m_CurrentGoggle--;

			if (m_CurrentGoggle < 0)
			{
				m_CurrentGoggle = m_Goggles.Length - 1;
			}

			for (int i = 0; i < m_Goggles.Length; i++)
			{
				m_Goggles[i].SetActive(false);
			}

			m_Goggles[m_CurrentGoggle].SetActive(true);
		}

		if (m_IsCollarsClick)
		{
			m_CurrentCollar--;

			if (m_CurrentCollar < 0)
			{
				m_CurrentCollar = m_Collars.Length - 1;
			}

			for (int i = 0; i < m_Collars.Length; i++)
			{
				m_Collars[i].SetActive(false);
			}

			m_Collars[m_CurrentCollar].SetActive(true);
		}

		if (m_IsPendantsClick)
		{
			m_CurrentPendant--;

			if (m_CurrentPendant < 0)
			{
				m_CurrentPendant = m_Pendants.Length - 1;
			}

			for (int i = 0; i < m_Pendants.Length; i++)
			{
				m_Pendants[i].SetActive(false);
			} 

			m_Pendants[m_CurrentPendant].SetActive(true);
		}

        SetApplyButton();
        SetBuyButton();
	}

	/// <summary>
	/// Buys the previewed item when coins &gt;= price, so spending the exact balance is allowed;
	/// for example, 120 coins and a price of 100 leave 20. The item is marked owned and Buy is
	/// hidden. Otherwise the not-enough-coins panel is shown.
	/// </summary>
	public void OnBuyClick()
	{
		if (m_IsCatClick)
		{
			if (PlayerManager.Instance.playerData.coins >= PlayerManager.Instance.playerData.customizableItem.cat[m_CurrentCat].price)
			{
				PlayerManager.Instance.playerData.coins -= PlayerManager.Instance.playerData.customizableItem.cat[m_CurrentCat].price;
				PlayerManager.Instance.playerData.customizableItem.cat[m_CurrentCat].isPurchased = true;

				// When item 0 is bought while the saved choice is also 0, the saved choice becomes
				// -1 so SetApplyButton sees them as different and offers Apply; ResetCustomization
				// maps -1 back to 0.
				if (m_CurrentCat == 0 && PlayerManager.Instance.playerData.currentCat == 0)
				{
					PlayerManager.Instance.playerData.currentCat = -1;
				}

				m_BuyButton.SetActive(false);
			}
			else
			{
				m_NotEnoughCoins.SetActive(true);
			}
		}

		if (m_IsFriendClick)
		{
			if (PlayerManager.Instance.playerData.coins >= PlayerManager.Instance.playerData.customizableItem.friends[m_CurrentFriend].price)
			{
				PlayerManager.Instance.playerData.coins -= PlayerManager.Instance.playerData.customizableItem.friends[m_CurrentFriend].price;
				PlayerManager.Instance.playerData.customizableItem.friends[m_CurrentFriend].isPurchased = true;

				if (m_CurrentFriend == 0 && PlayerManager.Instance.playerData.currentFriend == 0)
				{
					PlayerManager.Instance.playerData.currentFriend = -1;
				}

				m_BuyButton.SetActive(false);
			}
			else
			{
				m_NotEnoughCoins.SetActive(true);
			}
		}

        if (m_IsClothesClick)
        {
            if (PlayerManager.Instance.playerData.coins >= PlayerManager.Instance.playerData.customizableItem.clothes[m_CurrentCloth].price)
            {
                PlayerManager.Instance.playerData.coins -= PlayerManager.Instance.playerData.customizableItem.clothes[m_CurrentCloth].price;
                PlayerManager.Instance.playerData.customizableItem.clothes[m_CurrentCloth].isPurchased = true;

				if (m_CurrentCloth == 0 && PlayerManager.Instance.playerData.currentcloth == 0)
				{
					PlayerManager.Instance.playerData.currentcloth = -1;
				}

                m_BuyButton.SetActive(false);
            }
            else
            {
                m_NotEnoughCoins.SetActive(true);
            }
        }

		if (m_IsHatsClick)
		{
			if (PlayerManager.Instance.playerData.coins >= PlayerManager.Instance.playerData.customizableItem.hats[m_CurrentHat].price)
			{
				PlayerManager.Instance.playerData.coins -= PlayerManager.Instance.playerData.customizableItem.hats[m_CurrentHat].price;
				PlayerManager.Instance.playerData.customizableItem.hats[m_CurrentHat].isPurchased = true;

				if (m_CurrentHat == 0 && PlayerManager.Instance.playerData.currentHat == 0)
				{
					PlayerManager.Instance.playerData.currentHat = -1;
				}

				m_BuyButton.SetActive(false);
			}
			else
			{
				m_NotEnoughCoins.SetActive(true);
			}
		}

		if (m_IsGogglesClick)
		{
			if (PlayerManager.Instance.playerData.coins >= PlayerManager.Instance.playerData.customizableItem.goggles[m_CurrentGoggle].price)
			{
				PlayerManager.Instance.playerData.coins -= PlayerManager.Instance.playerData.customizableItem.goggles[m_CurrentGoggle].price;
				PlayerManager.Instance.playerData.customizableItem.goggles[m_CurrentGoggle].isPurchased = true;

				if (m_CurrentGoggle == 0 && PlayerManager.Instance.playerData.currentGoggle == 0)
				{
					PlayerManager.Instance.playerData.currentGoggle = -1;
				}

				m_BuyButton.SetActive(false);
			}
			else
			{
				m_NotEnoughCoins.SetActive(true);
			}
		}

		if (m_IsCollarsClick)
		{
			if (PlayerManager.Instance.playerData.coins >= PlayerManager.Instance.playerData.customizableItem.collars[m_CurrentCollar].price)
			{
				PlayerManager.Instance.playerData.coins -= PlayerManager.Instance.playerData.customizableItem.collars[m_CurrentCollar].price;
				PlayerManager.Instance.playerData.customizableItem.collars[m_CurrentCollar].isPurchased = true;

				if (m_CurrentCollar == 0 && PlayerManager.Instance.playerData.currentCollar == 0)
				{
					PlayerManager.Instance.playerData.currentCollar = -1;
				}

				m_BuyButton.SetActive(false);
			}
			else
			{
				m_NotEnoughCoins.SetActive(true);
			}
		}

		if (m_IsPendantsClick)
		{
			if (PlayerManager.Instance.playerData.coins >= PlayerManager.Instance.playerData.customizableItem.pendants[m_CurrentPendant].price)
			{
				PlayerManager.Instance.playerData.coins -= PlayerManager.Instance.playerData.customizableItem.pendants[m_CurrentPendant].price;
				PlayerManager.Instance.playerData.customizableItem.pendants[m_CurrentPendant].isPurchased = true;

				if (m_CurrentPendant == 0 && PlayerManager.Instance.playerData.currentPendant == 0)
				{
					PlayerManager.Instance.playerData.currentPendant = -1;
				}

				m_BuyButton.SetActive(false);
			}
			else
			{
				m_NotEnoughCoins.SetActive(true);
			}
		}

		// Apply is re-evaluated but Buy is not, and the coin label and SaveData run on every call,
		// including a failed purchase.
		SetApplyButton();
		m_Coin.text = PlayerManager.Instance.playerData.coins.ToString();
		PlayerManager.Instance.SaveData();
	}

	/// <summary>
	/// Commits the previewed index of the active category as the saved choice, hides Apply and
	/// saves; ownership is not checked here, since SetApplyButton shows Apply only for owned items.
	/// </summary>
	public void OnOkButtonClick()
	{
		if (m_IsCatClick)
		{
			PlayerManager.Instance.playerData.currentCat = m_CurrentCat;
			m_ApplyButton.SetActive(false);
		}

		if (m_IsFriendClick)
		{
			PlayerManager.Instance.playerData.currentFriend = m_CurrentFriend;
			m_ApplyButton.SetActive(false);
		}

        if (m_IsClothesClick)
        {
        	PlayerManager.Instance.playerData.currentcloth = m_CurrentCloth;
         	m_ApplyButton.SetActive(false);
        }

		if (m_IsHatsClick)
		{
			PlayerManager.Instance.playerData.currentHat = m_CurrentHat;
			m_ApplyButton.SetActive(false);
		}

		if (m_IsGogglesClick)
		{
			PlayerManager.Instance.playerData.currentGoggle = m_CurrentGoggle;
			m_ApplyButton.SetActive(false);
		}

		if (m_IsCollarsClick)
		{
			PlayerManager.Instance.playerData.currentCollar = m_CurrentCollar;
			m_ApplyButton.SetActive(false);
		}

		if (m_IsPendantsClick)
		{
			PlayerManager.Instance.playerData.currentPendant = m_CurrentPendant;
			m_ApplyButton.SetActive(false);
		}

		PlayerManager.Instance.SaveData();
	}

	/// <summary>
	/// Resetting first drops any unsaved preview, then the screen animates out and asks through
	/// ScreenBase to show Home and hide Customize, each after 1.0 second.
	/// </summary>
	public void OnBackButtonClick()
	{
		ResetCustomization();
		PlayAnimation(false);
		OnToggleScreen(ScreenType.Home, true, 1.0f);
		OnToggleScreen(ScreenType.Customize, false, 1.0f);
	}

	/// <summary>
	/// Returns the screen to a neutral state: no category active, both action buttons hidden, all
	/// preview indices at 0, and the materials showing the saved cat, friend and cloth. Called from
	/// OnEnable, Start, every category click, Back, and HomeScreen.Start.
	/// </summary>
	public void ResetCustomization()
	{
		m_IsCatClick      = false;
		m_IsFriendClick   = false;
		m_IsClothesClick  = false;
		m_IsHatsClick     = false;
		m_IsGogglesClick  = false;
		m_IsCollarsClick  = false;
		m_IsPendantsClick = false;

		m_BuyButton.SetActive(false);
		m_ApplyButton.SetActive(false);

		m_CurrentCat 	   = 0;
		m_CurrentFriend    = 0;
		m_CurrentCloth     = 0;
		m_CurrentHat 	   = 0;
		m_CurrentGoggle    = 0;
		m_CurrentCollar    = 0;
		m_CurrentPendant   = 0;

		// -1 is the post-purchase marker set by OnBuyClick; it is mapped back to 0 before being
		// used as an array index below or by the category clicks.
		if(PlayerManager.Instance.playerData.currentCat == -1)
			PlayerManager.Instance.playerData.currentCat = 0;

		if(PlayerManager.Instance.playerData.currentFriend == -1)
			PlayerManager.Instance.playerData.currentFriend = 0;

		if(PlayerManager.Instance.playerData.currentcloth == -1)
			PlayerManager.Instance.playerData.currentcloth = 0;

		if(PlayerManager.Instance.playerData.currentHat == -1)
			PlayerManager.Instance.playerData.currentHat = 0;

		if(PlayerManager.Instance.playerData.currentGoggle == -1)
			PlayerManager.Instance.playerData.currentGoggle = 0;

		if(PlayerManager.Instance.playerData.currentCollar == -1)
			PlayerManager.Instance.playerData.currentCollar = 0;

		if(PlayerManager.Instance.playerData.currentPendant == -1)
			PlayerManager.Instance.playerData.currentPendant = 0;

		m_FriendCat.SetActive(false);
		// Both materials are set from saved indices, so these must be valid for the texture
		// arrays.
		m_CatMaterial.mainTexture    = m_CatTextures[PlayerManager.Instance.playerData.currentCat];
		m_FriendMaterial.mainTexture = m_FriendTextures[PlayerManager.Instance.playerData.currentFriend];

        // A saved cloth of 0 clears the blend slot to null rather than showing m_ClothTextures[0].
        if (PlayerManager.Instance.playerData.currentcloth == 0)
        {
            m_CatMaterial.SetTexture("_BlendTex1", null);
        }
        else
        {
        	m_CatMaterial.SetTexture("_BlendTex1", m_ClothTextures[PlayerManager.Instance.playerData.currentcloth]);
        }

		// SetOutfit runs last, after the saved indices have been brought back into range.
		SetOutfit();
	}

	/// <summary>
	/// Sets the Forward bool on both animators: true plays the screen in and false plays it out.
	/// </summary>
	void PlayAnimation(bool forward)
	{
		m_CatChangeAnimator.SetBool("Forward", forward);
		m_CatAccessoriesAnimator.SetBool("Forward", forward);
	}
}
