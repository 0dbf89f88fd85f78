// The start: does for this game what Unity's player does. It builds the scene in code (objects, scripts, tags,
// inspector fields, each button's OnClick), runs the frames, takes typed commands and prints what the screen shows.
// All art is blank; the engine is the stand-in in stubs/UnityEngine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the whole scene in the constructor through Make, Picture, Label and Button, wiring each
/// script's fields to the objects it needs and recording every clickable object with its handler in
/// buttons. Main then loops: each typed line goes to Do, which turns it into an engine click, a new
/// nickname text or a run of frames, and answers with Screen. Screen and the name lookup for clicks
/// both go through Shown, so an object can be clicked only while it is listed. The engine keeps the
/// objects and runs the frames; Game holds only the click table and the nickname label.
/// </summary>
public class Game
{
    /// <summary>
    /// Maps each clickable object to its OnClick handler; being a key here also makes an object
    /// with no text or picture count as shown.
    /// </summary>
    readonly Dictionary<GameObject, Action> buttons = new Dictionary<GameObject, Action>();
    /// <summary>
    /// The registration name label, the only text the type command writes to.
    /// </summary>
    readonly Text nickname;

    public static void Main()
    {
        var game = new Game();
        Console.Write(game.Screen());
        string line;
        while (Engine.Running && (line = Console.ReadLine()) != null) Console.Write(game.Do(line));
        // Reached on end of input as well, so the engine is told to quit either way.
        Engine.Quit();
    }

