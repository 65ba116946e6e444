/*
 * Holds one level button's parts, and on enable switches on as many star objects as the stars
 * saved for its 1-based level.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayButton : MonoBehaviour
{
	public Text coinNeeded;
    public GameObject lockedGameObj;
    public GameObject starGameObj;

    public GameObject[] stars;

    public int level;

	void OnEnable()
	{
		SetStars();
	}

	void SetStars()
	{
		for (int i = 0; i < PlayerManager.Instance.playerData.level[level - 1].starsEarned; i++)
		{
			stars[i].SetActive(true);
		}
	}
}
