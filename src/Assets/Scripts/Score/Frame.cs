/*
 * Records the rolls of one bowling frame: two slots normally and three for the last frame.
 * AddBallScore classifies each pin count as a SimpleBall, SpareBall or StrikeBall using the
 * previous roll, stores it and updates IsFinished. CurrentBall counts the stored rolls and bounds
 * every read. Sum totals only this frame's rolls, and Game adds bonuses from later frames.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Score {
	public class Frame {
		readonly IBall[] balls;
		public Frame (bool last)
		{
			balls = new IBall[last ? 3 : 2];
			IsLast = last;
		}
		public int CurrentBall { get; private set; }

		public IBall this[int index] {
			get {
				return balls[index];
			}
		}

		/// <summary>
		/// Strikes and spares each add 10, and a spare also drops the simple pins before it because
		/// its 10 already covers them. Example: 3 then a spare gives 0 + 10 = 10; a last frame of
		/// strike, 3, spare gives 20.
		/// </summary>
		public int Sum {
			get {
				var spare = 0;
				var score = 0;
				for(int i = 0; i < CurrentBall; i++) {
					var ball = balls[i];
					if (ball is SimpleBall) {
						score += (ball as SimpleBall).Score;
					} else if(ball is StrikeBall) {
						spare += 10;
					} else if(ball is SpareBall) {
						score = 0;
						spare += 10;
					}
				}
				spare += score;
				return spare;
			}
		}

		public bool IsFinished { get; private set; }

		public bool IsStarted {
			get {
				return CurrentBall > 0;
			}
		}

		public bool IsLast { get; private set; }

		/// <summary>
		/// Throws InvalidOperationException once the frame is finished. Returns true when this roll
		/// finished the frame or was a strike or spare. Example: 4 is stored as simple and returns
		/// false; then 6 makes 4 + 6 = 10, a spare, which finishes the frame and returns true.
		/// </summary>
		public bool AddBallScore (int ballScore)
		{
			if(IsFinished) {
				throw new InvalidOperationException();
			}
			IBall newBall = null;
			var prev = CurrentBall > 0 ? balls[CurrentBall - 1] : null;
			// A roll that brings a preceding simple ball to 10 is a spare, even when the roll is
			// 10 itself, so 0 then 10 is a spare and not a strike.
			if(Score.Balls.IsSimple(prev) && (ballScore + Score.Balls.SimpleScore(prev) == 10)) {
				newBall = new SpareBall();
				IsFinished |= !IsLast;
			} else if(ballScore == 10) {
				newBall = new StrikeBall();
				IsFinished |= !IsLast;
			} else {
				newBall = new SimpleBall(ballScore);
				// In the last frame, two simple rolls with no strike or spare end the frame
				// without a third roll.
				IsFinished |= IsLast && (CurrentBall == 1) && Score.Balls.IsSimple(balls[0]);
			}

			// Otherwise the frame ends on its final slot: the second roll of a normal frame or the
			// third roll of the last frame.
			IsFinished |= CurrentBall == (IsLast ? 2 : 1);
			balls[CurrentBall++] = newBall;
			return IsFinished || !(newBall.IsSimple());
		}

		public IEnumerable<IBall> Balls() {
			return balls.Take(CurrentBall);
		}

		/// <summary>
		/// Both checks read the last stored roll, so they only mean something after IsFinished is
		/// set.
		/// </summary>
		public bool FinishedInStrike() {
			return IsFinished && (balls[CurrentBall - 1] is StrikeBall);
		}

		public bool FinishedInSpare() {
			return IsFinished && (balls[CurrentBall - 1] is SpareBall);
		}
	}
}
