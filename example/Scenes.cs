// The host's part: the five scenes that Unity's editor would hold, built in code from the game's own classes.
using System;
using System.Linq;
using UnityEngine;
using UnJect;

/// <summary>
/// Registers five scene builders with the host and fills each scene with objects when the host
/// loads it. The static constructor sets a 640 by 960 screen and adds the builders in order, and
/// Start then plays and runs one frame. Game builds the lane, ball, pin rack, score card, game
/// logic and finish popup. It passes the rack and the popup through Host.Prefab and registers one
/// Bling prefab per level. Every object comes from Make, which names it and places it relative to
/// its parent; Add and Skinned put a component or a skin key on top.
/// </summary>
public static class Scenes {
    /// <summary>
    /// Skip(3) leaves the first three declared values of each enum out of the select buttons and
    /// the shop.
    /// </summary>
    public static readonly Skins.Ball[] ShopBalls = Enum.GetValues<Skins.Ball>().Skip(3).ToArray();
    public static readonly Skins.Pin[] ShopPins = Enum.GetValues<Skins.Pin>().Skip(3).ToArray();

    /// <summary>
    /// A static constructor runs before the first use of Scenes, so Play's call to Start registers
    /// the scenes before Host.Play; the order of AddScene calls is the order of the host's scene
    /// list.
    /// </summary>
    static Scenes() {
        Host.SetScreen(640, 960);
        Host.AddScene("Select Level", SelectLevel);
        Host.AddScene("Select Ball", SelectBall);
        Host.AddScene("Select Pin", SelectPin);
        Host.AddScene("Game", Game);
        Host.AddScene("Coin Shop", CoinShop);
    }

    public static void Start() {
        Host.Play();
        Host.Frame();
    }

    /// <summary>
    /// One button per Level value, named like "Halloween Button", which Play.Choose finds by its
    /// Level.
    /// </summary>
    static void SelectLevel() {
        foreach (var level in Enum.GetValues<Skins.Level>())
            Add<BowlingLevelButton>(level + " Button").Level = level;
    }

    static void SelectBall() {
        Add<DefaultBallSelectButton>("Default Ball");
        foreach (var ball in ShopBalls)
            Add<BallSelectButton>(ball + " Ball").Item = ball;
    }

    static void SelectPin() {
        Add<DefaultPinSelectButton>("Default Pin").GetComponent<UI2DSprite>().SetDimensions(50, 50);
        foreach (var pin in ShopPins)
            Add<PinSelectButton>(pin + " Pin").Item = pin;
    }

