/*
 * On-screen controls for the player cat. CatController shows and hides the ATM and carpet buttons
 * and drives the jump slider, and the click handlers call back into GameManager's player cat. Meow
 * and high five play locally first, then in multiplayer are sent to other clients through CatRPC.
 */
using UnityEngine.UI;
using UnityEngine;

public class InputScreen : MonoBehaviour
{
    public Slider jumpSlider;
    public GameObject withdrawCashButtonGameObject;
    public GameObject scratchCarpetButtonGameObject;

    public void OnWithdrawCashClick()
    {
        CatSimulator.GameManager.Instance.playerCat.WithdrawCashFromAtm();
        // Hides the button after one use; CatController shows it again on the next entry while
        // points remain.
        withdrawCashButtonGameObject.SetActive(false);
    }

    public void OnScratchCarpetClick()
    {
        CatSimulator.GameManager.Instance.playerCat.ScratchCarpet();
        scratchCarpetButtonGameObject.SetActive(false);
    }

    public void OnMeowButtonClick()
    {
        CatSimulator.GameManager.Instance.playerCat.PlayMeowAnimation();

        if (CatSimulator.GameManager.Instance.GameMode == CatSimulator.GameMode.Multiplayer)
        {
            // Remote copies go only to other clients, so this client plays the meow once.
            CatSimulator.GameManager.Instance.playerCat.CatRPC.PlayMeowAnimation();
        }
    }

    public void OnHighFiveClick()
    {
        CatSimulator.GameManager.Instance.playerCat.PlayHighFiveAnimation();

        if (CatSimulator.GameManager.Instance.GameMode == CatSimulator.GameMode.Multiplayer)
        {
            CatSimulator.GameManager.Instance.playerCat.CatRPC.PlayHighFiveAnimation();
        }
    }
}
