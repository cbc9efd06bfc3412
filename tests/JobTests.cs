/*
 * Runs the game's scenes on the stub Host and checks what a player sees: clicks, bowls and stepped
 * frames, then asserts on loaded level names, sprites, score card text and saved settings. The
 * constructor clears PlayerPrefs and calls Scenes.Start before every test. ChooseLevel and
 * FinishGame wrap click and bowling sequences that several tests share. The tests share static
 * state in Host, PlayerPrefs and GameSettings, so they depend on that reset and on running one at
 * a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class JobTests {
    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every test and coins or
    /// purchases from an earlier test cannot carry over.
    /// </summary>
    public JobTests() {
        PlayerPrefs.DeleteAll();
        Scenes.Start();
    }

    static T Find<T>() where T : Object {
        return Object.FindObjectOfType<T>();
    }

    static void ChooseLevel(Skins.Level level) {
        Play.Click(Object.FindObjectsOfType<BowlingLevelButton>().First(b => b.Level == level));
    }

    /// <summary>
    /// Bowls a zero each turn until a Finish object exists after Play.Next. The card it returns is
    /// the one read just before the last Next. If Finish never appears, the loop never ends.
    /// </summary>
    static string FinishGame() {
        string card;
        do {
            Play.Bowl(0);
            card = Play.Card();
            Play.Next();
        } while (Find<Finish>() == null);
        return card;
    }

    [Fact]
    public void ChoosingALevelShowsItsButtonAndLoadsTheBallScreen() {
        var button = Object.FindObjectsOfType<BowlingLevelButton>().First(b => b.Level == Skins.Level.Halloween);
        Assert.Equal(Skins.Level.Halloween.ButtonSprite(), button.GetComponent<UI2DSprite>().sprite2D);
        Play.Click(button);
        Assert.Equal(Skins.Level.Halloween, SkinLoader.Level);
        Assert.Equal("Select Ball", Application.loadedLevelName);
    }

    [Fact]
    public void ChoosingABallOffersTheLevelsBallAndLocksOnesNotBought() {
        ChooseLevel(Skins.Level.Christmas);
        Assert.False(Play.Click(Object.FindObjectsOfType<BallSelectButton>().First(b => b.Item == Skins.Ball.Jp)));
        var ball = Find<DefaultBallSelectButton>();
        Assert.Equal(Skins.Ball.Christmas.Sprite(), ball.GetComponent<UI2DSprite>().sprite2D);
        Assert.True(Play.Click(ball));
        Assert.Equal(Skins.Ball.Christmas, SkinLoader.Ball);
        Assert.Equal("Select Pin", Application.loadedLevelName);
    }

    [Fact]
    public void ChoosingPinsSizesTheDefaultButtonToItsSpriteAndLoadsTheGame() {
        ChooseLevel(Skins.Level.Classic);
        Play.Click(Find<DefaultBallSelectButton>());
        var sprite = Find<DefaultPinSelectButton>().GetComponent<UI2DSprite>();
        Assert.Equal((100, 100), (sprite.width, sprite.height));
        Play.Click(sprite);
        Assert.Equal(Skins.Pin.Classic, SkinLoader.Pin);
        Assert.Equal("Game", Application.loadedLevelName);
    }

    [Fact]
    public void DressingTheLaneShowsTheSkinsFitsTheCameraPlaysTheThemeAndMovesTheBling() {
        Play.Choose(Skins.Level.Halloween);
        Assert.Equal(Skins.Level.Halloween.Background(), GameObject.Find("Background").GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(Skins.Pin.Halloween.Sprite(), ((SpriteRenderer)Find<Pin>().renderer).sprite);
        // The last argument is a precision of three decimal places, which allows for rounding when
        // the camera size is computed.
        Assert.Equal(4.5f, Camera.main.orthographicSize, 3);
        Assert.Equal(Skins.Level.Halloween.BGM(), BGM.instance.audio.clip);
        Assert.True(BGM.instance.audio.isPlaying);
        var bat = Find<Bat>();
        var start = bat.transform.position.x;
        var eyes = (SpriteRenderer)Find<Eyes>().renderer;
        // Keeps stepping until the bat has moved from its starting x and the eyes have faded in
        // (alpha above zero), so the test does not depend on a fixed frame count.
        Play.Until(() => bat.transform.position.x != start && eyes.color.a > 0);
        var music = BGM.instance;
        Application.LoadLevel("Game");
        // Host loads a pending level only at the end of Frame, so one frame is needed before the
        // music object can be compared.
        Host.Frame();
        Assert.Same(music, BGM.instance);
        Assert.True(music.audio.isPlaying);
        Application.LoadLevel("Select Level");
        Host.Frame();
        // Assert.True with the stub's == is used instead of Assert.Null, because == also treats a
        // destroyed object as null while the reference itself stays set.
        Assert.True(BGM.instance == null);
    }

    [Fact]
    public void PlayingAGameScoresEachBallAndShowsTheFinishPopup() {
        Play.Choose(Skins.Level.Classic);
        var ball = (SpriteRenderer)Find<BallLogic>().renderer;
        Assert.Equal(Skins.Ball.Classic.Sprite(), ball.sprite);
        Play.Bowl(0.5f);
        Assert.Equal(Skins.Ball.Classic.RollSprites()[0], ball.sprite);
        // Each frame shows its balls and then the running total. Unbowled balls are "_" and the
        // tenth frame has three slots, so only the first ball's 8 is filled in.
        Assert.Equal("8 _ = 8 | _ _ =  | _ _ =  | _ _ =  | _ _ =  | _ _ =  | _ _ =  | _ _ =  | _ _ =  | _ _ _ =  | total 8, Simple, normal", Play.Card());
        Play.Next();
        var card = FinishGame();
        // Once the game is finished, each bowled zero shows as "-", while the tenth frame's unused
        // third ball is still "_".
        Assert.StartsWith("8 - = 8 | - - = 0 |", card);
        Assert.EndsWith("| - - _ = 0 | total 8, Miss, bad", card);
        Assert.Equal("8", Find<Finish>().ScoreLabel.text);
        Assert.False(Find<DisablePanelOnPopup>().GetComponent<UIPanel>().enabled);
    }

    [Fact]
    public void AGutterBallRollsInTheGutterAndScoresNothing() {
        Play.Choose(Skins.Level.Classic);
        var ball = Find<BallLogic>();
        Play.Bowl(1);
        Assert.Equal("Ball In The Gutter", ball.renderer.sortingLayerName);
        Assert.StartsWith("- _ = 0 |", Play.Card());
    }

    [Fact]
    public void AnUnknownSkinKeyThrows() {
        Play.Choose(Skins.Level.Classic);
        new GameObject("Moon").AddComponent<Skinnable>().Key = "Moon";
        // Host.Send rethrows the inner exception through ExceptionDispatchInfo, so the original
        // IndexOutOfRangeException reaches Assert.Throws, not a TargetInvocationException.
        Assert.Throws<IndexOutOfRangeException>(() => Host.Frame());
    }

    [Fact]
    public void TheCoinShopSellsASkinOnlyForCoinsAndReturns() {
        Play.Choose(Skins.Level.Classic);
        FinishGame();
        Play.Click(Find<GoToShop>());
        Assert.Equal("Coin Shop", Application.loadedLevelName);
        var item = Object.FindObjectsOfType<BallPurchasable>().First(i => i.Item == Skins.Ball.Jp);
        var buy = item.ToDisable[0];
        var coins = Find<CoinIndicator>().GetComponent<UILabel>();
        Assert.Equal(Skins.Ball.Jp.ButtonSprite(), item.ItemSprite.sprite2D);
        // With no coins the click still reports true, but nothing is bought.
        Assert.True(Play.Click(buy));
        Assert.False(GameSettings.IsPurchased(Skins.Ball.Jp));
        GameSettings.Coins = 150;
        Assert.Equal("150", coins.text);
        // 150 coins become 50, so the Jp ball costs 100.
        Assert.True(Play.Click(buy));
        Assert.True(GameSettings.IsPurchased(Skins.Ball.Jp));
        Assert.Equal("50", coins.text);
        Assert.False(buy.enabled);
        Play.Click(Find<LeaveShop>());
        Assert.Equal("Game", Application.loadedLevelName);
        Application.LoadLevel("Select Ball");
        // Two frames are needed. The first applies the pending load at its end, which runs Awake
        // and OnEnable; the second calls Start on the new buttons at its beginning.
        Host.Frame();
        Host.Frame();
        Assert.True(Object.FindObjectsOfType<BallSelectButton>().First(b => b.Item == Skins.Ball.Jp).GetComponent<UIButton>().isEnabled);
    }

    [Fact]
    public void SettingsAreKeptInPlayerPrefsAndBroadcast() {
        var listener = new GameObject("Listener").AddComponent<SettingsListener>();
        GameSettings.Coins = 30;
        GameSettings.MaxHealth = 9;
        GameSettings.SetPurchased(Skins.Pin.UK);
        Assert.Equal((30, 9), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("Maximum Health")));
        Assert.True(GameSettings.IsPurchased(Skins.Pin.UK));
        Assert.False(GameSettings.IsPurchased(Skins.Ball.UK));
        // SetPurchased sends no message here, and the two notices arrive in the order the settings
        // were changed.
        Assert.Equal(new[] { "OnCoinsChanged", "OnMaxHealthChanged" }, listener.Heard);
    }

    /// <summary>
    /// Its handlers are private, and Host.Send still finds them because its reflection lookup
    /// includes non-public methods.
    /// </summary>
    class SettingsListener : MonoBehaviour {
        public List<string> Heard = new List<string>();
        void OnCoinsChanged() { Heard.Add("OnCoinsChanged"); }
        void OnMaxHealthChanged() { Heard.Add("OnMaxHealthChanged"); }
    }
}
