using System;

/// <summary>
/// Done when its type has happened count times in one play of the level.
/// </summary>
[Serializable]
public class Objective
{
    public ObjectiveType type;
    public int count;
}
