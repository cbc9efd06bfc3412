/*
 * Changes the sprite's colour to a random pick from three colours, at a period of two to three
 * seconds fixed for each bulb.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(SpriteRenderer))]
public class LightBulb : MonoBehaviour {

    private readonly Color[] colors = new Color[] { Color.red, Color.yellow, Color.cyan };

    // Use this for initialization
    void Start() {
        StartCoroutine(ColorChangeCoroutine());
    }

    private IEnumerator ColorChangeCoroutine() {
        float period = Random.Range(2F, 3F);
        (renderer as SpriteRenderer).color = colors.Random();
        // The random first delay spreads the bulbs so they don't all change on the same frame.
        yield return new WaitForSeconds(Random.value * period);
        while(true) {
            (renderer as SpriteRenderer).color = colors.Random();
            yield return new WaitForSeconds(period);
        }
    }
}
