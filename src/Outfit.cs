/*
 * Shows the saved outfit on a cat model. SetOutfit hides every hat, goggle, collar and pendant
 * object, then re-enables the one at each saved current index if the matching item is marked
 * purchased. Each array must follow the order of PlayerManager's customizable item list, because
 * one index reads both.
 */
using UnityEngine;

public class Outfit : ScreenBase
{
    [SerializeField] protected GameObject[] m_Hats;
    [SerializeField] protected GameObject[] m_Goggles;
    [SerializeField] protected GameObject[] m_Collars;
    [SerializeField] protected GameObject[] m_Pendants;

    public void SetOutfit()
    {
        //Clear previous made outfit
        for (int i = 0; i < m_Hats.Length; i++)
        {
            m_Hats[i].SetActive(false);
        }

        for (int i = 0; i < m_Goggles.Length; i++)
        {
            m_Goggles[i].SetActive(false);
        }

        for (int i = 0; i < m_Collars.Length; i++)
        {
            m_Collars[i].SetActive(false);
        }

        for (int i = 0; i < m_Pendants.Length; i++)
        {
            m_Pendants[i].SetActive(false);
        }

        //Set new outfit
        if (PlayerManager.Instance.playerData.customizableItem.hats[PlayerManager.Instance.playerData.currentHat].isPurchased)
        {
            m_Hats[PlayerManager.Instance.playerData.currentHat].SetActive(true);
        }

        if (PlayerManager.Instance.playerData.customizableItem.goggles[PlayerManager.Instance.playerData.currentGoggle].isPurchased)
        {
            m_Goggles[PlayerManager.Instance.playerData.currentGoggle].SetActive(true);
        }

        if (PlayerManager.Instance.playerData.customizableItem.collars[PlayerManager.Instance.playerData.currentCollar].isPurchased)
        {
            m_Collars[PlayerManager.Instance.playerData.currentCollar].SetActive(true);
        }

        if (PlayerManager.Instance.playerData.customizableItem.pendants[PlayerManager.Instance.playerData.currentPendant].isPurchased)
        {
            m_Pendants[PlayerManager.Instance.playerData.currentPendant].SetActive(true);
        }
    }    
}
