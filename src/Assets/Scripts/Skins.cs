/*
 * Defines the skin choices and loads their assets from Resources. Each path is built from the enum
 * type name, the lowercased member name and an item name. Extension methods give each choice its
 * button, display and roll sprites, level art, theme music and bling prefab. GetBall and GetPin
 * map a level to the ball and pin of the same name.
 */
using UnityEngine;
using System;

public static class Skins {
	public enum Pin {
		Christmas,
		Classic,
		Halloween,
		De,
		Fr,
		Jp,
		Rus,
		UK,
		USA
	}

	public enum Ball {
		Christmas,
		Classic,
		Halloween,
		De,
		Fr,
		Jp,
		Rus,
		UK,
		USA
	}

	public enum Level {
		Christmas,
		Classic,
		Halloween
	}

	static Sprite LoadSprite<T> (T key, string item)
	{
		var path = GetPath(key, item);
		// Resources.Load returns null when nothing is found at the path.
		return Resources.Load<Sprite>(path);
	}

	static string GetPath<T> (T key, string item)
	{
		// Example: Ball.Classic with "ball" gives "Ball/classic/ball"; a nested enum's type Name
		// carries no outer class prefix.
		return string.Format("{0}/{1}/{2}", typeof(T).Name, key.ToString().ToLowerInvariant(), item);
	}

	public static Sprite Sprite (this Pin pin)
	{
		return LoadSprite(pin, "pin");
	}
	public static Sprite ButtonSprite (this Pin pin)
	{
		return LoadSprite(pin, "pin_b");
	}
	public static Sprite Sprite (this Ball ball)
	{
		return LoadSprite(ball, "ball");
	}
	public static Sprite ButtonSprite (this Ball ball)
	{
		return LoadSprite(ball, "ball_b");
	}
	public static Sprite[] RollSprites(this Ball ball) {
		var dir = GetPath(ball, "spritesheet");
		// Loads every sprite at that path, such as all the slices of a sliced sheet.
		return Resources.LoadAll<Sprite>(dir);
	}

	public static Sprite ButtonSprite (this Level level)
	{
		return LoadSprite(level, "game");
	}
	public static Sprite Background (this Level level)
	{
		return LoadSprite(level, "back");
	}
	public static Sprite Track (this Level level)
	{
		return LoadSprite(level, "track");
	}
	public static Sprite Gutter (this Level level)
	{
		return LoadSprite(level, "gutter");
	}

	public static AudioClip BGM(this Level level) {
		var path = GetPath(level, "theme");
		return Resources.Load<AudioClip>(path);
	}

	public static GameObject Bling(this Level level) {
		var path = GetPath(level, "Bling");
		return Resources.Load<GameObject>(path);
	}

	public static Ball GetBall(this Level level) {
		switch(level) {
		case Level.Christmas:
			return Ball.Christmas;
		case Level.Classic:
			return Ball.Classic;
		case Level.Halloween:
			return Ball.Halloween;
		default:
			// Only the three level members are mapped; any other value, such as a cast integer,
			// throws ArgumentException.
			throw new ArgumentException();
		}
	}

	public static Pin GetPin(this Level level) {
		switch(level) {
		case Level.Christmas:
			return Pin.Christmas;
		case Level.Classic:
			return Pin.Classic;
		case Level.Halloween:
			return Pin.Halloween;
		default:
			throw new ArgumentException();
		}
	}
}
