/*
 * Toggles the renderer on and off at a random fixed period of two to three seconds. It starts from
 * a random state, after a random delay within one period.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(SpriteRenderer))]
public class Neon : MonoBehaviour {

    // Use this for initialization
    void Start() {
        StartCoroutine(BlinkCoroutine());
    }

    private IEnumerator BlinkCoroutine() {
        float period = Random.Range(2F, 3F);
        renderer.enabled = Random.value > 0.5F;
        yield return new WaitForSeconds(Random.Range(0, period));
        while(true) {
            renderer.enabled = !renderer.enabled;
            yield return new WaitForSeconds(period);
        }
    }
}
