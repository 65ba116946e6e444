using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The level's HUD: the coin count, the input screen and the level-clear screen.
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager Instance;

    public InputScreen inputScreen;

    [SerializeField] private Text m_CoinText;
    [SerializeField] private GameObject m_LevelClearScreen;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        // Single player shows the saved total; multiplayer counts the level's coins only.
        if (CatSimulator.GameManager.Instance.GameMode == CatSimulator.GameMode.SinglePlayer)
            UpdateCoin();
        else
            UpdateCurrentLevelCoin();
    }

    public void UpdateCoin()
    {
        m_CoinText.text = PlayerManager.Instance.playerData.coins.ToString();
    }

    public void UpdateCurrentLevelCoin()
    {
        m_CoinText.text = PlayerManager.Instance.currentLevelCoins.ToString();
    }

    public void LoadLevel(string levelName)
    {
        SceneManager.LoadScene(levelName);
    }

    public void LevelClear()
    {
        m_LevelClearScreen.SetActive(true);
    }
}