    static void Game() {
        var camera = Add<CameraResize>("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        Add<AddBling>("Skin Loader");
        Add<LevelBGM>("BGM").audio.loop = true;
        camera.Background = Skinned("Background", "Level Background", null, 0, 0, 6, 10).AddComponent<InjectorEvent>();
        Skinned("Track", "Level Foreground", null, 0, 0, 3, 10);
        // Each gutter is 1.5 wide, so the one at 2.25 covers x 1.5 to 3, right beside the 3-wide
        // track; each trajectory runs from y -6 to 6 on the gutter's own x.
        foreach (var x in new[] { -2.25f, 2.25f }) {
            var gutter = Skinned("Gutter", "Level Gutter", null, x, 0, 1.5f, 12).AddComponent<Gutter>();
            gutter.TrajectoryStart = Make("Trajectory Start", null, x, -6).transform;
            gutter.TrajectoryEnd = Make("Trajectory End", null, x, 6).transform;
        }
        Make("Start Line", null, 0, -4);
        Make("End Line", null, 0, 4);
        Make("Finish Line", null, 0, 4.5f);
        Add<SortingLayerThreshold>("Sorting Threshold", null, 0, 0).SortingLayer = "Ball 1";
        Add<CollisionLayerThreshold>("Collision Threshold", null, 0, 1).Layer = "Ball Near Pins";
        Add<AimLine>("Aim Line", null, 0, -4);
        var ball = Make("Ball", null, 0, -3.5f);
        ball.AddComponent<BallAnimator>();
        ball.AddComponent<Collider2D>();
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<Injector>();
        var logic = ball.AddComponent<BallLogic>();
        // The contact point is a child half a unit below the ball's centre, so it moves with the
        // ball.
        logic.ContactPoint = Make("Contact Point", ball.transform, 0, -0.5f).transform;
        logic.GutterSound = Sound("gutter");
        Add<ColliderMouseInput>("Mouse Input");
        var anchor = Make("Pins Anchor", null, 0, 2).transform;
        var hud = Add<DisablePanelOnPopup>("HUD", Add<UIRoot>("UI Root").transform).transform;
        var indicators = Add<PinIndicators>("Pin Indicators", hud);
        var card = Add<GameDisplay>("Score Card", hud);
        Sprite strike = Art("X"), spare = Art("/"), empty = Art("-");
        // Ten frames, where the tenth gets three ball displays and the others two; the two-digit
        // names keep a name sort in play order.
        for (var f = 0; f < 10; f++) {
            var frame = Add<FrameDisplay>("Frame " + (f + 1).ToString("00"), card.transform);
            frame.ScoreLabel = Add<UILabel>("Score", frame.transform);
            frame.BallDisplays = Enumerable.Range(0, f == 9 ? 3 : 2).Select(b => Add<FrameBallDisplay>("Ball", frame.transform)).ToArray();
            foreach (var display in frame.BallDisplays) {
                display.gameObject.AddComponent<UI2DSprite>();
                display.gameObject.AddComponent<UILabel>();
                display.Strike = strike;
                display.Spare = spare;
                display.Empty = empty;
            }
        }
        card.ScoreLabel = Add<UILabel>("Total", card.transform);
        card.ResultAnimation = Add<ResultAnimation>("Result", card.transform);
        card.ResultAnimation.MissSprite = Art("Miss");
        card.ResultAnimation.SpareSprite = Art("Spare");
        card.ResultAnimation.SimpleSprite = Art("Simple");
        card.ResultAnimation.StrikeSprite = Art("Strike");
        var game = Add<GameLogic>("Game Logic");
        game.PinsAnchor = anchor;
        // The rack is built like any scene object, and Host.Prefab's result becomes GameLogic's
        // PinsPrefab.
        game.PinsPrefab = Host.Prefab(Pins());
        var finish = Add<Finish>("Finish");
        finish.ScoreLabel = Add<UILabel>("Score", finish.transform);
        var shop = Add<GoToShop>("Coin Shop Button", finish.transform);
        Button(shop.gameObject, shop.Go);
        // The popup, with its score label and shop button, goes through Host.Prefab too, and
        // Finish.Show copies it under the UI root.
        Host.Prefab(finish.gameObject);
        game.FinishPopup = finish;
        game.GoodSound = Sound("good");
        game.NormalSound = Sound("normal");
        game.BadSound = Sound("bad");
        // Rows of 1 to 4 indicators make ten, one per pin in the rack that Pins builds.
        for (var row = 0; row < 4; row++)
            for (var column = 0; column <= row; column++) {
                var indicator = Add<PinIndicator>("Indicator", indicators.transform);
                indicator.Row = row;
                indicator.Column = column;
            }
        Bling(Skins.Level.Halloween, typeof(Bat), typeof(Eyes));
        Bling(Skins.Level.Christmas, typeof(LightBulb), typeof(LightBulb), typeof(LightBulb));
        Bling(Skins.Level.Classic, typeof(Neon));
    }

    static GameObject Pins() {
        var pins = Make("Pins");
        pins.AddComponent<PinSounds>().Clips = new[] { Sound("pin 1"), Sound("pin 2") };
        for (var row = 0; row < 4; row++) {
            var pinsRow = Add<PinsRow>("Row " + row, pins.transform, 0, row * 0.5f);
            pinsRow.Row = row;
            for (var column = 0; column <= row; column++) {
                // Each row is centred at x 0 because x is (column - row/2) times 0.6, so row 3 has
                // pins at -0.9, -0.3, 0.3 and 0.9; rows sit 0.5 apart.
                var pin = Skinned("Pin", "Pin", pinsRow.transform, (column - row / 2f) * 0.6f, 0, 0.4f, 0.4f);
                pin.AddComponent<Collider2D>();
                pin.AddComponent<Rigidbody2D>().isKinematic = true;
                var p = pin.AddComponent<Pin>();
                p.Column = column;
                p.FlightSpeed = 4;
            }
        }
        return pins;
    }

    /// <summary>
    /// Puts each given type on its own child, one unit apart starting from x -1 at y 4, so three
    /// light bulbs sit at -1, 0 and 1.
    /// </summary>
    static void Bling(Skins.Level level, params Type[] types) {
        var bling = Make("Bling");
        for (var i = 0; i < types.Length; i++) {
            var go = Make(types[i].Name, bling.transform, i - 1, 4);
            go.AddComponent<SpriteRenderer>();
            go.AddComponent(types[i]);
        }
        // The path uses the level's lower-case name, so Christmas gives "Level/christmas/Bling".
        Host.AddPrefab("Level/" + level.ToString().ToLowerInvariant() + "/Bling", bling);
    }

    static void CoinShop() {
        Add<CoinIndicator>("Coins");
        foreach (var ball in ShopBalls)
            Item(Add<BallPurchasable>(ball + " Ball"), ball);
        foreach (var pin in ShopPins)
            Item(Add<PinPurchasable>(pin + " Pin"), pin);
        var leave = Add<LeaveShop>("Back");
        Button(leave.gameObject, leave.Leave);
    }

    static void Item<T>(BowlingItemPurchasable<T> item, T skin) {
        item.Item = skin;
        // Every item costs 100 coins; its Buy child button calls Purchase and is the one behaviour
        // in ToDisable.
        item.Price = 100;
        item.ItemSprite = Add<UI2DSprite>("Sprite", item.transform);
        item.PriceLabel = Add<UILabel>("Price", item.transform);
        item.ToDisable = new MonoBehaviour[] { Button(Make("Buy", item.transform), item.Purchase) };
    }

    /// <summary>
    /// The callback must be an instance method of a MonoBehaviour, because EventDelegate.Add keeps
    /// only its target and method name.
    /// </summary>
    static UIButton Button(GameObject go, EventDelegate.Callback click) {
        var button = go.AddComponent<UIButton>();
        EventDelegate.Add(button.onClick, click);
        return button;
    }

    static GameObject Skinned(string name, string key, Transform parent, float x, float y, float width, float height) {
        var go = Make(name, parent, x, y);
        // Width and height are stored as the object's scale, not as a sprite size.
        go.transform.localScale = new Vector3(width, height, 1);
        go.AddComponent<Skinnable>().Key = key;
        return go;
    }

    static T Add<T>(string name, Transform parent = null, float x = 0, float y = 0) where T : Component {
        return Make(name, parent, x, y).AddComponent<T>();
    }

    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0) {
        var go = new GameObject(name);
        // Parent is set before localPosition, so x and y are local to the parent; setting the
        // parent afterwards would keep the world position instead.
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static Sprite Art(string name) { return new Sprite { name = name }; }
    /// <summary>
    /// Sounds last half a second, so a non-looping AudioSource playing one reports isPlaying false
    /// 0.5 s after Play.
    /// </summary>
    static AudioClip Sound(string name) { return new AudioClip { name = name, length = 0.5f }; }
}
