/*
 * Runs a bowling game as a coroutine. For each roll it resets the ball, waits until the ball
 * disappears, counts the fallen pins from the indicators and feeds that count to the score Game.
 * It then shows the result and waits for a mouse press before the next roll. The pins are rebuilt
 * from the prefab whenever AddBallScore returns true, and the injected fields must be filled
 * before OnInject starts the loop.
 */
using System.Collections;
using UnityEngine;
using UnJect;
using Score;

[RequireComponent(typeof(Injector))]
[RequireComponent(typeof(AudioSource))]
public class GameLogic : MonoBehaviour {

    public Transform PinsAnchor;
    public GameObject PinsPrefab;
    public Finish FinishPopup;

    public AudioClip GoodSound;
    public AudioClip NormalSound;
    public AudioClip BadSound;

    [InjectSharedByType]
    private BallLogic ball;
    [InjectSharedByType]
    private PinIndicators indicators;
    [InjectSharedByType]
    private GameDisplay display;
    [InjectSharedByType]
    private ColliderMouseInput mouseInput;

    public void OnInject() {
        display.gameObject.SetActive(false);
        StartCoroutine(GameLoop());
    }

    private IEnumerator GameLoop() {
        var game = new Game();
        bool respawn = true;
        // Pins standing before the current roll. Subtracting the count after the roll gives the
        // roll's score.
        int previousPinsNumber = -1;

        while (!game.IsFinished) {
            if (respawn) {
                respawn = true;
                previousPinsNumber = 10;

                foreach (Transform t in PinsAnchor)
                    Destroy(t.gameObject);
                
                var pins = Instantiate(PinsPrefab, PinsAnchor.position, PinsAnchor.rotation) as GameObject;
                pins.transform.parent = PinsAnchor;

                indicators.ResetIndicators();
            }

            ball.ResetBall();
            while (!ball.HasDisappeared())
                yield return null;

            // The one-second pause lets the pins finish reacting before they are counted.
            yield return new WaitForSeconds(1);

            // Example: 10 pins before and 3 standing after give a score of 7 and leave
            // previousPinsNumber at 3.
            int score = previousPinsNumber - indicators.PinsStanding;
            previousPinsNumber -= score;
            respawn = game.AddBallScore(score);

            display.Display(game);
            display.gameObject.SetActive(true);

            PlayScoreSound(game);

            // Only fallen pins are removed, so standing pins stay for the next roll on the same
            // rack.
            foreach (var pin in PinsAnchor.GetComponentsInChildren<Pin>())
                if (pin.WasHit)
                    Destroy(pin.gameObject);

            indicators.gameObject.SetActive(false);
            // Wraps subscribing to and unsubscribing from MousePressed, so the coroutine can wait
            // for the next press.
            var mousePressedPromise = new EventPromise(
                handler => mouseInput.MousePressed += handler,
                handler => mouseInput.MousePressed -= handler);
            yield return StartCoroutine(Promises.WaitForResult<object>(mousePressedPromise));
            display.gameObject.SetActive(false);
            indicators.gameObject.SetActive(true);
        }

        ShowFinish(game);
    }

    private void PlayScoreSound(Game game) {
        var ball = game.LastBall;
        // A strike or a spare plays the good clip. Any other last ball is read as a simple ball,
        // and a score above zero plays the normal clip.
        if (Score.Balls.IsStrike(ball) || Score.Balls.IsSpare(ball))
            audio.clip = GoodSound;
        else if (ball.SimpleScore() > 0)
            audio.clip = NormalSound;
        else
            audio.clip = BadSound;

        audio.Play();
    }

    private void ShowFinish(Game game) {
        FinishPopup.Show(FindObjectOfType<UIRoot>(), game.Score);
    }
}
