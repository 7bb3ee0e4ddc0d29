// The host's part, as Unity would do it: builds the scene with the game's scripts and their scene
// values, runs its frames, delivers the player's commands and tells what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameScene
{
    public readonly GameObject Player;
    public readonly PlayerData Data;
    public readonly AsteroidManager Field;
    public readonly DoorsInsideBase[] Doors;
    readonly GameObject map, recipesWindow;
    /// <summary>
    /// Texts the scripts write into; Screen and MapText read them back instead of drawing anything.
    /// </summary>
    readonly Text journal, ammo, distance, cycleText, recipesText, infoText;
    /// <summary>
    /// One bar per entry of stats, in that order; Screen zips the two, so their order and length
    /// must match.
    /// </summary>
    readonly StatBar[] bars;
    public readonly MapaPosition PlayerMarker;
    /// <summary>
    /// Copies made by spawn; Screen drops the ones already destroyed.
    /// </summary>
    readonly List<GameObject> spawned = new List<GameObject>();
    readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
    /// <summary>
    /// A button's object, whose activeSelf means shown, and the action press runs; a null action,
    /// as for Win, means it has none.
    /// </summary>
    readonly Dictionary<string, (GameObject shown, Action click)> buttons = new Dictionary<string, (GameObject, Action)>();
    /// <summary>
    /// Where go puts the player. Door1, Door2, CraftBox, BaseDoor and WinZone are centres of
    /// trigger spheres built below, so going there overlaps them on the next frame: distance 0 is
    /// below 1 plus 3 or 5.
    /// </summary>
    readonly Dictionary<string, Vector3> places = new Dictionary<string, Vector3>
    {
        ["Hall"] = new Vector3(0, 0, 0), ["BaseDoor"] = new Vector3(0, 0, 20), ["Door1"] = new Vector3(10, 0, 0),
        ["Door2"] = new Vector3(-10, 0, 0), ["CraftBox"] = new Vector3(0, 0, -10), ["Space"] = new Vector3(0, 0, 60),
        ["WinZone"] = new Vector3(-80, 0, 60),
    };
    /// <summary>
    /// The constructor's bar tuple and Screen's labels both depend on this order.
    /// </summary>
    static readonly string[] stats = { "health", "energy", "fulness", "oxygen", "water" };
    /// <summary>
    /// How many journal lines Screen has already reported, so each line is told once.
    /// </summary>
    int journalSeen;
    bool deathTold;

    public GameScene()
    {
        // Clearing first gives the new scene an empty object list, no touching pairs and time
        // zero.
        Host.ClearScene();
        // Scripts are only wired here; none has run Awake or Start until the RunFrame at the end,
        // which wakes the active ones with every reference set.
        var game = Make("GameController").AddComponent<GameController>();
        Player = Make("Player", places["Hall"], 1f);
        Player.tag = "Player";
        game.pltr = Player.transform;
        game.weaponController = Make("WeaponController").AddComponent<WeaponController>();
        game.weaponController.weapons.Add(new Weapon { bulletsInMag = 12, bulletsMag = 3, bulletsMagSize = 30 });
        game.lootJournal = Make("LootJournal").AddComponent<LootJournal>();
        game.lootJournal.journalText = journal = Label("JournalText");
        // The lambda looks up OpeningCraftingScreen only when pressed; that component is added to
        // this same button further down.
        game.btnCraftInTable = Button("CraftInTable", () => game.btnCraftInTable.GetComponent<OpeningCraftingScreen>().changeRec());

        Player.AddComponent<PlayerController>();
        Player.AddComponent<SwimmingController>();
        Data = Player.AddComponent<PlayerData>();
        Data.healthMax = Data.energyMax = Data.fulnessMax = Data.oxygenMax = Data.waterMax = 100;
        bars = stats.Select(s => { var bar = Make(s + "Bar").AddComponent<StatBar>(); bar.valueText = Label(s + "Text"); return bar; }).ToArray();
        (Data.barHealth, Data.barEnergy, Data.barFulness, Data.barOxygen, Data.barWater) = (bars[0], bars[1], bars[2], bars[3], bars[4]);
        Data.WeaponStats = ammo = Label("AmmoText");
        Data.redEffectAnimator = Make("RedEffect").AddComponent<Animator>();
        Player.AddComponent<DistanceToAsteroids>().Distance = distance = Label("DistanceText");

        Make("InventoryBackpack").AddComponent<InventoryBackpack>().itemsDictionary[ItemType.SS_RoomOpener] = 1;
        var unlock = Make("UnlockNewDoor").AddComponent<UnlockNewDoor>();
        unlock.Button_TryToBuyDoor = Button("TryToBuyDoor", unlock.BTN_tryToBuyDoor);
        Doors = new[] { "Door1", "Door2" }.Select(name =>
        {
            var door = Make(name, places[name], 3f, true).AddComponent<DoorsInsideBase>();
            door.PlayerPrefsString = name;
            // Each wing is made at the door's own position, so after SetParent its local offset is
            // zero and it moves with the door.
            door.LeftDoor = Make(name + "Left", places[name], parent: door.gameObject).transform;
            door.RightDoor = Make(name + "Right", places[name], parent: door.gameObject).transform;
            return door;
        }).ToArray();
        var craftBox = Make("CraftBox", places["CraftBox"], 3f, true).AddComponent<CraftBox>();
        craftBox.CraftType = "Construction Station";
        // ActivateObjects(true) hides both doors, which then leave frames and triggers until shown
        // again.
        Make("InitSceneAndActivate").AddComponent<InitSceneAndActivate>().BaseObjects = new[] { Doors[0].gameObject, Doors[1].gameObject };

        var recipes = Make("RecipeList").AddComponent<RecipeList>();
        // Filtering by Construction Station gives Door unlocker, Oxygen tank; Kitchen gives
        // Protein bar, Water pack.
        recipes.recipes.AddRange(new[] { ("Construction Station", "Door unlocker"), ("Construction Station", "Oxygen tank"),
            ("Kitchen", "Protein bar"), ("Kitchen", "Water pack") }.Select(r => new Recipe { CraftType = r.Item1, Name = r.Item2 }));
        Data.recList = recipes;
        // Hidden at first; changeReclist activates it, and only then does Screen print recipes and
        // info.
        recipesWindow = Ui("RecipesWindow", shown: false);
        var crafting = game.btnCraftInTable.AddComponent<OpeningCraftingScreen>();
        var window = crafting.recipeWindow = Make("RecipesWindowController").AddComponent<RecipesWindow>();
        (window.window, window.recipeList, window.recipesText) = (recipesWindow, recipes, recipesText = Label("RecipesText", recipesWindow));
        crafting.infoGrid = Make("InfoGrid").AddComponent<InfoGrid>();
        crafting.infoGrid.infoText = infoText = Label("InfoText", recipesWindow);

        var baseDoor = Make("BaseDoor", places["BaseDoor"], 3f, true).AddComponent<SpaceBaseDoor>();
        baseDoor.BTN_ExitBase = Button("ExitBase", () => baseDoor.Button_BaseDoor(false));
        baseDoor.BTN_EnterBase = Button("EnterBase", () => baseDoor.Button_BaseDoor(true));
        baseDoor.WinButton = Button("Win", null);
        Make("DayNightSurvival").AddComponent<DayNightSurvival>();

        var assets = Make("Prefabs");
        // Under this inactive parent the templates never wake or trigger, while Instantiate copies
        // have no parent and so are live.
        assets.SetActive(false);
        var rock = Make("Asteroid", default, 10f, parent: assets);
        rock.tag = "Asteroid";
        prefabs["bullet"] = Make("Bullet", default, 0.5f, true, assets);
        prefabs["bullet"].AddComponent<BulletFlyForward>().accuracy = 0.5f;
        prefabs["sparks"] = Make("Sparks", parent: assets);
        prefabs["sparks"].AddComponent<ParticlesDestroyer>();
        Field = Make("AsteroidManager", new Vector3(0, 0, 500)).AddComponent<AsteroidManager>();
        Field.AsteroidsPrefab = new[] { rock };
        // Eight copies on a circle of radius 150 around (0, 0, 500), 45 degrees apart: i = 0 gives
        // (0, 0, 350), i = 2 gives (150, 0, 500).
        Field.Asteroids = Enumerable.Range(0, 8).Select(i => UnityEngine.Object.Instantiate(rock, Field.transform.position
            + new Vector3(150 * MathF.Sin(i * MathF.PI / 4), 0, -150 * MathF.Cos(i * MathF.PI / 4)), Quaternion.Euler(0, 0, 0))).ToList();

        map = Ui("Map", shown: false);
        cycleText = map.AddComponent<Text>();
        map.AddComponent<CycleTextOnMap>();
        // Twelve markers for eight asteroids: ElementAtOrDefault gives null for Marker8 to
        // Marker11, which MapText shows as parked.
        Field.mapaPosition = Enumerable.Range(0, 12).Select(i => Marker("Marker" + i, Field.Asteroids.ElementAtOrDefault(i)?.transform)).ToArray();
        PlayerMarker = Marker("PlayerMarker", Player.transform);
        PlayerMarker.CanBeRotated = PlayerMarker.CanBeScaled = true;

        Make("WinZone", places["WinZone"], 5f, true).AddComponent<WinTheGame>();
        // One frame wakes and starts the active scripts and settles triggers before the first
        // Screen.
        Host.RunFrame();
    }

    /// <summary>
    /// A positive radius adds a sphere collider, zero adds none. SetParent keeps the world
    /// position, so at stays where the object is.
    /// </summary>
    static GameObject Make(string name, Vector3 at = default, float radius = 0, bool trigger = false, GameObject parent = null)
    {
        var obj = new GameObject(name);
        obj.transform.position = at;
        if (parent != null) obj.transform.SetParent(parent.transform);
        if (radius > 0)
        {
            var collider = obj.AddComponent<Collider>();
            collider.radius = radius;
            collider.isTrigger = trigger;
        }
        return obj;
    }

    /// <summary>
    /// shown false deactivates the object before any frame, so its scripts wait until it is
    /// activated.
    /// </summary>
    static GameObject Ui(string name, GameObject parent = null, bool shown = true)
    {
        var obj = new GameObject(name, typeof(RectTransform));
        if (parent != null) obj.transform.SetParent(parent.transform);
        obj.SetActive(shown);
        return obj;
    }

    static Text Label(string name, GameObject parent = null) => Ui(name, parent).AddComponent<Text>();

    /// <summary>
    /// Buttons start hidden; press refuses one until its object is activated.
    /// </summary>
    GameObject Button(string name, Action click)
    {
        var obj = Ui(name, shown: false);
        buttons[name] = (obj, click);
        return obj;
    }

    /// <summary>
    /// Markers are children of map, so they are active only while the map is.
    /// </summary>
    MapaPosition Marker(string name, Transform target)
    {
        var marker = Ui(name, map).AddComponent<MapaPosition>();
        marker.pltr = target;
        return marker;
    }

    /// <summary>Carries out one command, runs its frames and tells the screen, or tells in one line why not.</summary>
    public string Do(string line)
    {
        // Needs at least one word; the console loop passes only non-blank lines.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1] : "";
        int frames = 1;
        // The pattern binds first: a dead player may still wait, spawn and use map, but not go,
        // look or press.
        if (!Player.GetComponent<PlayerController>().isActive && words[0] is "go" or "look" or "press")
            return "the player is dead";
        switch (words[0])
        {
            case "go":
                if (!places.TryGetValue(arg, out Vector3 place)) return "unknown place: " + arg;
                Player.transform.position = place;
                break;
            case "look":
                if (!Numbers(words, 3, out float[] p)) return "look takes three numbers: X Y Z";
                Player.transform.LookAt(new Vector3(p[0], p[1], p[2]));
                break;
            case "press":
                if (!buttons.TryGetValue(arg, out var button)) return "unknown button: " + arg;
                if (!button.shown.activeSelf) return arg + " is not shown";
                if (button.click == null) return arg + " has no action in the scripts";
                button.click();
                break;
            case "wait":
                if (!Numbers(words, 1, out float[] s) || s[0] < 0) return "wait takes a number of seconds";
                // Frames are seconds over 0.02, rounded: wait 1 runs 50 frames, wait 0 runs none
                // and tells the screen unchanged.
                frames = (int)MathF.Round(s[0] / Time.deltaTime);
                break;
            case "spawn":
                if (!prefabs.TryGetValue(arg, out var prefab)) return "spawn takes bullet or sparks";
                // Places the copy 20 units along the player's forward: in Hall, unturned, at (0,
                // 0, 20).
                spawned.Add(UnityEngine.Object.Instantiate(prefab, Player.transform.position + Player.transform.forward * 20, Quaternion.Euler(0, 0, 0)));
                break;
            case "map":
                // Turning the map off first makes SetActive(true) a real activation, so its
                // scripts get OnEnable, or Awake the first time; activating an active object does
                // nothing.
                map.SetActive(false);
                map.SetActive(true);
                break;
            default:
                return "unknown command: " + words[0];
        }
        for (int i = 0; i < frames; i++) Host.RunFrame();
        return (words[0] == "map" ? MapText() + "\n" : "") + Screen();
    }

    static bool Numbers(string[] words, int count, out float[] numbers)
    {
        // Each word after the command parses with invariant culture; a failure becomes NaN and
        // rejects the list, as does a wrong count: look 1 2 fails.
        numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray();
        return numbers.Length == count && !numbers.Any(float.IsNaN);
    }

    /// <summary>
    /// The cycle text, then one line per asteroid marker and the player marker last, each with its
    /// target, or parked when it has none.
    /// </summary>
    string MapText() => cycleText.text + "\n" + string.Join("\n", Field.mapaPosition.Append(PlayerMarker).Select(m =>
        m.gameObject.name + " at " + m.transform.localPosition + (m.pltr == null ? " parked"
            : " for " + m.pltr.gameObject.name + " at " + m.pltr.position)
        + (m == PlayerMarker ? $", turned {m.transform.eulerAngles.z:0}, size {m.GetComponent<RectTransform>().sizeDelta.x:0.#}" : "")));

    public string Screen()
    {
        var lines = new List<string>();
        var shown = buttons.Where(b => b.Value.shown.activeSelf).Select(b => b.Key).ToList();
        lines.Add("buttons: " + (shown.Count > 0 ? string.Join(", ", shown) : "none"));
        lines.Add(string.Join(" | ", stats.Zip(bars, (s, bar) => s + " " + bar.valueText.text)) + " | ammo " + ammo.text);
        string[] written = journal.text.Split('\n', StringSplitOptions.RemoveEmptyEntries);
        lines.AddRange(written.Skip(journalSeen).Select(l => "journal: " + l));
        journalSeen = written.Length;
        if (recipesWindow.activeSelf) lines.Add("recipes: " + recipesText.text + "\ninfo: " + infoText.text);
        if (distance.text.Length > 0) lines.Add("distance: " + distance.text);
        lines.Add("doors: " + string.Join(", ", Doors.Select(d => d.gameObject.name + (d.Opened ? " unlocked " : " locked ") + d.doorsState)));
        lines.Add("asteroids: " + Field.Asteroids.Count);
        // Destroyed copies compare equal to null and are dropped here.
        spawned.RemoveAll(o => o == null);
        if (spawned.Count > 0) lines.Add("spawned: " + string.Join(", ", spawned.Select(o => o.name + " at " + o.transform.position)));
        if (!Player.GetComponent<PlayerController>().isActive && !deathTold)
        {
            deathTold = true;
            lines.Add("dead");
        }
        return string.Join("\n", lines);
    }
}
