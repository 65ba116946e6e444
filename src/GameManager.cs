using UnityEngine;

namespace CatSimulator
{
    public enum GameMode
    {
        SinglePlayer,
        Multiplayer
    }

    public enum ControlType
    {
        Keyboard,
        Touch
    }

    /// <summary>
    /// One per level scene: the mode and controls it is played with, and the player's cat.
    /// </summary>
    public class GameManager : MonoBehaviour
    {
        public static GameManager Instance;

        public CatController playerCat;

        [SerializeField] private GameMode m_GameMode;
        [SerializeField] private ControlType m_ControlType;

        public GameMode GameMode { get { return m_GameMode; } }
        public ControlType ControlType { get { return m_ControlType; } }

        private void Awake()
        {
            Instance = this;
        }
    }
}
