using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the host's part, which Unity's player does: it builds the objects of each scene, runs frames at
/// 60 a second, does the user's clicks and keys, and prints the log and the labels as they change.
/// When a script loads a scene that it builds, the run goes on into it.
/// </summary>
public static class Program
{
    static GameObject prefabs;
    static Dictionary<Text, string> labels = new Dictionary<Text, string>();

    public static void Main(string[] args)
    {
        string scene = args.Length > 0 ? args[0] : "Effects";
        string[] input = args.Length > 1 ? args[1..] : new string[0];
        while (scene != null)
        {
            System.Console.WriteLine("== " + scene);
            Engine.loadedScene = null;
            switch (scene)
            {
                case "Effects": BuildEffects(); Run(180); break;
                case "Workshop": Workshop(input); break;
                case "Battle": Battle(); break;
                case "World": World(); break;
                case "Menu": Menu(); break;
                default: System.Console.WriteLine(scene + " is not a scene that this example builds"); return;
            }
            scene = Engine.loadedScene;
        }
    }

    /// <summary>Runs frames until a scene is loaded or the game quits, printing the labels that change.</summary>
    public static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(1f / 60);
            Show();
            if (Engine.loadedScene != null || Engine.quit) return;
        }
    }

    static void Show()
    {
        foreach (Text label in new List<Text>(labels.Keys))
        {
            string shown = label.text + (label.color == Color.green ? " (green)" : label.color == Color.red ? " (red)" : "");
            if (label == null)
            {
                labels.Remove(label); // unloaded with its scene
            }
            else if (labels[label] != shown)
            {
                System.Console.WriteLine(label.gameObject.name + ": " + shown);
                labels[label] = shown;
            }
        }
    }

    static Text Label(string name)
    {
        Text label = new GameObject(name).AddComponent<Text>();
        labels[label] = "";
        return label;
    }

    /// <summary>The part prefabs, assets that outlive a scene, parked under an inactive holder.</summary>
    public static GameObject Prefab(PartType type)
    {
        if (prefabs == null)
        {
            prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);
            Object.DontDestroyOnLoad(prefabs);
            // type, level, hp, weight, attackDamage, in PartType's order
            MakePart(PartType.empty, 0, 0, 0, 0).AddComponent<Image>().color = new Color(1, 1, 1, .3f);
            MakePart(PartType.body, 1, 50, 40, 5);
            MakePart(PartType.heart, 1, 30, 10, 0);
            MakePart(PartType.head, 2, 10, 10, 0);
            MakePart(PartType.arm, 1, 20, 15, 20);
            MakePart(PartType.leg, 1, 20, 20, 10);
        }
        return prefabs.transform.GetChild((int)type).gameObject;
    }

    static GameObject MakePart(PartType type, int level, int hp, int weight, int attackDamage)
    {
        GameObject prefab = new GameObject(type.ToString());
        prefab.transform.SetParent(prefabs.transform);
        Part part = prefab.AddComponent<Part>();
        part.type = type;
        part.level = level;
        part.hp = hp;
        part.weight = weight;
        part.attackDamage = attackDamage;
        if (type != PartType.empty) prefab.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "blank" };
        return prefab;
    }

    public static void BuildEffects()
    {
        GameObject effects = new GameObject("Effects");
        effects.AddComponent<Effects>();
        Demo<Effects2>(effects, 2);
        Demo<Effects3>(effects, 3);
        Demo<Effects4>(effects, 4);
        Demo<Effects5>(effects, 5);
        Demo<Effects6>(effects, 6);
        Demo<Effects7>(effects, 7);
        Demo<Effects8>(effects, 8);
        Demo<Effects9>(effects, 9);
    }

    static void Demo<T>(GameObject effects, float x) where T : Component, new()
    {
        GameObject demo = new GameObject(typeof(T).Name);
        demo.transform.SetParent(effects.transform);
        demo.transform.localPosition = new Vector3(x, 0, 0);
        demo.AddComponent<T>();
    }

    public static InventoryScript BuildWorkshop()
    {
        _ = GameVariables.Instance;
        InventoryScript inventory = new GameObject("Inventory").AddComponent<InventoryScript>();
        inventory.builderGrid = new GameObject("BuilderGrid").transform;
        inventory.backpackGrid = new GameObject("BackpackGrid").transform;
        inventory.empty = Prefab(PartType.empty);
        inventory.body = Prefab(PartType.body);
        inventory.heart = Prefab(PartType.heart);
        inventory.head = Prefab(PartType.head);
        inventory.arm = Prefab(PartType.arm);
        inventory.leg = Prefab(PartType.leg);
        Text stats = Label("Stats");
        inventory.statsText = stats.gameObject.AddComponent<StatsText>();
        inventory.statsText.text = stats;
        return inventory;
    }

    /// <summary>A drag of a backpack part of this type, dropped on the object shown at this slot.</summary>
    public static bool Drag(InventoryScript inventory, PartType type, int slot)
    {
        GameObject part = InBackpack(inventory, type);
        if (part == null) return false;
        inventory.checkLocations(part);
        inventory.addPart(part, inventory.builderGrid.GetChild(slot).gameObject);
        return part.transform.parent == inventory.builderGrid;
    }

    /// <summary>The first part of this type shown in the backpack grid.</summary>
    public static GameObject InBackpack(InventoryScript inventory, PartType type)
    {
        for (int i = 0; i < inventory.backpackGrid.childCount; i++)
            if (inventory.backpackGrid.GetChild(i).GetComponent<Part>().type == type) return inventory.backpackGrid.GetChild(i).gameObject;
        return null;
    }

    /// <summary>The workshop's fight button.</summary>
    public static void Fight(InventoryScript inventory)
    {
        if (inventory.battleReady())
        {
            inventory.transferData();
            SceneManager.LoadScene("Battle");
            Run(1);
        }
        else
        {
            System.Console.WriteLine("The monster isn't ready to fight");
        }
    }

    static void Workshop(string[] drags)
    {
        InventoryScript inventory = BuildWorkshop();
        Run(1);
        foreach (string drag in drags)
        {
            if (drag == "reset")
            {
                inventory.resetBuilderGrid();
            }
            else
            {
                string[] typeAndSlot = drag.Split(':');
                bool placed = Drag(inventory, System.Enum.Parse<PartType>(typeAndSlot[0]), int.Parse(typeAndSlot[1]));
                System.Console.WriteLine(drag + (placed ? " placed" : " not placed"));
            }
            Show();
        }
        Fight(inventory);
    }

    public static BattleManager BuildBattle()
    {
        GameVariables.Instance.loot = Prefab(PartType.arm);
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Player>();
        player.transform.position = new Vector3(-2, 0, 0);
        GameObject enemy = new GameObject("Opponent") { tag = "Enemy" };
        Opponent opponent = enemy.AddComponent<Opponent>();
        opponent.hp = 120;
        opponent.attackDamage = 10;
        enemy.transform.position = new Vector3(6, 0, 0);
        GameObject manager = new GameObject("BattleManager");
        manager.AddComponent<AudioSource>();
        BattleManager battleManager = manager.AddComponent<BattleManager>();
        for (int i = 0; i < 4; i++) battleManager.countdownClips.Add(new AudioClip { name = "countdown" + i });
        battleManager.countdown = Label("Countdown");
        battleManager.playerDamage = Label("PlayerHealth");
        battleManager.opponentDamage = Label("OpponentHealth");
        new GameObject("Camera").AddComponent<BattleCamera>();
        return battleManager;
    }

    static void Battle()
    {
        BuildBattle();
        int before = GameVariables.Instance.backpackList.Count;
        Run(60 * 60);
        System.Console.WriteLine("Result: " + GameVariables.Instance.battleresult + "; backpack " + before + " -> " + GameVariables.Instance.backpackList.Count + " parts");
    }

    public static CameraController BuildWorld()
    {
        GameObject camera = new GameObject("Camera");
        camera.AddComponent<Camera>();
        return camera.AddComponent<CameraController>();
    }

    static void World()
    {
        Camera camera = BuildWorld().GetComponent<Camera>();
        GameObject player = new GameObject("Player") { tag = "Player" };
        for (int step = 1; step <= 3; step++)
        {
            player.transform.position = new Vector3(step, step / 2f, 0); // the user walks
            Step(camera, 1);
        }
        camera.GetComponent<CameraController>().Transition(); // the workshop's door
        while (Engine.loadedScene == null) Step(camera, 20);
    }

    static void Step(Camera camera, int frames)
    {
        Run(frames);
        System.Console.WriteLine("camera at " + camera.transform.position + ", viewport " + camera.rect.width.ToString("F2"));
    }

    public static CreditToggler BuildMenu()
    {
        CreditToggler menu = new GameObject("Menu").AddComponent<CreditToggler>();
        menu.creditPanel = new GameObject("Credits");
        menu.creditPanel.SetActive(false);
        menu.source = menu.gameObject.AddComponent<AudioSource>();
        menu.source.clip = new AudioClip { name = "music" };
        return menu;
    }

    static void Menu()
    {
        CreditToggler menu = BuildMenu();
        Run(1);
        menu.ToggleCredits(); // the Credits button
        System.Console.WriteLine("Credits clicked: panel " + (menu.creditPanel.activeSelf ? "open" : "closed"));
        for (int i = 0; i < 2 && !Engine.quit; i++)
        {
            Engine.PressKey(KeyCode.Escape);
            Run(1);
            System.Console.WriteLine("Escape: panel " + (menu.creditPanel.activeSelf ? "open" : "closed") + (Engine.quit ? "; the game quits" : ""));
        }
    }
}
