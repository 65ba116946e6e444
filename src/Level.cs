using System;

[Serializable]
public class Level
{
    public string levelName;
    public float coinsRequired;
    public bool isLevelUnlocked;
    public int starsEarned;
    public Objective[] objectives;
}
