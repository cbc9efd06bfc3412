/*
 * Fades the sprite's alpha from 0 up to 1 and back down, over and over, with a random pause and a
 * random fade length.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(SpriteRenderer))]
public class Eyes : MonoBehaviour {

    // Use this for initialization
    void Start() {
        StartCoroutine(BlinkCoroutine());
    }

    private IEnumerator BlinkCoroutine() {
        var renderer = base.renderer as SpriteRenderer;
        while(true) {
            SetAlpha(renderer, 0);
            // The integer overload of Random.Range excludes the maximum, so this waits three or
            // four seconds.
            yield return new WaitForSeconds(Random.Range(3, 5));
            float startTime = Time.time;
            float delta = Random.Range(1.5F, 3F);
            float endTime = startTime + delta;

            while(Time.time < endTime) {
                // A triangle wave: 0 at the start, 1 halfway and 0 at the end. At a quarter of
                // delta it gives 0.5.
                float alpha = 1 - Mathf.Abs((Time.time - startTime) / delta * 2 - 1);
                SetAlpha(renderer, alpha);
                yield return null;
            }
        }
    }

    private static void SetAlpha(SpriteRenderer renderer, float alpha) {
        Color color = renderer.color;
        color.a  = alpha;
        renderer.color = color;
    }
}
