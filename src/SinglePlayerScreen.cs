/*
 * Level-select screen that, on start, shows each level button as locked or unlocked, with its
 * unlock cost and earned stars. Clicking a button spends coins to unlock the level, loads an
 * already unlocked level, or shows a not-enough-coins panel. The coin label is refreshed each time
 * the screen is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class SinglePlayerScreen : ScreenBase
{
    [SerializeField] private Animator       m_PlayButtonAnimator;
    [SerializeField] private PlayButton[]   m_PlayButton;
    [SerializeField] private GameObject     m_NotEnoughCoins;
	[SerializeField] private Text		    m_CoinValue;

	void OnEnable()
	{
		UpdateCoinValue();
	}

	void Start()
	{
		SetPlayButtons();
	}

    /// <summary>
    /// Button i is paired with level[i], so m_PlayButton must not be longer than the level list;
    /// this runs only in Start, so OnPlayButtonClick updates an unlocked button itself.
    /// </summary>
    void SetPlayButtons()
    {
        for (int i = 0; i < m_PlayButton.Length; i++)
        {
            m_PlayButton[i].lockedGameObj.SetActive(!PlayerManager.Instance.playerData.level[i].isLevelUnlocked);
            m_PlayButton[i].starGameObj.SetActive(PlayerManager.Instance.playerData.level[i].isLevelUnlocked);
            m_PlayButton[i].coinNeeded.text = PlayerManager.Instance.playerData.level[i].coinsRequired.ToString();

            // Stars are only switched on here, never off.
            for (int j = 0; j < PlayerManager.Instance.playerData.level[i].starsEarned; j++)
            {
                m_PlayButton[i].stars[j].SetActive(true);
            }
        }
    }

    void PlayAnimation(bool forward)
    {
        m_PlayButtonAnimator.SetBool("Forward", forward);
    }

    /// <summary>
    /// The level argument is 1-based, so level 1 reads level[0]. A locked, affordable level is
    /// unlocked on the first click without loading, and a second click loads it; for example, a
    /// cost of 50 with 80 coins leaves 30.
    /// </summary>
    public void OnPlayButtonClick(int level)
    {
        if (PlayerManager.Instance.playerData.level[level - 1].coinsRequired <= PlayerManager.Instance.playerData.coins && !PlayerManager.Instance.playerData.level[level - 1].isLevelUnlocked)
        {
            PlayerManager.Instance.playerData.coins -= PlayerManager.Instance.playerData.level[level - 1].coinsRequired;
            PlayerManager.Instance.playerData.level[level - 1].isLevelUnlocked = true;

            m_PlayButton[level - 1].lockedGameObj.SetActive(!PlayerManager.Instance.playerData.level[level - 1].isLevelUnlocked);
            m_PlayButton[level - 1].starGameObj.SetActive(PlayerManager.Instance.playerData.level[level - 1].isLevelUnlocked);
            m_PlayButton[level - 1].coinNeeded.text = PlayerManager.Instance.playerData.level[level - 1].coinsRequired.ToString();

            UpdateCoinValue();
            PlayerManager.Instance.SaveData();
        }
        else if(PlayerManager.Instance.playerData.level[level - 1].isLevelUnlocked)
        {
        	// The loading screen is requested with no wait, and the level number is stored on
        	// PlayerManager before the scene load starts.
        	OnToggleScreen(ScreenType.Loading, true, 0.0f);
        	PlayerManager.Instance.currentLevelNo = level;
            MenuManager.Instance.LoadLevel(PlayerManager.Instance.playerData.level[level - 1].levelName);
        }
        else
        {
        	// Reached only for a locked level that costs more than the current coins.
        	m_NotEnoughCoins.SetActive(true);
        }
    }

    void UpdateCoinValue()
    {
    	m_CoinValue.text = PlayerManager.Instance.playerData.coins.ToString();
    }

    public void OnBackButtonClick()
    {
        // Animates the play buttons out, then shows Home and hides this screen after 1.5 seconds
        // each.
        PlayAnimation(false);
        OnToggleScreen(ScreenType.Home, true, 1.5f);
        OnToggleScreen(ScreenType.SinglePlayer, false, 1.5f);
    }
}
