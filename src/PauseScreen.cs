/*
 * Pause menu buttons: each resets player data, then reloads the current level by name or loads the
 * main menu.
 */
using UnityEngine;

public class PauseScreen : MonoBehaviour
{
    public void OnRestartClick()
    {
        PlayerManager.Instance.ResetData();
        // currentLevelNo counts from 1, so level 1 reads entry 0.
        UIManager.Instance.LoadLevel(PlayerManager.Instance.playerData.level[PlayerManager.Instance.currentLevelNo - 1].levelName);
    }

    public void OnMenuClick()
    {
        PlayerManager.Instance.ResetData();
        UIManager.Instance.LoadLevel("MainMenu");
    }
}
