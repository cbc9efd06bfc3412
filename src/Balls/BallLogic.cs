/*
 * Moves a bowling ball through a small state machine: aiming from side to side, rolling up the
 * track, rolling in a gutter, and disappearing. Assigning State calls Exit on the old state and
 * then Enter on the new one, so each transition runs its setup once. Update passes each frame on
 * to the current state. ResetBall starts aiming, a mouse press starts a track roll, touching a
 * gutter starts a gutter roll, and passing the finish line hides the ball. Positions are measured
 * at ContactPoint, a child transform, not at the ball's own origin.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class BallLogic : MonoBehaviour {

    /// <summary>
    /// The point where the ball touches the lane. ContactPosition, threshold checks and gutter
    /// overlap tests all go through it.
    /// </summary>
    public Transform ContactPoint;
    public AudioClip GutterSound;

    public float AimVelocity = 10.0F;
    public float RollVelocity = 2.0F;
    public float GutterVelocity = 2.0F;

    #region State

    private interface IState {
        void Update();
        void Enter();
        void Exit();
    }

    private class AimState : IState {

        private BallLogic ball;
        private new Camera camera;
        private AimLine aimLine;
        private ColliderMouseInput mouseInput;

        public AimState(BallLogic ball)
            : this(ball, Camera.main) { }

        public AimState(BallLogic ball, Camera camera) {
            this.ball = ball;
            this.camera = camera;
            this.aimLine = FindObjectOfType<AimLine>();
            mouseInput = FindObjectOfType<ColliderMouseInput>();
        }

        public void Update() {
            Vector2 position = ball.rigidbody2D.position;
            // Shifts the rigidbody so that the contact point, not the origin, sits on the aim
            // line's y, and leaves x unchanged. Example: with the contact 0.5 below the origin and
            // the aim line at y = -3, the origin goes to y = -2.5.
            position.y = (position - ball.ContactPosition + new Vector2(aimLine.transform.position.x, aimLine.transform.position.y)).y;
            ball.rigidbody2D.position = position;

            // Half the visible world width of an orthographic camera. Subtracting the ball's half
            // width keeps the whole sprite on screen.
            float width = camera.orthographicSize * camera.aspect;
            float halfWidth = ball.collider2D.bounds.extents.x;
            float gap = width - halfWidth;
            float left = camera.transform.position.x - gap;
            float right = camera.transform.position.x + gap;
            
            if (left > ball.transform.position.x)
                ball.rigidbody2D.velocity = Vector2.right * ball.AimVelocity;
            else if (ball.transform.position.x > right)
                ball.rigidbody2D.velocity = -Vector2.right * ball.AimVelocity;
        }

        public void Enter() {
            ball.GetComponent<BallAnimator>().Rolling = false;

            ball.transform.localScale = Vector3.one;
            ball.rigidbody2D.velocity = Vector2.right * ball.AimVelocity;
            ball.renderer.sortingLayerName = "Ball 0";
            ball.gameObject.layer = LayerMask.NameToLayer("Ball");
            // Exit removes this handler again. Without that, an old AimState would still start a
            // roll after aiming had ended.
            mouseInput.MousePressed += OnMousePressed;
            Update();
        }

        public void Exit() {
            mouseInput.MousePressed -= OnMousePressed;
        }

        private void OnMousePressed() {
            ball.State = new TrackRollState(ball);
        }
    }

    public class DisappearedState: IState {

        private BallLogic ball;

        public DisappearedState(BallLogic ball) {
            this.ball = ball;
        }

        public void Update() { }

        public void Enter() {
            ball.audio.Stop();
            ball.gameObject.SetActive(false);
        }

        public void Exit() {
            ball.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Behaviour shared by both rolling states. Scale shrinks with distance along the track, and
    /// crossing the finish line switches to DisappearedState before any subclass logic runs.
    /// </summary>
    private abstract class RollState : IState {

        public abstract void Exit();

        protected BallLogic ball { get; private set; }
        protected Transform startLine { get; private set; }
        protected Transform endLine { get; private set; }
        protected Transform finishLine { get; private set; }

        public RollState(BallLogic ball) {
            this.ball = ball;
            this.startLine = GameObject.Find("Start Line").transform;
            this.endLine = GameObject.Find("End Line").transform;
            this.finishLine = GameObject.Find("Finish Line").transform;
        }

        public virtual void Update() {
            // Maps contact y linearly to scale: 1 at the start line, 0.4 at the end line, and
            // continuing past both. Example: start y 0, end y 10 and contact y 5 give 1 + (0.4 -
            // 1) * 0.5 = 0.7.
            ball.transform.localScale = Vector3.one * Extrapolate(ball.ContactPosition.y, startLine.position.y, 1, endLine.position.y, 0.4F);

            if (ball.ContactPosition.y > finishLine.position.y)
                ball.State = new DisappearedState(ball);
            else
                OnUpdate();
        }

        protected virtual void OnUpdate() { }

        public virtual void Enter() {
            ball.audio.Play();
            ball.GetComponent<BallAnimator>().Rolling = true;
        }

        private float Extrapolate(float t, float x1, int y1, float x2, float y2) {
            return y1 + (y2 - y1) * (t - x1) / (x2 - x1);
        }
    }

    private class GutterRollState : RollState {

        private Gutter gutter;

        public GutterRollState(BallLogic ball, Gutter gutter) : base(ball) {
            this.gutter = gutter;
        }

        public override void Enter() {
            base.Enter();
            ball.audio.PlayOneShot(ball.GutterSound);
            gutter.SnapToTrajectory(ball);
            ball.renderer.sortingLayerName = "Ball In The Gutter";
            ball.gameObject.layer = LayerMask.NameToLayer("Ball In The Gutter");
        }

        public override void Exit() { }
    }

    private class TrackRollState : RollState {

        private Queue<IThreshold> thresholds;
        private Gutter[] gutters;

        public TrackRollState(BallLogic ball) : base(ball) { }

        protected override void OnUpdate() {
            Vector2 contact = ball.ContactPosition;

            // Only the lowest pending threshold is checked, so at most one fires per frame.
            if (thresholds.Count > 0) {
                IThreshold threshold = thresholds.Peek();
                if (threshold.Position.y <= contact.y) {
                    threshold.PerformAction(ball);
                    thresholds.Dequeue();
                }
            }

            foreach (Gutter gutter in gutters) {
                if (gutter.Overlaps(ball.ContactPoint)) {
                    ball.State = new GutterRollState(ball, gutter);
                    break;
                }
            }
        }

        public override void Enter() {
            base.Enter();
            ball.rigidbody2D.position = new Vector2(ball.rigidbody2D.position.x, Camera.main.transform.position.y - Camera.main.orthographicSize);
            ball.rigidbody2D.velocity = Vector2.up * ball.RollVelocity;
            // Sorted by y, so the head of the queue is always the next threshold the rising ball
            // will reach. Thresholds and gutters are collected only here, on entering the roll.
            thresholds = new Queue<IThreshold>(FindObjectsOfType<Threshold>().Cast<IThreshold>().OrderBy(t => t.Position.y));
            gutters = FindObjectsOfType<Gutter>();
        }

        public override void Exit() { }
    }

    #endregion

    #region Properties

    private IState _state = null;
    private IState State {
        get {
            return _state;
        }

        // Exit runs before Enter so the old state drops its handlers first. Assigning null only
        // exits the current state.
        set {
            if (_state != null)
                _state.Exit();

            _state = value;

            if (value != null)
                value.Enter();
        }
    }

    public Vector2 ContactPosition {
        get {
            // Adds the contact point's offset from the transform to the rigidbody position. The
            // setter below inverts this.
            return rigidbody2D.position + (Vector2) ContactPoint.transform.position - (Vector2) transform.position;
        }

        set {
            rigidbody2D.position = (Vector2) value + (Vector2) transform.position - (Vector2) ContactPoint.transform.position;
        }
    }

    #endregion

    private void OnInject() {
        ResetBall();
    }

    #region Public methods

    public void ResetBall() {
        State = new AimState(this);
    }

    public void Update() {
        if (State != null)
            State.Update();
    }

    public bool HasDisappeared() {
        return State is DisappearedState;
    }

    #endregion
}
