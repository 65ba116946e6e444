using System;

/// <summary>
/// Everything saved for the player. Public fields only, as JsonUtility writes them.
/// </summary>
[Serializable]
public class PlayerData
{
    public float coins;
    public float musicVolume;
    public float soundVolume;

    public int currentCat;
    public int currentFriend;
    public int currentcloth;
    public int currentHat;
    public int currentGoggle;
    public int currentCollar;
    public int currentPendant;

    public Level[] level;
    public CustomizableItem customizableItem;
}
