using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows and hides the menu's screens when a screen asks, after the wait it gives.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public static MenuManager Instance;

    /// <summary>
    /// Indexed by ScreenType.
    /// </summary>
    [SerializeField] private GameObject[] m_Screens;

    private void Awake()
    {
        Instance = this;
    }

    private void OnEnable()
    {
        ScreenBase.ToggleScreen += OnToggleScreen;
    }

    private void OnDisable()
    {
        ScreenBase.ToggleScreen -= OnToggleScreen;
    }

    private void OnToggleScreen(ScreenType screenType, bool toggle, float waitTime)
    {
        StartCoroutine(WaitAndToggleScreen(screenType, toggle, waitTime));
    }

    IEnumerator WaitAndToggleScreen(ScreenType screenType, bool toggle, float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        m_Screens[(int)screenType].SetActive(toggle);
    }

    public void LoadLevel(string levelName)
    {
        SceneManager.LoadScene(levelName);
    }
}
