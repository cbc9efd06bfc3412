/*
 * A single pin. The first contact that counts knocks it over: it stops being kinematic, gets a
 * velocity, plays a sound, raises Hit and moves to its row's flying layer. On Start it finds its
 * row and sound player among its parents, and it destroys itself once no camera can see it.
 */
using UnityEngine;

public class Pin : MonoBehaviour {

    public event System.Action Hit;

    public int Column;

    public bool WasHit { get; private set; }
    public float FlightSpeed;

    private PinsRow pinsRow;
    private PinSounds sounds;

    private bool _secondWave = false;
    private bool secondWave {
        get { return _secondWave; }
        set {
            _secondWave = value; 
            collider2D.enabled = !value;
        }
    }

    public int Row {
        get { return pinsRow.Row; }
    }

    public void Start() {
        pinsRow = GetComponentInParent<PinsRow>();
        sounds = GetComponentInParent<PinSounds>();
    }

    public void OnBecameInvisible() {
        Destroy(gameObject);
    }

    void OnHit() {
        if (Hit != null)
            Hit();
    }

    public void OnTriggerEnter2D(Collider2D other) {
        HandleCollision(other);
    }

    public void OnTriggerExit2D(Collider2D other) {
        HandleCollision(other);
    }

    public void OnTriggerStay2D(Collider2D other) {
        HandleCollision(other);
    }

    private void HandleCollision(Collider2D other) {
        if (WasHit)
            return;

        var pin = other.GetComponent<Pin>();
        if (pin != null) {
            // Another pin only knocks this one over if their x positions are closer than half this
            // pin's width.
            if (Mathf.Abs(transform.position.x - other.transform.position.x) >= renderer.bounds.extents.x)
                return;
        }

        WasHit = true;
        rigidbody2D.isKinematic = false;
        var ball = other.GetComponent<BallLogic>();

        if (ball != null) {
            // Hit by the ball, the pin flies directly away from the ball's contact point at
            // FlightSpeed.
            collider2D.enabled = true;
            rigidbody2D.velocity = ((Vector2)transform.position - ball.ContactPosition).normalized * FlightSpeed;
            rigidbody2D.angularVelocity = Random.Range(-180, 180);
        } else {
            // Hit by anything else, both colliders are turned off and this pin takes two thirds of
            // the other object's velocity.
            collider2D.enabled = false;
            other.collider2D.enabled = false;
            rigidbody2D.velocity = other.rigidbody2D.velocity * 2/3;
            rigidbody2D.angularVelocity = Random.Range(-180, 180);
        }

        sounds.Play();
        OnHit();
        gameObject.layer = pinsRow.FlyingLayer;
    }
}
