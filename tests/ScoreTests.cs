/*
 * Checks the Score.Game bowling scorer by feeding balls through AddBallScore and reading frame
 * scores, totals, the tenth frame's extra balls and rejected input. The assembly attribute turns
 * off parallel runs for every test class, including the ones that share static Host state.
 */
using System;
using System.Linq;
using Score;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScoreTests {
    static Game Bowl(params int[] balls) {
        var game = new Game();
        foreach (var ball in balls)
            game.AddBallScore(ball);
        return game;
    }

    static int[] Gutters(int count, params int[] then) {
        return Enumerable.Repeat(0, count).Concat(then).ToArray();
    }

    [Fact]
    public void KeepsTheScoreOfAGame() {
        // Frame one is a strike, 10 plus the next two balls 7 and 3, giving 20. The per-frame
        // values add up to 167.
        var game = Bowl(10, 7, 3, 9, 0, 10, 0, 8, 8, 2, 0, 6, 10, 10, 10, 8, 1);
        Assert.True(game.IsFinished);
        Assert.Equal(new[] { 20, 19, 9, 18, 8, 10, 6, 30, 28, 19 }, Enumerable.Range(0, 10).Select(game.GetFrameScore));
        Assert.Equal(167, game.Score);
    }

    [Fact]
    public void TheTenthFrameGivesExtraBallsOnlyAfterAStrikeOrSpare() {
        Assert.True(Bowl(Gutters(18, 3, 4)).IsFinished);
        var spare = Bowl(Gutters(18, 3, 7));
        Assert.False(spare.IsFinished);
        spare.AddBallScore(5);
        Assert.True(spare.IsFinished);
        Assert.Equal(15, spare.Score);
        // Twelve strikes are ten frames of 30 each, which is 300.
        Assert.Equal(300, Bowl(Enumerable.Repeat(10, 12).ToArray()).Score);
    }

    [Fact]
    public void RefusesABallOutOfRangeOrAfterTheLastFrame() {
        var game = Bowl(3);
        Assert.Throws<ArgumentOutOfRangeException>(() => game.AddBallScore(-1));
        Assert.Throws<ArgumentOutOfRangeException>(() => game.AddBallScore(11));
        // The rejected balls leave the game unchanged: still 3, with frame 0 waiting for its
        // second ball.
        Assert.Equal(3, game.Score);
        Assert.False(game[0].IsFinished);
        Assert.Throws<InvalidOperationException>(() => Bowl(Gutters(20)).AddBallScore(0));
    }
}
