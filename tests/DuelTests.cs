/*
 * Wins a lvl1 duel with every shot a hit and checks the bullets, the trail and the win panel. It
 * then restarts with accuracy 0: a shot misses, five clicks on nothing bring up Reload, and a
 * later shot removes Bullet1.
 */
using Xunit;

public class DuelTests
{
    [Fact]
    public void EachHitTakesOneLifeAndTheLastWins()
    {
        var game = Play.Registered();
        Play.Duel(game, "lvl1");
        // Five values come from four clicks, and the winning click still shows 1.
        Assert.Equal(new[] { 4, 3, 2, 1, 1 }, Play.Win(game));
        var screen = game.Do("wait 0.3");
        Assert.DoesNotContain("Bullet4", screen);
        Assert.Contains("Bullet5", screen);
        Assert.Contains("Trail(Clone)", screen);
        Assert.Contains("Result: YOU WIN", game.Do("wait 3"));
        Assert.DoesNotContain("Exception", Play.Log.ToString());

        game.Do("click Restart");
        game.Do("wait 2.1");
        PlayerManager.I.Accuracy = 0;
        Assert.Contains("MissShot", game.Do("click Target"));
        Assert.Equal(4, Play.EnemyHp(game.Do("wait 0.5")));
        for (int i = 0; i < 5; i++) game.Do("click");
        Assert.Contains("Reload", game.Do("wait 0.3"));
        game.Do("wait 0.4");
        game.Do("click");
        Assert.DoesNotContain("Bullet1", game.Do("wait 0.5"));
    }
}
