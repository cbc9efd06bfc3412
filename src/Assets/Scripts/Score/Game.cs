/*
 * Keeps ten bowling frames and scores them. AddBallScore feeds each roll to the current frame and
 * moves on once that frame finishes. GetFrameScore adds strike and spare bonuses by reading later
 * frames' balls. Score sums those scores on every access, and LastBall finds the latest roll.
 */
using System;
using Score;
using System.Collections.Generic;
using System.Linq;

namespace Score {
	public class Game  {
		public const int FRAMES = 10;

		readonly Frame[] frames;

		public Game()
		{
			frames = new Frame[FRAMES];
			for(int i = 0; i < FRAMES; i ++) {
				// Only index 9 gets the three-ball frame; this index is not derived from FRAMES.
				frames[i] = new Frame(i == 9);
			}
		}
		/// <summary>
		/// Returns the frame's Sum plus, for a finished non-last frame, bonus balls from later
		/// frames: two after a strike, one after a spare. Example: a strike then 3 and 4 scores 17;
		/// strike, strike, 5 scores 30. Bonus balls not yet thrown are missing, so the value can
		/// grow later.
		/// </summary>
		public int GetFrameScore(int index) {
			var frame = frames[index];
			int score = frame.Sum;

			if(!frame.IsLast && frame.IsFinished) {
				// FRAMES is 10, the same value that a strike or spare frame's Sum gives.
				if(score == FRAMES) {
					var next = frames[index + 1];
					var balls = 
						frames.Skip(index + 1)
							.SelectMany(f => f.Balls())
							.Take(frame.FinishedInStrike() ? 2 : 1)
							.ToArray();
					var sum = 0;
					// Simple balls add to sum, and a spare replaces that sum with 10, so 3 then a
					// spare adds 10, not 13. A strike after a counted simple ball, or an unknown
					// ball kind, throws ApplicationException.
					foreach(var b in balls) {
						if(b.IsSimple()) {
							sum += b.SimpleScore();
						} else if(b.IsSpare()) {
							score += 10;
							sum = 0;
						} else if(b.IsStrike()) {
							score += 10;
							if(sum != 0) {
								throw new ApplicationException();
							}
						} else {

							throw new ApplicationException();
						}
					}
					score += sum;
				}
			}
			return score;
		}

		public bool IsFinished {
			get {
				return frames.All(f => f.IsFinished);
			}
		}

		int CurrentFrame;

		/// <summary>
		/// Throws once every frame is finished, and otherwise returns the frame's answer.
		/// </summary>
		public bool AddBallScore (int score)
		{
			if(IsFinished) {
				throw new InvalidOperationException();
			}
			var frame = frames[CurrentFrame];
			var result = frame.AddBallScore(score);
			if(frame.IsFinished) {
				CurrentFrame ++;
			}
			return result;
		}

		public int Score {
			get {
				return Enumerable.Range(0, FRAMES)
					.Sum(i => GetFrameScore(i));
			}
		}

		public Frame this[int i] {
			get
			{
				return frames[i];
			}
		}

		public IEnumerable<Frame> Frames {
			get
			{
				return frames;
			}
		}

		public IBall LastBall
		{
			get
			{
				// Frames fill in order, so the started frames end at the one holding the latest
				// ball; the result is null before any roll.
				var inGame = frames.TakeWhile(f => f.IsStarted);
				if(inGame.Count() == 0) {
					return null;
				}
				return inGame.Last().Balls().Last();
			}
		}
	}
}
