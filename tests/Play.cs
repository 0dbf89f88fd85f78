using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the host's scene as a new run of `dotnet run --project host` would: the scripts' and the engine's
// static state anew (their static initializers run again), the prefs read from the working directory
// (a new, empty one unless the run goes on).
static class Play
{
    public static StringWriter Log;

    public static Game Start(bool fresh = true)
    {
        // A new temporary directory means the prefs start empty.
        if (fresh) Environment.CurrentDirectory = Directory.CreateTempSubdirectory("duel").FullName;
        // Each start gets its own log, so a test sees only the errors of this run.
        Console.SetError(Log = new StringWriter());
        foreach (var type in new[] { typeof(Engine), typeof(PlayerManager) }.SelectMany(t => t.Assembly.GetTypes()).Where(t => !t.Name.StartsWith("<")))
        {
            foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => !f.IsLiteral))
                field.SetValue(null, null);
            if (type.TypeInitializer == null) continue;
            // With restrictedSkipVisibility set, the method may call a private type initializer.
            var initializer = new DynamicMethod("Initialize" + type.Name, null, Type.EmptyTypes, type.Module, true);
            var il = initializer.GetILGenerator();
            il.Emit(OpCodes.Call, type.TypeInitializer);
            il.Emit(OpCodes.Ret);
            initializer.Invoke(null, null);
        }
        return new Game();
    }

    public static Game Registered()
    {
        var game = Start();
        game.Do("type Alice");
        game.Do("click Join");
        return game;
    }

    public static GameObject Find(string name) => Engine.Objects.First(go => go.name == name);

    public static int EnemyHp(string screen) => int.Parse(Regex.Match(screen, @"ENAMY HP: (-?\d+)").Groups[1].Value);

    // From the start panel: Play, the level, READY / GO waited out; returns the first screen of the duel.
    public static string Duel(Game game, string level)
    {
        game.Do("click Play");
        game.Do("click " + level);
        return game.Do("wait 2.1");
    }

    // Every shot a hit: clicks the target as fast as the host allows until the duel is won; returns the enemy HP
    // on the screen before and after each click.
    public static List<int> Win(Game game)
    {
        PlayerManager.I.Accuracy = 100;
        var hp = new List<int> { EnemyHp(game.Screen()) };
        // The cap of 50 clicks ends the loop even if the duel never stops.
        for (int i = 0; i < 50 && !TargetController.stopTimer; i++) hp.Add(EnemyHp(game.Do("click Target")));
        return hp;
    }

    // A won duel on lvl1, its finish panel, then Menu.
    public static void Won(Game game)
    {
        Duel(game, "lvl1");
        Win(game);
        game.Do("wait 3");
        game.Do("click Menu");
    }
}
