/*
 * Drives the game through text commands, one test per job: each test starts from a fresh or edited
 * save, then clicks, waits, sets axes, presses buttons and reports collisions and trigger entries,
 * and finally checks the screens, texts, saved data, mixers and bodies that result. Waits are in
 * seconds of game time, so timing asserts bracket when a screen switches or a lock ends. Calling
 * Program.Start again inside a test acts as a restart.
 */
using System;
using System.IO;
using CatSimulator;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job the game does, driven through the example's commands.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void StartShowsSavedCoinsAndEquippedLook()
    {
        // The save is written before start, so the home screen and the shared cat material must
        // show the saved coins, cat and cloth rather than the defaults.
        Start(d => { d.coins = 250; d.currentCat = 2; d.currentcloth = 1; });

        Assert.Equal("250", Text("HomeScreen/CoinValue"));
        Material cat = Scenes.Asset<Material>("CatMaterial", null);
        Assert.Equal("Cat2", cat.mainTexture.name);
        Assert.Equal("Cloth1", cat.GetTexture("_BlendTex1").name);
    }

    [Fact]
    public void MenuScreensToggleAfterTheirWaits()
    {
        Start();
        // The switch to the single player screen is expected after 1.4 seconds and by 1.6, which
        // is why other tests wait 1.6 after a menu click.
        Do("click SinglePlayer", "wait 1.4");
        Assert.True(Active("HomeScreen"));
        Do("wait 0.2");
        Assert.True(Active("SinglePlayerScreen"));
        Assert.False(Active("HomeScreen"));

        Do("click SinglePlayerScreen/BackButton", "wait 1.6", "click MultiplePlayer", "wait 1.6");
        Assert.True(Active("MultiplayerScreen"));
        Do("click MultiplayerScreen/BackButton", "wait 1.6", "click CatCustomize", "wait 1.6");
        Assert.True(Active("CustomizeScreen"));
        Do("click CustomizeScreen/BackButton", "wait 1.1");
        Assert.True(Active("HomeScreen"));
        Assert.False(Active("CustomizeScreen"));
    }

    [Fact]
    public void LevelsUnlockWhenPaidForAndLoad()
    {
        Start(d => d.coins = 600);
        Do("click SinglePlayer", "wait 1.6");
        // With 600 coins, level 2 shows locked at 500 and level 3 still refuses; buying level 2
        // leaves 600 - 500 = 100, and a second click loads it.
        Assert.True(Active("PlayButton2/LockedGameObj"));
        Assert.Equal("500", Text("PlayButton2/CoinNeeded"));

        Do("click PlayButton3");
        Assert.True(Active("SinglePlayerScreen/NotEnoughCoins"));
        Do("click PlayButton2");
        Assert.Equal(100, Data.coins);
        Assert.False(Active("PlayButton2/LockedGameObj"));
        Assert.True(Active("PlayButton2/StarGameObj"));

        Do("click PlayButton2");
        Assert.Equal(2, PlayerManager.Instance.currentLevelNo);
        Assert.True(Active("Cat"));
    }

    [Fact]
    public void ShopPreviewsBuysAppliesAndTheCatWearsIt()
    {
        Start(d => d.coins = 150);
        // Next from the default hat 0 previews hat 1 at 100 coins; buying leaves 150 - 100 = 50,
        // and only OK equips it and writes currentHat to the save.
        Do("click CatCustomize", "wait 1.6", "click Hats", "click NextSelection");
        Assert.True(Active("PreviewCat/Hat1"));
        Assert.Equal("100", Text("Buy/Price"));

        Do("click Buy");
        Assert.Equal(50, Data.coins);
        Do("click OkButton");
        Assert.Equal(1, Data.currentHat);
        Assert.Contains("\"currentHat\":1", File.ReadAllText(SaveFile));

        // Previewing hat 2 and leaving without buying puts the preview back on the equipped hat 1.
        Do("click NextSelection", "click CustomizeScreen/BackButton");
        Assert.True(Find("PreviewCat/Hat1").activeSelf);
        Assert.False(Find("PreviewCat/Hat2").activeSelf);

        Do("wait 1.1");
        // Back home after 1.1 s, the level cat must wear the bought hat in place of hat 0.
        PlayLevel(1);
        Assert.True(Active("Cat/Hat1"));
        Assert.False(Active("Cat/Hat0"));
    }

    [Fact]
    public void SettingsSetTheMixersAndAreSaved()
    {
        Start();
        Do("click Settings", "slide MusicSlider -20", "slide SoundSlider -10");
        Scenes.Asset<AudioMixer>("MusicMixer", null).GetFloat("Volume", out float music);
        Scenes.Asset<AudioMixer>("SoundMixer", null).GetFloat("Volume", out float sound);
        Assert.Equal(-20, music);
        Assert.Equal(-10, sound);

        // Starting again without a reset must give the sliders back their saved values.
        Program.Start();
        Do("click Settings");
        Assert.Equal(-20, Get<Slider>("MusicSlider").value);
        Assert.Equal(-10, Get<Slider>("SoundSlider").value);
    }

    [Fact]
    public void LinksOpenTheirAddressesAndExitSavesAndQuits()
    {
        Start();
        string output = Do("click MoreGames", "click RateUs", "click InviteFriend");
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Sample+Studio", output);
        Assert.Contains("OpenURL market://details?id=com.example.catgame", output);
        Assert.Contains("OpenURL mailto:", output);
        Assert.Contains("com.example.catgame", output.Substring(output.IndexOf("mailto:")));

        // The handler is removed again because the event is static and would outlive this test.
        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Do("click Exit");
        Application.quitting -= onQuit;
        Assert.True(quit);
        Assert.True(File.Exists(SaveFile));
    }

    [Fact]
    public void ANewPlayerStartsFromDefaultsAndSavedCoinsOutliveARestart()
    {
        Start();
        // With no save the defaults apply; one lamp hit then gives 100 coins that survive the
        // restart.
        Assert.Equal(0, Data.coins);
        Assert.True(Data.level[0].isLevelUnlocked);
        Assert.False(Data.level[1].isLevelUnlocked);

        PlayLevel(1);
        Do("collide Cat Lamp");
        Program.Start();
        Assert.Equal("100", Text("HomeScreen/CoinValue"));
    }

    [Fact]
    public void AxesMoveAndTurnTheCatWithKeyboardAndTouch()
    {
        Start();
        PlayLevel(1);
        Do("axis Vertical 1", "wait 1");
        // One second at full forward must cover more than 5 units, with the animation speed
        // multiplier above 1.
        Assert.True(Position("Cat").z > 5);
        Assert.True(Get<CatController>("Cat").Speed > 0.1f);
        Assert.Equal(1, Get<Animator>("Cat").GetFloat("MoveForward"));
        Assert.True(Get<Animator>("Cat").GetFloat("MoveSpeedMultiplier") > 1);

        Do("axis Vertical 0", "axis Horizontal 1", "wait 1");
        // One second of full turn input turns the cat to 90 degrees, within 1, with MoveForward at
        // 0.25 while turning in place.
        Assert.Equal(90, Find("Cat").transform.eulerAngles.y, 1);
        Assert.Equal(0.25f, Get<Animator>("Cat").GetFloat("MoveForward"));

        Do("axis Horizontal 0", "load Multiplayer", "axis Vertical 1", "wait 0.2");
        Assert.True(Position("Cat").z > 1);
    }

    [Fact]
    public void HoldingChargesAndReleasingJumpsUntilTheGround()
    {
        Start();
        PlayLevel(1);
        Do("press Jump", "wait 0.1");
        // The charge grows 2 per second, so 0.1 s of holding gives 0.2.
        Assert.Equal(0.2f, Get<Slider>("JumpSlider").value, 3);
        Do("release Jump", "wait 0.04");
        // A charge of 0.2 still gives an upward speed of 3, half the full 6, and release empties
        // the slider.
        Assert.Equal(3, Get<Rigidbody>("Cat").velocity.y, 3);
        Assert.True(Get<Animator>("Cat").GetBool("Jump"));
        Assert.Equal(0, Get<Slider>("JumpSlider").value);

        Do("collide Cat Ground", "wait 0.1");
        Assert.False(Get<Animator>("Cat").GetBool("Jump"));
        // Holding 0.6 s would reach a charge of 1.2, yet the speed is 6, so the charge stops at
        // full.
        Do("press Jump", "wait 0.6");
        Assert.Equal(6, Get<Rigidbody>("Cat").velocity.y, 3);

        Do("release Jump", "collide Cat Ground", "wait 0.1", "collide Cat Trampoline", "wait 0.02");
        Assert.Equal(6, Get<Rigidbody>("Cat").velocity.y, 3);

        // A tap within rendered frames that no physics step falls on still jumps.
        Do("collide Cat Ground", "wait 0.1", "press Jump", "frame", "release Jump", "frame", "wait 0.02");
        Assert.Equal(3, Get<Rigidbody>("Cat").velocity.y, 3);
    }

    [Fact]
    public void PropsGiveCoinsSoundAndBreak()
    {
        Start();
        PlayLevel(1);
        // The lamp alone gives 100, so 140 means the second lamp hit does not add another 100; the
        // lamp also swaps to its broken mesh and a sound plays.
        Do("collide Cat Lamp", "collide Cat Lamp", "collide Plate Ground", "collide Plate Ground");
        Assert.Equal(140, Data.coins);
        Assert.Equal("140", Text("CoinText"));
        Assert.True(Active("Lamp/BrokenMesh"));
        Assert.False(Active("Lamp/WholeMesh"));
        Assert.True(Get<AudioSource>("SoundManager").isPlaying);

        Do("collide Cat Chips");
        Assert.Equal(RigidbodyConstraints.None, Get<Rigidbody>("Chips").constraints);

        // Inside the trolley the cat is carried along x; leaving clears its parent.
        Do("enter Cat Trolley", "wait 1");
        Assert.True(Position("Cat").x > 1);
        Do("exit Cat Trolley");
        Assert.Null(Find("Cat").transform.parent);
    }

    [Fact]
    public void ObjectivesEarnStarsAndClearTheLevel()
    {
        Start();
        PlayLevel(1);
        // Two bottle falls earn the first star; the mouse alone does not clear the level, and the
        // trampoline after it does, with 3 stars.
        Do("collide MilkBottle Ground", "collide MilkBottle Ground");
        Assert.Equal(1, Data.level[0].starsEarned);
        Do("enter Cat Mouse");
        Assert.False(Active("LevelClearScreen"));
        Do("enter Cat Trampoline");
        Assert.Equal(3, Data.level[0].starsEarned);
        Assert.True(Active("LevelClearScreen"));

        Do("click LevelClearScreen/Menu", "click SinglePlayer", "wait 1.6");
        Assert.True(Active("PlayButton1/StarGameObj/Star2"));
    }

    [Fact]
    public void PauseRestartsWithProgressClearedAndGoesToTheMenu()
    {
        Start();
        PlayLevel(1);
        // Restart clears the level coins and brings the mouse back, so the earlier progress no
        // longer counts toward a clear.
        Do("enter Cat Mouse", "collide Cat Lamp", "click Pause", "click Restart");
        Assert.Equal(0, PlayerManager.Instance.currentLevelCoins);
        Assert.True(Active("Mouse"));
        Do("collide MilkBottle Ground", "enter Cat Trampoline");
        Assert.False(Active("LevelClearScreen"));

        Do("click Pause", "click PauseScreen/Menu");
        Assert.True(Active("HomeScreen"));
    }

    [Fact]
    public void EmotesPlayOnceAndTheCatMovesAgain()
    {
        Start();
        PlayLevel(1);
        Do("click MeowButton", "click HighFive");
        Assert.Contains("Meow=trigger", Get<Animator>("Cat").ToString());
        Assert.DoesNotContain("HighFive", Get<Animator>("Cat").ToString());
        Assert.True(Get<AudioSource>("Cat").isPlaying);

        // Moving is held off while the emote plays: still at 0 after 0.5 s, moving again by 1.1 s.
        Do("axis Vertical 1", "wait 0.5");
        Assert.Equal(0, Position("Cat").z);
        Do("wait 0.6");
        Assert.True(Position("Cat").z > 0);
    }

    [Fact]
    public void MultiplayerSendsEmotesAndMaterialAndMiceGiveLevelCoins()
    {
        Start();
        Do("load Multiplayer");
        Assert.Equal("CatMaterial", Get<SkinnedMeshRenderer>("RemoteCat").material.name);
        Do("click HighFive");
        Assert.Contains("HighFive=trigger", Get<Animator>("RemoteCat").ToString());

        // In multiplayer a mouse adds 50 to the level coins only; saved coins stay 0.
        Do("enter Cat Mouse");
        Assert.Equal(50, PlayerManager.Instance.currentLevelCoins);
        Assert.Equal("50", Text("CoinText"));
        Assert.Equal(0, Data.coins);
    }

    [Fact]
    public void TheFriendFollowsTheCatAndStopsNearIt()
    {
        Start();
        PlayLevel(1);
        Do("axis Vertical 1", "wait 1", "axis Vertical 0", "wait 0.1");
        Assert.Equal(1, Get<Animator>("CatFriend").GetFloat("MoveForward"));
        Do("wait 4");
        Vector3 cat = Position("Cat"), friend = Position("CatFriend");
        // The friend must stop within 0.5 of a point one unit behind the cat on both x and z, then
        // idle.
        Assert.True(Vector3.Distance(friend, new Vector3(cat.x - 1, friend.y, cat.z - 1)) <= 0.5f);
        Assert.Equal(0, Get<Animator>("CatFriend").GetFloat("MoveForward"));
    }

    [Fact]
    public void TheTrolleyLoopsItsWaypointsFacingWhereItGoes()
    {
        Start();
        PlayLevel(1);
        Do("wait 1");
        // The trolley is near x 14 after 1 s, faces about 180 degrees after 7 s and is near (14,
        // 0, 12) after 9 s.
        Assert.Equal(14, Position("Trolley").x, 1);
        Do("wait 6");
        Assert.InRange(Find("Trolley").transform.eulerAngles.y, 175, 185);
        Do("wait 2");
        Assert.True(Vector3.Distance(Position("Trolley"), new Vector3(14, 0, 12)) < 0.5f);

        // Riding a scaled trolley leaves the cat's size as it was.
        Find("Trolley").transform.localScale = new Vector3(2, 2, 2);
        // The Transform stub's parent setter keeps the lossy scale, so the cat's local scale
        // becomes 1 / 2 = 0.5 under the doubled trolley.
        Do("enter Cat Trolley");
        Assert.Equal(Vector3.one, Find("Cat").transform.lossyScale);
    }

    [Fact]
    public void TheTipHidesWhenClosed()
    {
        Start();
        PlayLevel(1);
        Do("click Tip/Disable");
        Assert.False(Active("Tip"));
    }
}
