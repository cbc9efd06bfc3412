/*
 * Shows the sprite that matches a roll result on the attached UI2DSprite.
 */
using UnityEngine;

[RequireComponent(typeof(UI2DSprite))]
public class ResultAnimation : MonoBehaviour {

    public Sprite MissSprite;
    public Sprite SpareSprite;
    public Sprite SimpleSprite;
    public Sprite StrikeSprite;

    public void Play(Result result) {
        Sprite sprite;

        switch (result) {
            case Result.Miss:
                sprite = MissSprite;
                break;
            case Result.Spare:
                sprite = SpareSprite;
                break;
            case Result.Simple:
                sprite = SimpleSprite;
                break;
            case Result.Strike:
                sprite = StrikeSprite;
                break;
            default:
                // Any Result value other than the four handled ones throws, and the message names
                // that value.
                throw new System.ArgumentException(result.ToString());
        }

        GetComponent<UI2DSprite>().sprite2D = sprite;
    }
}
