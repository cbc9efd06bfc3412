/*
 * Every frame shows the skin loader's aim sprite, or, while Rolling, cycles the roll sprites; at
 * 10 fps, time 1.25 s picks index 12 modulo the sprite count.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class BallAnimator : MonoBehaviour {

    public float FramesPerSecond = 10.0F;
    public bool Rolling;

    private SkinLoader skin;

    private void Start() {
        skin = FindObjectOfType<SkinLoader>();
    }

    private void Update() {
        var sprites = skin.BallRollSprites;
        (renderer as SpriteRenderer).sprite = Rolling ? sprites[(int)(Time.time * FramesPerSecond) % sprites.Length] : skin.BallAimSprite;
    }
}
