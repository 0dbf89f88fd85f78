/*
 * Equips Hat2 and Gun3 from the inventory and checks their effect on a lvl1 duel: enemy HP 2
 * instead of 4, and accuracy 95. It then starts again twice on the same prefs. The first time, the
 * hat, Iteam1's position and the lower enemy HP come back. The second time, clicking Hat2 again
 * empties its info and the enemy has 4 HP.
 */
using UnityEngine;
using Xunit;

public class InventoryTests
{
    [Fact]
    public void HatAndGunChangeTheNextDuelAndTheHatIsWornAgainAfterARestart()
    {
        var game = Play.Registered();
        game.Do("click Inventory");
        Assert.Contains("InfoShlapa: Enemy Life -2", game.Do("click Hat2"));
        Assert.Contains("InfoPistolet: Your Accuracy +5%", game.Do("click Gun3"));
        game.Do("click Iteam1");
        var iteam1 = Play.Find("Iteam1").transform.localPosition;
        game.Do("click InventoryExit");
        Assert.Contains("ENAMY HP: 2", Play.Duel(game, "lvl1"));
        Assert.Equal(95, PlayerManager.I.Accuracy);
        Engine.Quit();

        game = Play.Start(fresh: false);
        Assert.Contains("Hat2", game.Do("click Inventory"));
        Assert.Equal(iteam1, Play.Find("Iteam1").transform.localPosition);
        game.Do("click InventoryExit");
        Assert.Contains("ENAMY HP: 2", Play.Duel(game, "lvl1"));
        Engine.Quit();

        game = Play.Start(fresh: false);
        game.Do("click Inventory");
        // A screen line holding only the name means the info text is empty.
        Assert.Contains("InfoShlapa\n", game.Do("click Hat2"));
        game.Do("click InventoryExit");
        Assert.Contains("ENAMY HP: 4", Play.Duel(game, "lvl1"));
    }
}
