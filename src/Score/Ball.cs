/*
 * Score types for one roll: a strike, a spare, or a simple roll holding 0 to 9 pins. Extension
 * methods test and cast between them.
 */
using System;

namespace Score {
    
    public sealed class StrikeBall : IBall {
    }

    public sealed class SpareBall : IBall {
    }

    public sealed class SimpleBall : IBall {

        public readonly int Score;

        public SimpleBall(int score) {
            // Only 0 to 9 are accepted. Any other value throws, with the value as the message.
            if (score < 0 || score >= 10)
                throw new ArgumentOutOfRangeException(score.ToString());

            Score = score;
        }
    }

    public static class Balls {
        public static bool IsStrike(this IBall ball) { return ball is StrikeBall; }
        public static bool IsSpare(this IBall ball) { return ball is SpareBall; }
        public static bool IsSimple(this IBall ball) { return ball is SimpleBall; }

        public static StrikeBall AsStrike(this IBall ball) { return ball as StrikeBall; }
        public static SpareBall AsSpare(this IBall ball) { return ball as SpareBall; }
        public static SimpleBall AsSimple(this IBall ball) { return ball as SimpleBall; }
        /// <summary>
        /// The as cast gives null for any other type, so call this only on a SimpleBall.
        /// </summary>
        public static int SimpleScore(this IBall ball) { return ball.AsSimple().Score; }
    }
}
