using System;

/// <summary>
/// The shop's lists, in the order of the customize screen's textures and objects.
/// </summary>
[Serializable]
public class CustomizableItem
{
    public Item[] cat;
    public Item[] friends;
    public Item[] clothes;
    public Item[] hats;
    public Item[] goggles;
    public Item[] collars;
    public Item[] pendants;
}