    // The scene as ../shared/scene.md asks for it; creation order is Awake order.
    public Game()
    {
        Make("LevelManager").AddComponent<LevelManager>();
        Make("IteamManager").AddComponent<IteamManager>();
        // Each sound field gets its own blank clip so none of them is left null.
        var sounds = Make("SoundsManager").AddComponent<SoundsManager>();
        sounds.HitS = new AudioClip();
        sounds.ShotS = new AudioClip();
        sounds.ReloadS = new AudioClip();
        sounds.fonS = new AudioClip();
        sounds.fightS = new AudioClip();
        sounds.RanenieS = new AudioClip();
        sounds.deadS = new AudioClip();
        Make("SpriteSwipe").AddComponent<spriteSwipe>().Sprites = new[] { new Sprite(), new Sprite(), new Sprite() };
        var panels = Make("PanelManager").AddComponent<PanelManegerDlg>();
        var background = Make("Background").AddComponent<SpriteRenderer>();

        var registration = Make("Registration");
        var registrationDialog = registration.AddComponent<RegistrationPanelDlg>();
        // The same label is kept in nickname, so the type command fills the field the registration
        // dialog was given.
        registrationDialog.field = nickname = Label("Name", registration);
        Button("Join", registration, registrationDialog.JoinButton);
        registrationDialog.vistrel1 = Picture("Shot1", registration, false).GetComponent<Image>();
        registrationDialog.vistrel2 = Picture("Shot2", registration, false).GetComponent<Image>();
        registrationDialog.vistrel3 = Picture("Shot3", registration, false).GetComponent<Image>();

        // Ten life icons 20 apart: i = 1 puts the first at x = -280 and i = 10 the last at -100,
        // while the enemy row runs from 120 to 300; both rows sit at y = 250, well inside the 1000
        // radius Shown uses.
        for (int i = 1; i <= 10; i++) Picture("Life" + i, null, tag: "LifeAnimation", x: 20 * i - 300, y: 250);
        for (int i = 1; i <= 10; i++) Picture("EnemyLife" + i, null, tag: "LifeEnamyAnimation", x: 20 * i + 100, y: 250);

        var playerObject = Picture("Player", null, x: -200, y: -100);
        playerObject.AddComponent<Animator>();
        var player = playerObject.AddComponent<PlayerManager>();
        // Blood and shot pictures start hidden as children, so they move with their owner and show
        // only once activated.
        player.krov = Picture("PlayerBlood", playerObject, false);
        Picture("MuzzleFlash", playerObject).AddComponent<Playershotactive>();
        var enemy = Picture("Enemy", null, x: 200, y: -100);
        enemy.AddComponent<Animator>();
        var enemyController = enemy.AddComponent<EnamyController>();
        enemyController.EnamyBlood = Picture("EnemyBlood", enemy, false);
        enemyController.EnemyShot = Picture("EnemyShot", enemy, false);
        var enemyAnimation = enemy.AddComponent<EnamAnim>();
        enemyAnimation.Pm = player;
        var blood = Make("BloodAnimator");
        blood.AddComponent<Animator>();
        blood.AddComponent<animatorblood>();

        // Starts inactive, so the panel and all its labels stay off the screen until something
        // activates it.
        var statistics = Make("StatisticsPanel", active: false);
        var statisticsManager = statistics.AddComponent<StatisticsManager>();
        statisticsManager.TextField = Label("StatsName", statistics);
        // These labels belong to the statistics panel but are written through the player's fields.
        player.Lvl = Label("StatsLevel", statistics);
        player.PlayerLife = Label("StatsLife", statistics);
        player.PlayerAccuracy = Label("StatsAccuracy", statistics);
        player.PlayerSpeed = Label("StatsSpeed", statistics);
        player.NumberOfMatches = Label("StatsMatches", statistics);
        Button("StatisticsExit", statistics, statisticsManager.OffStatistic);

        // Parked 100000 away, as InventoryExit leaves it; never switched off.
        var inventory = Make("InventoryPanel", x: -100000);
        // Children take the parent's offset, so head, hand and every item below sit near x =
        // -100000 and Shown leaves them out while the panel is parked.
        var head = Picture("Head", inventory, y: 100);
        var hand = Picture("Hand", inventory, x: 100);
        var gun3 = Picture("Item2Active", inventory, false);
        var gun4 = Picture("Item4Active", inventory, false);
        var gunInfo = Label("InfoPistolet", inventory);
        var hatInfo = Label("InfoShlapa", inventory);
        var itemNames = new[] { "Hat1", "Hat2", "Gun3", "Gun4" };
        for (int i = 0; i < itemNames.Length; i++)
        {
            // Items are spaced 100 apart, i = 0 to 3 giving x = -150, -50, 50 and 150, and all
            // share the Items tag.
            var item = Picture(itemNames[i], inventory, tag: "Items", x: 100 * i - 150, y: -100).AddComponent<Items>();
            item.Head = head;
            item.Hand = hand;
            item.Item2Active = gun3;
            item.Item4Active = gun4;
            item.InfoPistolet = gunInfo;
            item.InfoShlapa = hatInfo;
            // Registered so that clicking the item by name calls its own click handler.
            buttons[item.gameObject] = item.click;
        }
        var iteam1 = Picture("Iteam1", inventory, x: -150, y: -200);
        buttons[iteam1] = iteam1.AddComponent<Iteam1>().IteamOn;
        var iteam2 = Picture("Iteam2", inventory, x: -50, y: -200);
        buttons[iteam2] = iteam2.AddComponent<Iteam2>().IteamOn;
        var iteam3 = Picture("Iteam3", inventory, x: 50, y: -200);
        buttons[iteam3] = iteam3.AddComponent<Iteam3>().IteamOn;
        var iteam4 = Picture("Iteam4", inventory, x: 150, y: -200);
        buttons[iteam4] = iteam4.AddComponent<Iteam4>().IteamOn;
        Button("InventoryExit", inventory, panels.InventoryExit);

        // The fire panel and the clip start inactive, so bullets and counter appear only after
        // they are switched on.
        var firePanel = Make("FirePanel", active: false);
        var fire = firePanel.AddComponent<FirePanelDlg>();
        fire.counter = Label("Counter", firePanel);
        var clipObject = Make("Clip", active: false, x: 300, y: -250);
        var clip = clipObject.AddComponent<ClipPlayerDlg>();
        clip.bullet1 = Picture("Bullet1", clipObject);
        clip.bullet2 = Picture("Bullet2", clipObject);
        clip.bullet3 = Picture("Bullet3", clipObject);
        clip.bullet4 = Picture("Bullet4", clipObject);
        clip.bullet5 = Picture("Bullet5", clipObject);
        clip.bullet6 = Picture("Bullet6", clipObject);
        clip.reloadfoto = Picture("Reload", clipObject, false);
        clip.Pl = player;
        var targetObject = Picture("Target", null, false);
        targetObject.AddComponent<Animator>();
        var target = targetObject.AddComponent<TargetController>();
        // Plain objects with no picture, text or handler, so Shown never lists these aim points.
        target.target01 = Make("Target01", x: -2, y: 1).transform;
        target.target02 = Make("Target02", x: 2, y: 1).transform;
        target.TimeText = Label("TimeText", null, false);
        target.EnamyHp = Label("EnamyHp", null, false);
        target.MissShot = Picture("MissShot", null, false);
        target.HitAnimation = Picture("HitAnimation", null, false);
        target.enumblood = Picture("EnemyHit", null, false);
        target.clippanel = clipObject;
        target.Player = playerObject;
        target.EnamyCont = enemy;
        target.Pl = player;
        clip.targetcontroll = targetObject;
        enemyAnimation.TC = target;
        fire.clipplayer = clipObject;
        fire.TargetObject = targetObject;
        fire.EC = enemy;
        fire.Pl = player;

        var finishPanel = Make("FinishPanel", active: false);
        var finish = finishPanel.AddComponent<FinishPanelDlg>();
        finish.FirePanel = firePanel;
        var info = finishPanel.AddComponent<InfoPanell>();
        // The three finish labels share the finish tag.
        info.Winlose = Label("Result", finishPanel, tag: "finish");
        info.Congrac = Label("Nickname", finishPanel, tag: "finish");
        info.Timer = Label("FinishTime", finishPanel, tag: "finish");
        Button("Menu", finishPanel, panels.OnMenu);
        Button("Restart", finishPanel, panels.OnRestart);
        target.FinishPanel = finishPanel;

        var startPanel = Make("StartPanel");
        startPanel.AddComponent<StartPanelDlg>().FirePnl = firePanel;
        // The five menu buttons share the Botton tag and are stacked 50 apart, from y = 100 down
        // to -100.
        Button("Play", startPanel, panels.Onplay, "Botton", y: 100);
        Button("Inventory", startPanel, panels.InventoryOn, "Botton", y: 50);
        Button("Statistics", startPanel, statisticsManager.OnStatistic, "Botton", y: 0);
        Button("Sound", startPanel, panels.SoundEffect, "Botton", y: -50);
        Button("Quit", startPanel, panels.GameQuit, "Botton", y: -100);
        Button("Minus", startPanel, panels.OnMinus, x: 550, y: 200);
        var difficulty = Label("Difficulty", startPanel, x: 600, y: 200);
        Button("Plus", startPanel, panels.OnPlus, x: 650, y: 200);
        var difficultyTarget = Picture("DiffTarget", startPanel, x: 600, y: 150);
        var mute = Picture("MuteIcon", startPanel, false, x: 700, y: -100).GetComponent<Image>();
        Picture("Dummy").AddComponent<bolvankaController>().speed = 0.05f;
        finish.StartPanel = startPanel;

        var map = Make("Map", active: false);
        var mapDialog = map.AddComponent<mapdlg>();
        mapDialog.startpanel = startPanel;
        // Levels is a child of Map, so the level buttons show only while Map is active.
        var levels = Make("Levels", map);
        for (int i = 1; i <= 10; i++)
        {
            // x = 60 * i - 330 puts lvl1 at -270 and lvl10 at 270.
            var level = Picture("lvl" + i, levels, tag: "Level", x: 60 * i - 330).AddComponent<MapController>();
            level.FP = fire;
            level.FirePanel = firePanel;
            level.StartPanel = startPanel;
            // Each win icon is a hidden child 30 above its level button.
            level.WinIcon = Picture("Win" + i, level.gameObject, false, y: 30).GetComponent<Image>();
            level.fon = background;
            buttons[level.gameObject] = level.LevelChose;
        }
        Button("Back", map, mapDialog.BackMapcontroller, y: -200);

        // The panel manager's fields are set last, once every object they point to exists.
        panels.regpnldlg = registration;
        panels.maps = map;
        panels.vibor = levels;
        panels.Difficulty = difficulty;
        panels.cliplayer = clipObject;
        panels.DiffTarget = difficultyTarget;
        panels.StartPanel = startPanel;
        panels.FirePanel = firePanel;
        panels.Target = targetObject;
        panels.FinishPanel = finishPanel;
        panels.FP = fire;
        panels.Im = inventory;
        panels.OnOffMusic = mute;

        var trail = Picture("Trail", null, tag: "Trail");
        // Registered with the engine under the name Trail; the stub's Resources.Load forwards its
        // path to Engine.Load.
        Engine.Prefab("Trail", trail);

        // Runs only after every field and handler above is assigned, and one frame follows so the
        // first Screen already reflects it.
        Engine.Load();
        Engine.Frame();
    }

