/*
 * Shared reward logic for props. Subclasses call OnCollision, which grants coins either every time
 * or only once depending on m_AlwaysGetCoins, then breaks the mesh if a MeshBreaker is present.
 * Coins are added to the level total, and in single player also to the saved player coins.
 */
using UnityEngine;

public class CollisionBase : MonoBehaviour
{
    [SerializeField] protected AudioClip m_AudioClip;
    [SerializeField] protected float m_Coins;
    [SerializeField] protected bool m_AlwaysGetCoins;
    [SerializeField] protected bool m_ChangeParent;

    protected bool m_GetCoins = true;

    protected void OnCollision()
    {
        if (m_AlwaysGetCoins)
        {
            AddCoins();
        }
        else if (m_GetCoins)
        {
            AddCoins();
            m_GetCoins = false;
        }

        // The mesh break runs on every call, whether or not coins were granted.
        if (GetComponent<MeshBreaker>())
        {
            GetComponent<MeshBreaker>().BreakMesh();
        }
    }

    private void AddCoins()
    {
        if (m_AudioClip != null)
        {
            SoundManager.Instance.propsAudioSource.PlayOneShot(m_AudioClip);
        }

        // With zero coins the sound still plays, but no coins are added and nothing is saved.
        if (m_Coins > 0.0f)
        {
            PlayerManager.Instance.currentLevelCoins += m_Coins;

            // Multiplayer only updates the level total shown on screen; both modes save data
            // afterwards.
            if (CatSimulator.GameManager.Instance.GameMode == CatSimulator.GameMode.SinglePlayer)
            {
                PlayerManager.Instance.playerData.coins += m_Coins;
                UIManager.Instance.UpdateCoin();
            }
            else
            {
                UIManager.Instance.UpdateCurrentLevelCoin();
            }

            PlayerManager.Instance.SaveData();
        }
    }
}
