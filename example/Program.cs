// The host's part: picks a level, the default ball and pin, bowls one ball per aim, then visits the Coin Shop.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Drives a whole game without a screen by sending the messages a player's clicks and presses
/// would, then prints what each scene shows. Main checks the arguments, starts the scenes and calls
/// Choose, then alternates Bowl and Next until a Finish popup exists, printing the score card after
/// every ball. Click sends OnClick and then runs two host frames, and Until runs frames until a
/// condition holds. Bowl uses both: it waits for aiming, waits for the ball to reach the aim
/// position, then presses.
/// </summary>
public static class Play {
    public static int Main(string[] args) {
        // IsDefined also rejects numbers such as "7", which TryParse accepts for any enum; bad
        // arguments print usage and exit with 2.
        if (args.Length < 2 || !Enum.TryParse(args[0], out Skins.Level level) || !Enum.IsDefined(level)) {
            Console.WriteLine("usage: dotnet run --project example -- <Christmas|Classic|Halloween> <aim 0..1>...");
            return 2;
        }
        // Invariant culture makes "0.5" parse the same under every locale; a non-number throws
        // here.
        var aims = args.Skip(1).Select(a => float.Parse(a, CultureInfo.InvariantCulture)).ToArray();
        Scenes.Start();
        Choose(level);
        Console.WriteLine(Application.loadedLevelName + ": " + level);
        // Ends only when a Finish popup exists; once balls outnumber aims the last aim repeats, so
        // aims 0.2 0.8 bowl 0.2, 0.8, 0.8 and so on.
        for (var i = 0; Object.FindObjectOfType<Finish>() == null; i++) {
            Bowl(aims[Math.Min(i, aims.Length - 1)]);
            Console.WriteLine("ball " + (i + 1) + ": " + Card());
            Next();
        }
        Console.WriteLine("Finish: " + Object.FindObjectOfType<Finish>().ScoreLabel.text);
        Console.WriteLine("music: " + BGM.instance.audio.clip.name + (BGM.instance.audio.isPlaying ? " playing" : " stopped"));
        foreach (var bat in Object.FindObjectsOfType<Bat>())
            Console.WriteLine("bat: at " + bat.transform.position + (bat.renderer.enabled ? " flying" : " hidden"));
        foreach (var eyes in Object.FindObjectsOfType<Eyes>())
            Console.WriteLine("eyes: alpha " + ((SpriteRenderer)eyes.renderer).color.a.ToString("F2"));
        foreach (var bulb in Object.FindObjectsOfType<LightBulb>())
            Console.WriteLine("light bulb: " + ((SpriteRenderer)bulb.renderer).color);
        foreach (var neon in Object.FindObjectsOfType<Neon>())
            Console.WriteLine("neon: " + (neon.renderer.enabled ? "lit" : "dark"));
        Click(Object.FindObjectOfType<GoToShop>());
        Console.WriteLine(Application.loadedLevelName + ": coins " + Object.FindObjectOfType<CoinIndicator>().GetComponent<UILabel>().text);
        foreach (var item in Object.FindObjectsOfType<ItemPurchasable>())
            Console.WriteLine("  " + item.gameObject.name + " for " + item.PriceLabel.text + (item.CanBePurchased ? ": can be bought" : ": can't be bought"));
        Click(Object.FindObjectOfType<LeaveShop>());
        Console.WriteLine("back to " + Application.loadedLevelName);
        return 0;
    }

    public static void Choose(Skins.Level level) {
        PrintButtons();
        // First throws if no button carries the level.
        Click(Object.FindObjectsOfType<BowlingLevelButton>().First(b => b.Level == level));
        PrintButtons();
        Click(Object.FindObjectOfType<DefaultBallSelectButton>());
        PrintButtons();
        Click(Object.FindObjectOfType<DefaultPinSelectButton>());
    }

