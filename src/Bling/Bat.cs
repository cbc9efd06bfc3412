/*
 * Flies a sprite across the camera view in a loop. After a random wait it hides, picks a random
 * direction and start and end heights between its starting y and the top of the view, then moves
 * in a straight line between them over a random duration. The direction also sets the sprite's
 * mirroring and tilt.
 */
using UnityEngine;
using System.Collections;

public class Bat : MonoBehaviour {

    public bool SpriteReversed;
    public float MinWait = 3.0F;
    public float MaxWait = 5.0F;
    public float MinDuration = 1.5F;
    public float MaxDuration = 3.0F;
    public float Tilt = 20F;

    public void Start() {
        StartCoroutine(FlightCoroutine());
    }

    private IEnumerator FlightCoroutine() {
        // The first wait uses half the usual range, so the first flight comes sooner.
        yield return new WaitForSeconds(Random.Range(MinWait / 2, MaxWait / 2));

        var cam = Camera.main;
        // The object's starting y is the lowest height any flight uses.
        float bottom = transform.position.y;

        while(true) {
            renderer.enabled = false;
            yield return new WaitForSeconds(Random.Range(MinWait, MaxWait));

            float top = cam.transform.position.y + cam.orthographicSize;
            float halfWidth = cam.orthographicSize * cam.aspect - (renderer.bounds.max.y - transform.position.y);
            float left = (cam.transform.position.x - halfWidth) - (renderer.bounds.max.x - transform.position.x);
            float right = (cam.transform.position.x + halfWidth) - (renderer.bounds.min.x - transform.position.x);

            float startTime = Time.time;
            float delta = Random.Range(MinDuration, MaxDuration);
            float finishTime = startTime + delta;

            bool reversed = Random.value > 0.5F;

            Vector2 start, finish;
            start = new Vector2(reversed ? right : left, Random.Range(bottom, top));
            finish = new Vector2(reversed ? left : right, Random.Range(bottom, top));

            Vector3 scale = transform.localScale;
            // The XOR with SpriteReversed lets art drawn facing the other way still face the
            // direction of travel.
            transform.localScale = new Vector3((reversed ^ SpriteReversed ? -1 : 1) * Mathf.Abs(scale.x), scale.y, scale.z);
            transform.localRotation = Quaternion.Euler(0, 0, reversed ? Tilt : -Tilt);

            while(Time.time < finishTime) {
                float t = (Time.time - startTime) / delta;
                transform.position = Vector2.Lerp(start, finish, t);
                // The sprite is enabled inside the loop, so it only appears once it has been
                // placed on the path.
                renderer.enabled = true;
                yield return null;
            }
        }
    }
}
