using System.IO;
using UnityEngine;

/// <summary>
/// Holds the player's data across scenes, saves and loads it, and counts the objectives of the
/// level in play.
/// </summary>
public class PlayerManager : MonoBehaviour
{
    public static PlayerManager Instance;

    public PlayerData playerData;
    public float currentLevelCoins;
    /// <summary>
    /// 1-based; level n is playerData.level[n - 1].
    /// </summary>
    public int currentLevelNo;

    private int[] m_ObjectiveProgress;

    private string SavePath { get { return Path.Combine(Application.persistentDataPath, "PlayerData.json"); } }

    private void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);

        // A new player starts from the defaults shipped in Resources.
        if (File.Exists(SavePath))
            playerData = JsonUtility.FromJson<PlayerData>(File.ReadAllText(SavePath));
        else
            playerData = JsonUtility.FromJson<PlayerData>(Resources.Load<TextAsset>("PlayerData").text);
    }

    public void SaveData()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(SavePath, JsonUtility.ToJson(playerData));
    }

    /// <summary>
    /// Clears the level in play: its coins and objective progress.
    /// </summary>
    public void ResetData()
    {
        currentLevelCoins = 0.0f;
        m_ObjectiveProgress = null;
    }

    /// <summary>
    /// Counts one of type for the current single-player level. Each objective reaching its count
    /// earns a star; the best is kept, and all done clears the level.
    /// </summary>
    public void CheckObjective(ObjectiveType type)
    {
        if (CatSimulator.GameManager.Instance.GameMode != CatSimulator.GameMode.SinglePlayer)
            return;

        Level level = playerData.level[currentLevelNo - 1];
        if (m_ObjectiveProgress == null)
            m_ObjectiveProgress = new int[level.objectives.Length];

        for (int i = 0; i < level.objectives.Length; i++)
        {
            if (level.objectives[i].type != type || m_ObjectiveProgress[i] >= level.objectives[i].count)
                continue;

            m_ObjectiveProgress[i]++;
            if (m_ObjectiveProgress[i] < level.objectives[i].count)
                return;

            int stars = 0;
            for (int j = 0; j < level.objectives.Length; j++)
            {
                if (m_ObjectiveProgress[j] >= level.objectives[j].count)
                    stars++;
            }

            if (stars > level.starsEarned)
            {
                level.starsEarned = stars;
                SaveData();
            }

            if (stars == level.objectives.Length)
                UIManager.Instance.LevelClear();
            return;
        }
    }
}