    /// <summary>
    /// Lists every UIButton in the current scene with its sprite name and marks disabled ones as
    /// locked.
    /// </summary>
    static void PrintButtons() {
        Console.WriteLine(Application.loadedLevelName + ":");
        foreach (var button in Object.FindObjectsOfType<UIButton>())
            Console.WriteLine("  " + button.gameObject.name + ": " + button.GetComponent<UI2DSprite>().sprite2D.name + (button.isEnabled ? "" : " (locked)"));
    }

    /// <summary>
    /// A disabled UIButton blocks the click and gives false, while a target without a UIButton is
    /// always clicked; the message reaches every component on the object.
    /// </summary>
    public static bool Click(Component target) {
        var button = target.GetComponent<UIButton>();
        if (button != null && !button.isEnabled)
            return false;
        target.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        Host.Frame();
        Host.Frame();
        return true;
    }

    /// <summary>
    /// The condition is checked before each frame, so one that already holds runs no frame; after
    /// 10000 frames without success it throws TimeoutException.
    /// </summary>
    public static void Until(Func<bool> done) {
        for (var i = 0; !done(); i++) {
            if (i == 10000)
                throw new TimeoutException();
            Host.Frame();
        }
    }

    public static bool Aiming() {
        var ball = Object.FindObjectOfType<BallLogic>();
        // Aiming means a ball exists and its vertical speed is exactly zero.
        return ball != null && ball.rigidbody2D.velocity.y == 0;
    }

    public static void Press() {
        Object.FindObjectOfType<ColliderMouseInput>().gameObject.SendMessage("OnPress", true);
    }

    public static void Bowl(float aim) {
        Until(Aiming);
        var ball = Object.FindObjectOfType<BallLogic>();
        var cam = Camera.main;
        // gap is half the camera's visible width less the ball's half-width. With half-width 3 and
        // ball extent 0.5, gap is 2.5, so aim 0 targets x -2.5, aim 1 targets 2.5 and aim 0.5 the
        // camera's x.
        var gap = cam.orthographicSize * cam.aspect - ball.collider2D.bounds.extents.x;
        var target = cam.transform.position.x - gap + 2 * gap * aim;
        // The window is half of one frame's movement plus 0.001, so a ball stepping AimVelocity
        // times deltaTime per frame lands in it; speed 3 at 0.02 s gives ±0.031.
        Until(() => Mathf.Abs(ball.transform.position.x - target) <= ball.AimVelocity * Time.deltaTime / 2 + 0.001f);
        Press();
        // After the press, waits until a score card exists.
        Until(() => Object.FindObjectOfType<GameDisplay>() != null);
    }

    public static void Next() {
        Press();
        // Returns on whichever comes first, the ball aiming again or the Finish popup.
        Until(() => Aiming() || Object.FindObjectOfType<Finish>() != null);
    }

    public static string Card() {
        var card = Object.FindObjectOfType<GameDisplay>();
        // Sorting by name keeps play order only because the frame names are zero-padded; "Frame
        // 10" would otherwise sort before "Frame 2".
        var frames = card.GetComponentsInChildren<FrameDisplay>().OrderBy(f => f.gameObject.name);
        // Each frame prints its ball marks, then "= score", joined by " | ", followed by the
        // total, the result sprite name and the game's clip name.
        return string.Join(" | ", frames.Select(f => string.Join(" ", f.BallDisplays.Select(Mark)) + " = " + f.ScoreLabel.text))
            + " | total " + card.ScoreLabel.text + ", " + card.ResultAnimation.GetComponent<UI2DSprite>().sprite2D.name
            + ", " + Object.FindObjectOfType<GameLogic>().audio.clip.name;
    }

    static string Mark(FrameBallDisplay ball) {
        var label = ball.GetComponent<UILabel>();
        var sprite = ball.GetComponent<UI2DSprite>();
        // Enabled text wins over the sprite; a ball with neither enabled shows "_".
        return (label.enabled ? label.text : sprite.enabled ? sprite.sprite2D.name : "_");
    }
}