    // A command a line: click NAME, click (empty space), type TEXT, wait SECONDS.
    public string Do(string command)
    {
        // Splits at the first space only, so a typed name or text may itself contain spaces;
        // command words are case-sensitive.
        var words = command.Trim().Split(' ', 2);
        var argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "click" when argument == "":
                // No object and no handler: a click on empty space.
                Engine.Click(null, null);
                break;
            case "click":
                // Exact name match among shown objects, first in engine order; a hidden or parked
                // object with that name is not found.
                var clicked = Shown().FirstOrDefault(go => go.name == argument);
                if (clicked == null) return argument + " is not on the screen\n\n";
                // Objects that are not in buttons are still clicked, with a null handler.
                Engine.Click(clicked, buttons.GetValueOrDefault(clicked));
                break;
            case "type":
                nickname.text = argument;
                // One frame runs so scripts see the new name before the screen is printed.
                Engine.Frame();
                break;
            // A missing or non-numeric argument fails the guard and falls to the unknown-command
            // reply. Frames run = seconds / 0.02 rounded: wait 1 runs 50 frames, wait 0.5 runs 25,
            // and 0 or a negative value runs none.
            case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
                for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) Engine.Frame();
                break;
            default:
                // Unknown commands and unknown click names return before any frame runs, so the
                // game does not advance.
                return "unknown command: " + command + " (click NAME, type TEXT, wait SECONDS)\n\n";
        }
        return Screen();
    }

    // Every live object with a text, a picture or a click handler that is not parked 1000 or more away.
    public string Screen()
    {
        var screen = new StringBuilder();
        foreach (var go in Shown())
        {
            var text = go.GetComponent<Text>()?.text;
            // An object with empty or no text is listed by name alone, for example Play; one with
            // text as Counter: 3.
            screen.AppendLine(string.IsNullOrEmpty(text) ? go.name : go.name + ": " + text);
        }
        // The blank line separates one screen from the next in the output.
        return screen.AppendLine().ToString();
    }

    /// <summary>
    /// Distance is taken from the world origin, so an object at (-100000, 0) or any child of it
    /// drops out, while one at (600, 200) stays.
    /// </summary>
    IEnumerable<GameObject> Shown() => Engine.Objects.Where(go => go.activeInHierarchy
        && Math.Sqrt(go.transform.position.x * go.transform.position.x + go.transform.position.y * go.transform.position.y) < 1000
        && (go.GetComponent<Text>() != null || go.GetComponent<Image>() != null || go.GetComponent<SpriteRenderer>() != null || buttons.ContainsKey(go)));

    GameObject Make(string name, GameObject parent = null, bool active = true, string tag = null, float x = 0, float y = 0)
    {
        var go = new GameObject(name) { tag = tag };
        // The parent is set before the local position, so x and y are offsets from the parent; a
        // null parent makes a top-level object.
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector2(x, y);
        // Activation comes last, after name, tag, parent and position are all set.
        go.SetActive(active);
        return go;
    }

    GameObject Picture(string name, GameObject parent = null, bool active = true, string tag = null, float x = 0, float y = 0)
    {
        var go = Make(name, parent, active, tag, x, y);
        go.AddComponent<Image>();
        return go;
    }

    Text Label(string name, GameObject parent, bool active = true, string tag = null, float x = 0, float y = 0)
        => Make(name, parent, active, tag, x, y).AddComponent<Text>();

    void Button(string name, GameObject parent, Action onClick, string tag = null, float x = 0, float y = 0)
        => buttons[Picture(name, parent, true, tag, x, y)] = onClick;
}
