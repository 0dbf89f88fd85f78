/*
 * Drives the host through registration, the start menu's buttons, the level list, a lost then won
 * duel, statistics and Quit. Play starts each test in a new temporary directory. Where a test
 * quits and starts again with fresh set to false, that directory and its prefs carry over, so the
 * checks that follow show what the game restores.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class JobTests
{
    [Fact]
    public void RegistrationNeedsANameAndIsRemembered()
    {
        var game = Play.Start();
        // Join with no name typed leaves Join on the screen. After typing, the next click removes
        // it, and a restart keeps it away.
        Assert.Contains("Join", game.Do("click Join"));
        game.Do("type Alice");
        Assert.Contains("Shot3", game.Do("wait 1.8"));
        Assert.DoesNotContain("Join", game.Do("click Join"));
        Engine.Quit();
        Assert.DoesNotContain("Join", Play.Start(fresh: false).Screen());
    }

    [Fact]
    public void StartMenu()
    {
        var game = Play.Registered();
        game.Do("wait 1");
        // A second after the start, every object tagged Botton stands at an x from 395 to 400.
        Assert.All(GameObject.FindGameObjectsWithTag("Botton"), button => Assert.InRange(button.transform.position.x, 395, 400));
        string screen = null;
        // Eight Minus clicks end at 3 with a scale of 0.9 to the seventh power. Seven steps down
        // from 10 took effect, and the eighth hit the floor.
        for (int i = 0; i < 8; i++) screen = game.Do("click Minus");
        Assert.Contains("Difficulty: 3", screen);
        Assert.Equal(Math.Pow(0.9, 7), Play.Find("DiffTarget").transform.localScale.x, 3);
        for (int i = 0; i < 8; i++) screen = game.Do("click Plus");
        Assert.Contains("Difficulty: 10", screen);
        Assert.Contains("MuteIcon", game.Do("click Sound"));
        Assert.All(PanelManegerDlg.AllSourseSounds, sound => Assert.True(sound.mute));
        Assert.DoesNotContain("MuteIcon", game.Do("click Sound"));
        Assert.All(PanelManegerDlg.AllSourseSounds, sound => Assert.False(sound.mute));
        game.Do("wait 9");
        Assert.NotEqual(Vector3.zero, Play.Find("Dummy").transform.position);
    }

    [Fact]
    public void LevelChoice()
    {
        var game = Play.Registered();
        var screen = game.Do("click Play");
        Assert.Contains("lvl10", screen);
        // The line breaks make the check match Play only as a whole line, so the lvl names don't
        // count.
        Assert.DoesNotContain("\nPlay\n", screen);
        Assert.Contains("\nPlay\n", game.Do("click Back"));
        game.Do("click Play");
        Assert.Contains("Counter: READY", game.Do("click lvl3"));
        // lvl3 sets Life 6, Accuracy 90 and a 10 s timer, and it stops FonSound and plays
        // FightSound.
        Assert.Equal((6, 90f, 10f), (PlayerManager.I.Life, PlayerManager.I.Accuracy, PlayerManager.Gammetimer));
        Assert.False(SoundsManager.FonSound.isPlaying);
        Assert.True(SoundsManager.FightSound.isPlaying);
        Assert.NotNull(Play.Find("Background").GetComponent<SpriteRenderer>().sprite);
        Assert.Contains("Counter: GO", game.Do("wait 1"));
        screen = game.Do("wait 1.1");
        Assert.Contains("Target", screen);
        Assert.Contains("Bullet6", screen);
        Engine.Quit();
        game = Play.Start(fresh: false);
        game.Do("click Play");
        // lvl3 was started but never won, so no Win3 shows after the restart.
        Assert.DoesNotContain("Win3", game.Do("wait 0.1"));
    }

    [Fact]
    public void FinishLostThenRestartedAndWon()
    {
        var game = Play.Registered();
        Play.Duel(game, "lvl1");
        // Thirteen seconds without a shot outlast the duel, and the loss gives 1 Exp.
        var screen = game.Do("wait 13");
        Assert.Contains("Result: YOU LOSE", screen);
        Assert.Contains("Nickname: Alice", screen);
        Assert.Contains("FinishTime: Time:10", screen);
        Assert.Equal(1, PlayerManager.I.Exp);
        Assert.Contains("Counter: READY", game.Do("click Restart"));
        screen = game.Do("wait 2.1");
        Assert.Contains("ENAMY HP: 4", screen);
        Assert.Contains("TimeText: Time: 9", screen);
        Play.Win(game);
        game.Do("wait 3");
        // Exp goes from 1 to 6, so the win added 5.
        Assert.Equal(6, PlayerManager.I.Exp);
        screen = game.Do("click Menu");
        Assert.Contains("\nPlay\n", screen);
        Assert.DoesNotContain("Trail", screen);
        game.Do("click Play");
        // Win1 shows after the win, stays after a later loss on lvl1 and comes back after a
        // restart.
        Assert.Contains("Win1", game.Do("wait 0.1"));
        game.Do("click lvl1");
        Assert.Contains("YOU LOSE", game.Do("wait 15"));
        game.Do("click Menu");
        game.Do("click Play");
        game.Do("wait 0.1");
        Engine.Quit();
        game = Play.Start(fresh: false);
        game.Do("click Play");
        Assert.Contains("Win1", game.Do("wait 0.1"));
    }

    [Fact]
    public void StatisticsShowThePlayerAndLevelUpPast1000Exp()
    {
        var game = Play.Registered();
        game.Do("click Statistics");
        var screen = game.Do("wait 0.1");
        Assert.Contains("StatsName: Alice:", screen);
        Assert.Contains("StatsLevel: Level:0\nStatsLife: Life:0\nStatsAccuracy: Accuracy:0%\nStatsSpeed: Speed:0\nStatsMatches: NUmberOfMatches:0", screen);
        Assert.DoesNotContain("StatsName", game.Do("click StatisticsExit"));
        Play.Won(game);
        // 996 plus the 5 a win adds gives 1001, past 1000, so the level becomes 1 after two
        // matches.
        PlayerManager.I.Exp = 996;
        Play.Won(game);
        game.Do("click Statistics");
        screen = game.Do("wait 0.1");
        Assert.Contains("StatsLevel: Level:1", screen);
        Assert.Contains("StatsMatches: NUmberOfMatches:2", screen);
    }

    [Fact]
    public void QuitEndsTheGameAndSavesThePrefs()
    {
        var game = Play.Registered();
        Play.Won(game);
        game.Do("click Quit");
        Assert.False(Engine.Running);
        // Quit writes the prefs to the working directory, one tab-separated name, type and value
        // per entry.
        var prefs = File.ReadAllText("PlayerPrefs.txt");
        Assert.Contains("NickName\tstring\tAlice", prefs);
        Assert.Contains("NumberOfMatches\tint\t1", prefs);
        Assert.Matches(@"PlayerExp\tfloat\t[1-9]", prefs);
    }
}
