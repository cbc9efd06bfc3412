/*
 * Holds the chosen level, ball and pin in static fields that survive scene loads. Awake loads the
 * matching sprites and bling prefab through Skins, and the string indexer lets Skinnable fetch a
 * sprite by key.
 */
using System;
using UnityEngine;

public class SkinLoader : MonoBehaviour {
	/// <summary>
	/// Level and Ball default to their first member, Christmas, until a picker sets them; Pin
	/// defaults to De.
	/// </summary>
	public static Skins.Ball Ball;
	public static Skins.Level Level;
	public static Skins.Pin Pin = Skins.Pin.De;

	[HideInInspector] public Sprite LevelBgSprite;
	[HideInInspector] public Sprite LevelTrackSprite;
	[HideInInspector] public Sprite LevelGutterSprite;
	[HideInInspector] public Sprite PinSprite;
	[HideInInspector] public Sprite BallAimSprite;
	[HideInInspector] public Sprite[] BallRollSprites;
	[HideInInspector] public GameObject BlingPrefab;

	public Sprite this[string key]
	{
		get
		{
			switch(key) {
			case "Level Background":
				return LevelBgSprite;
			case "Level Foreground":
				return LevelTrackSprite;
			case "Level Gutter":
				return LevelGutterSprite;
			case "Pin":
				return PinSprite;
			case "Ball Aim":
				return BallAimSprite;
			default:
				// Roll sprites and the bling prefab have no key here.
				throw new IndexOutOfRangeException("Unknown key: " + key);
			}
		}
	}
	public void Awake () {
		LevelBgSprite = Skins.Background(Level);
		LevelTrackSprite = Skins.Track(Level);
		LevelGutterSprite = Skins.Gutter(Level);
		BlingPrefab = Skins.Bling(Level);
		BallAimSprite = Skins.Sprite(Ball);
		BallRollSprites = Skins.RollSprites(Ball);
		PinSprite = Skins.Sprite(Pin);
	}
}
