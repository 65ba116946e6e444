/*
 * Main menu screen that plays its enter animation and shows the coin balance whenever enabled. Its
 * buttons either switch screens through the ScreenBase event, hand fixed links to
 * Application.OpenURL, or save and quit.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeScreen : ScreenBase
{
	private Animator m_Animator;
	[SerializeField] private Animator m_RoundButtonAnimator;
	[SerializeField] private CustomizeScreen m_CustomizeScreen;

	[SerializeField] private Text	 m_CoinValue;    

	void Awake()
	{
		// The Animator is read from this same GameObject, so one must be attached.
		m_Animator = GetComponent<Animator>();
	}

	void OnEnable()
	{
		PlayAnimation(true);
		m_CoinValue.text = PlayerManager.Instance.playerData.coins.ToString();
	}

	void Start()
	{
		// Resets the customize screen once at startup so the cat materials show the saved skin,
		// friend and cloth before that screen is opened.
		m_CustomizeScreen.ResetCustomization();
		m_CoinValue.text = PlayerManager.Instance.playerData.coins.ToString();
	}

	void PlayAnimation(bool forward)
	{
		m_Animator.SetBool("Forward", forward);
		m_RoundButtonAnimator.SetBool("Forward", forward);
	}

	public void OnSinglePlayerClick()
	{
		// Each navigation button plays the menu backward and asks to show the target screen and
		// hide Home, both after 1.5 seconds.
		PlayAnimation(false);
		OnToggleScreen(ScreenType.SinglePlayer, true, 1.5f);
		OnToggleScreen(ScreenType.Home, false, 1.5f);
	}

	public void OnMultiplePlayerClick()
	{
		PlayAnimation(false);
		OnToggleScreen(ScreenType.Multiplayer, true, 1.5f);
		OnToggleScreen(ScreenType.Home, false, 1.5f);
	}

	public void OnCatCustomizeClick()
	{
		PlayAnimation(false);
		OnToggleScreen(ScreenType.Customize, true, 1.5f);
		OnToggleScreen(ScreenType.Home, false, 1.5f);
	}

	public void OnMoreGamesClick()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}

	public void OnInviteFriendClick()
	{
		Application.OpenURL("mailto:?subject=Play%20with%20me&body=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.example.catgame");
	}

	public void OnRateUsClick()
	{
		Application.OpenURL("market://details?id=com.example.catgame");
	}

	public void OnExitClick()
	{
		// Data is saved before quitting so this session's changes are kept.
		PlayerManager.Instance.SaveData();
		Application.Quit();
	}
}
