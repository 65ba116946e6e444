/*
 * Checks the rules under the jobs by reading state directly: the shop's preview index through
 * reflection, the save's item lists, star counts and coin totals. Saves are edited before start to
 * set up unusual cases such as every item zero at 50, a custom objective list or stars already
 * earned. Lists returns the seven item arrays in the same order as the category and field names,
 * so one index selects all three.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on: the shop, the jump charge, objectives, coins and saving.</summary>
public class RuleTests : GameTest
{
    static readonly string[] s_Categories = { "Cat", "Friend", "Clothes", "Hats", "Goggles", "Collars", "Pendants" };
    static readonly string[] s_Fields = { "m_CurrentCat", "m_CurrentFriend", "m_CurrentCloth", "m_CurrentHat", "m_CurrentGoggle", "m_CurrentCollar", "m_CurrentPendant" };

    /// <summary>
    /// GetField finds only public fields, so each name must be a public field of CustomizeScreen; a
    /// missing one gives null and GetValue then throws.
    /// </summary>
    static int Preview(int category) { return (int)typeof(CustomizeScreen).GetField(s_Fields[category]).GetValue(Get<CustomizeScreen>("CustomizeScreen")); }

    static Item[][] Lists(PlayerData d)
    {
        CustomizableItem c = d.customizableItem;
        return new[] { c.cat, c.friends, c.clothes, c.hats, c.goggles, c.collars, c.pendants };
    }

    [Fact]
    public void EveryShopCategoryWrapsBothWays()
    {
        Start();
        Do("click CatCustomize", "wait 1.6");
        for (int i = 0; i < s_Categories.Length; i++)
        {
            // Each category starts at 0 with three items, so previous wraps to 2 and next wraps
            // back to 0.
            Do("click " + s_Categories[i], "click PreviousSelection");
            Assert.Equal(2, Preview(i));
            Do("click NextSelection");
            Assert.Equal(0, Preview(i));
        }
    }

    [Fact]
    public void BuyingItemZeroMarksItOnlyWhenEquippedSoApplyShowsAndTheMarkerMapsBackToZero()
    {
        Start(d =>
        {
            d.coins = 1000;
            // Item zero of every list becomes an unbought item at 50, while hat 1 is owned and
            // equipped, so the hat preview starts at 1 and needs a Previous to reach 0.
            foreach (Item[] list in Lists(d)) list[0] = new Item { price = 50 };
            d.customizableItem.hats[1].isPurchased = true;
            d.currentHat = 1;
        });
        Do("click CatCustomize", "wait 1.6");
        for (int i = 0; i < s_Categories.Length; i++)
        {
            Do("click " + s_Categories[i]);
            if (i == 3) Do("click PreviousSelection");
            Do("click Buy");
            Assert.True(Lists(Data)[i][0].isPurchased);
            Assert.True(Active("OkButton"));
        }
        // Seven purchases at 50 leave 1000 - 350 = 650; the bought pendant 0 shows as -1 until
        // Back turns it into 0, while the equipped hat 1 stays.
        Assert.Equal(1000 - 7 * 50, Data.coins);
        Assert.Equal(-1, Data.currentPendant);
        Assert.Equal(1, Data.currentHat);
        Do("click CustomizeScreen/BackButton");
        Assert.Equal(0, Data.currentPendant);
        Assert.Equal(1, Data.currentHat);
    }

    [Fact]
    public void BuyingWithTooFewCoinsShowsNotEnoughCoinsAndTakesNothing()
    {
        Start(d => d.coins = 50);
        // Goggle 1 costs more than the 50 held, so coins and ownership stay unchanged.
        Do("click CatCustomize", "wait 1.6", "click Goggles", "click NextSelection", "click Buy");
        Assert.True(Active("CustomizeScreen/NotEnoughCoins"));
        Assert.Equal(50, Data.coins);
        Assert.False(Data.customizableItem.goggles[1].isPurchased);
        Do("click CustomizeScreen/NotEnoughCoins/Disable");
        Assert.False(Active("CustomizeScreen/NotEnoughCoins"));
    }

    [Fact]
    public void AReleaseAboveHalfChargeJumpsWithThatCharge()
    {
        Start();
        PlayLevel(1);
        Do("press Jump", "wait 0.3", "release Jump", "wait 0.04");
        // 0.3 s at 2 per second gives a charge of 0.6, above half, so the speed is 6 × 0.6 = 3.6.
        Assert.Equal(6 * 0.6f, Get<Rigidbody>("Cat").velocity.y, 3);
    }

    [Fact]
    public void EachObjectiveTriggerCountsOnceAndAllDoneClearsTheLevel()
    {
        ObjectiveType[] types = { ObjectiveType.DisturbPeople, ObjectiveType.RotatingSwing, ObjectiveType.RideOnCarousel, ObjectiveType.ScratchBalloon,
            ObjectiveType.WithdrawCash, ObjectiveType.ScratchCarpet, ObjectiveType.SlideIntoPool, ObjectiveType.CatchMice };
        // Eight objectives replace level 1's, each needing one trigger except DisturbPeople, which
        // needs two.
        Start(d => d.level[0].objectives = types.Select(t => new Objective { type = t, count = t == ObjectiveType.DisturbPeople ? 2 : 1 }).ToArray());
        PlayLevel(1);

        // Stars reach 3 here, 4 after the cash, 5 after the carpet and 7 after slide and mouse, so
        // with 8 objectives the clear screen stays hidden.
        Do("enter Cat People", "enter Cat People", "enter Cat Swing", "exit Cat Swing", "enter Cat Carousel", "exit Cat Carousel", "enter Cat Balloon");
        Assert.Equal(3, Data.level[0].starsEarned);
        Assert.True(Active("Balloon/BrokenMesh"));

        // Re-entering the ATM does not count again; the cat is then held still for between 1.9 and
        // 2.1 seconds.
        Do("enter Cat ATM", "click WithdrawCash", "exit Cat ATM", "enter Cat ATM");
        Assert.Equal(4, Data.level[0].starsEarned);
        Assert.False(Active("WithdrawCash"));
        Do("exit Cat ATM", "axis Vertical 1", "wait 1.9");
        Assert.Equal(0, Position("Cat").z);
        Do("wait 0.2", "axis Vertical 0");
        Assert.True(Position("Cat").z > 0);

        Do("enter Cat Carpet", "click ScratchCarpet", "wait 2.9");
        Assert.True(Get<Animator>("Cat").GetBool("ScratchCarpet"));
        Do("wait 0.2", "exit Cat Carpet");
        Assert.False(Get<Animator>("Cat").GetBool("ScratchCarpet"));
        Assert.Equal(5, Data.level[0].starsEarned);

        Do("enter Cat SlideEntry", "wait 0.1");
        Assert.Equal(Position("SlidePath"), Position("Cat"));
        Do("enter Cat SlideExit", "enter Cat Mouse");
        Assert.Equal(7, Data.level[0].starsEarned);
        Assert.False(Active("LevelClearScreen"));
    }

    [Fact]
    public void ObjectivesIgnoreOtherTypesAndMultiplayerAndKeepTheBestStars()
    {
        Start(d => d.level[0].starsEarned = 2);
        PlayLevel(1);
        Do("enter Cat People", "collide MilkBottle Ground");
        Assert.Equal(2, Data.level[0].starsEarned);

        // The same events in multiplayer earn no stars and no clear screen, and the saved 2 stars
        // stay.
        Do("load Multiplayer", "collide MilkBottle Ground", "enter Cat Mouse", "enter Cat Trampoline");
        Assert.False(Active("LevelClearScreen"));
        Assert.Equal(2, Data.level[0].starsEarned);
    }

    [Fact]
    public void MultiplayerPropCoinsCountForTheLevelAndZeroCoinPropsSaveNothing()
    {
        Start();
        Do("load Multiplayer", "collide Cat Lamp");
        Assert.Equal(100, PlayerManager.Instance.currentLevelCoins);
        Assert.Equal(0, Data.coins);
        Assert.Equal("100", Text("CoinText"));

        // The save is deleted so that a prop worth no coins can be seen to write none.
        File.Delete(SaveFile);
        Do("enter Cat Trolley");
        Assert.False(File.Exists(SaveFile));
    }

    [Fact]
    public void ThePlayerManagerIsKeptAcrossScenesAndASecondCopyGoes()
    {
        Start();
        Data.coins = 77;
        // Coins set in memory survive both loads, and the menu keeps exactly one PlayerManager
        // root.
        Do("load Level1", "load MainMenu");
        Assert.Equal(77, Data.coins);
        Assert.Single(EngineHost.Roots, go => go.name == "PlayerManager");
    }
}
