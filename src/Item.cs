using System;

[Serializable]
public class Item
{
    public float price;
    public bool isPurchased;
}
