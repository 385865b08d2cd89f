// The engine's part (Unity is not here): builds the game's three scenes as their scene files
// would hold them, and reads the data assets as Unity deserializes them (ScriptableObjects from
// JSON into their public fields, TextAssets from text files). Art and sound are blank
// placeholders.
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// ChoicePanel loads "Game" by name and FirstPanel reloads the active scene by its name, so
    /// Level must stay "Game".
    /// </summary>
    public const string Boot = "Boot", Title = "StartGame", Level = "Game";

    // Fills a level's panel; the example's run plays level 1.
    public static Action<Scene, int> levelContent = LevelContent;

    // What the host taps: the last built scene's root and the title screen's panels.
    public static GameObject root;
    public static StartPanel startPanel;
    public static ChoicePanel choicePanel;

    /// <summary>
    /// Must run before Engine.Load, which looks each scene name up among the registered builders.
    /// </summary>
    public static void Register()
    {
        Engine.Register(Boot, BuildBoot);
        Engine.Register(Title, BuildTitle);
        Engine.Register(Level, BuildLevel);
    }

    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject obj = new GameObject(name);
        if (parent != null) obj.transform.SetParent(parent.transform);
        obj.SetActive(active);
        return obj;
    }

    /// <summary>
    /// The component is added after the object is parented and its active state set; its scripts
    /// wake only after the builder returns, when Engine.Load wakes the new active objects.
    /// </summary>
    public static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    public static T Data<T>(string file)
    {
        return JsonSerializer.Deserialize<T>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", file)), new JsonSerializerOptions { IncludeFields = true });
    }

    private static void BuildBoot()
    {
        GameObject boot = Obj("GameRoot");
        GameManager game = boot.AddComponent<GameManager>();
        game.tipDataAll = Data<TipDataAll>("tips.json");
        game._levelIconGrounp = ScriptableObject.CreateInstance<LevelIconGrounp>();
        // 24 icons, one per level; ChoicePanel shows icon level - 1, so level 1 shows LevelIcon1.
        game._levelIconGrounp.levelIconGrounp = Enumerable.Range(1, 24).Select(i => new Sprite { name = "LevelIcon" + i }).ToList();
        game.quan = Obj("quan", boot);
        // quan becomes a prefab asset outside the scene, so only its copies, named with (Clone),
        // ever appear in the hierarchy.
        Engine.Asset(game.quan);
        game.canvas = Obj("Canvas", boot).transform;
        SoundManager sound = boot.AddComponent<SoundManager>();
        sound.bgm = boot.AddComponent<AudioSource>();
        sound.bgm2 = boot.AddComponent<AudioSource>();
        sound.effect = boot.AddComponent<AudioSource>();
        // One SoundData per SoundType, each clip named after its type, so every GetClip lookup
        // finds a clip and the music Show prints is a SoundType name.
        sound.soundDatas = Enum.GetValues<SoundType>().Select(t => new SoundData { soundType = t, audioClip = new AudioClip { name = t.ToString() } }).ToList();
        boot.AddComponent<AchievementManager>();
        boot.AddComponent<ItemManager>().itemDataAll = Data<ItemDataAll>("items.json");
        LanguageData languageData = ScriptableObject.CreateInstance<LanguageData>();
        // This order sets LocalizationManager's indexes: 0 CN, 1 CT, 2 EN, 3 JP, 4 KR, so an
        // English system language picks index 2.
        languageData.textAssets = new[] { "CN", "CT", "EN", "JP", "KR" }.Select(l => new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", l + ".txt")))).ToList();
        boot.AddComponent<LocalizationManager>().languageData = languageData;
        boot.AddComponent<AdmobInterface>();
        root = boot;
    }

    private static void BuildTitle()
    {
        // root is replaced, so from now on Show prints this scene's canvas and not the boot
        // object.
        root = Obj("StartCanvas");
        startPanel = Add<StartPanel>("StartPanel", root);
        startPanel.sound = Add<Image>("SoundBtn", startPanel.gameObject);
        startPanel.soundOff = Obj("SoundOff", startPanel.sound.gameObject);
        Obj("StartBtn", startPanel.gameObject);
        // Starts inactive, so ChoicePanel.OnEnable fills the slots only once the panel is shown.
        choicePanel = Add<ChoicePanel>("ChoicePanel", root, false);
        startPanel.choicePanel = choicePanel.gameObject;
        // GetLevel steps pages by 24 / maxPage, so six slots match a maxPage of 4: page 1, slot 2
        // gives 1 * 6 + 2 + 1 = level 9.
        choicePanel.levelImages = new Image[6];
        choicePanel.locks = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            choicePanel.levelImages[i] = Add<Image>("Slot" + (i + 1), choicePanel.gameObject);
            choicePanel.locks[i] = Obj("Lock", choicePanel.levelImages[i].gameObject);
        }
    }

    private static void BuildLevel()
    {
        root = Obj("Canvas");
        UIGameManager ui = root.AddComponent<UIGameManager>();
        ui.levelText = Add<Text>("LevelText", root);
        ui.text = Add<Text>("Text", root, false);
        ui.leftBtn = Obj("LeftBtn", root, false);
        ui.rightBtn = Obj("RightBtn", root, false);
        ui.imagePosition = new[] { new Vector3(0, 0), new Vector3(-10, 0), new Vector3(-20, 0) };
        // Index level - 1 holds each level's panel, and every panel starts inactive.
        ui.gamePanelArray = new GameObject[24];
        for (int level = 1; level <= 24; level++)
        {
            Scene scene = Add<Scene>("Level" + level, root, false);
            scene.bg = Obj("bg", scene.gameObject);
            scene.bg.AddComponent<Image>();
            scene.players = new GameObject[0];
            // Runs for all 24 levels; the default LevelContent fills level 1 only, and the others
            // keep just a background and no players.
            levelContent(scene, level);
            ui.gamePanelArray[level - 1] = scene.gameObject;
        }
        ui.ItemPack = Obj("ItemPack", root, false);
        // Six slots, each icon hidden until ItemGrid.PutIn shows it.
        ui.ItemPack.AddComponent<ItemPack>().itemGrids = Enumerable.Range(1, 6).Select(i =>
        {
            ItemGrid grid = Add<ItemGrid>("Grid" + i, ui.ItemPack);
            grid.icon = Add<Image>("Icon", grid.gameObject, false);
            return grid;
        }).ToArray();
        ui.tipPanel = Obj("TipPanel", root, false);
        TipPanel tip = ui.tipPanel.AddComponent<TipPanel>();
        tip.itemImage = Add<Image>("ItemImage", ui.tipPanel);
        tip.spritesArray = new[] { new Sprite { name = "GouLiang" } };
        ui.SuccessPanel = Obj("Success", root, false);
        ui.SuccessPanel.AddComponent<Image>();
        Success success = ui.SuccessPanel.AddComponent<Success>();
        // The game links come from games.json, read by the same field-filling deserializer as the
        // other data files.
        success.game = Data<GameUrlGrounp>("games.json");
        success.image = Add<Image>("GameBtn", ui.SuccessPanel);
        ui.successIsNew = Obj("IsNew", ui.SuccessPanel, false);
        ui.FailedPanel = Obj("Failed", root, false);
        ui.FailedPanel.AddComponent<Image>();
        ui.failedIsNew = Obj("IsNew", ui.FailedPanel, false);
        ui.loadPanel = Obj("LoadPanel", root, false);
        ui.loadPanel.AddComponent<LoadPanel>();
        ui.TutorialPanel = Obj("TutorialPanel", root, false);
        TutorialPanel tutorial = ui.TutorialPanel.AddComponent<TutorialPanel>();
        tutorial.text = Add<Text>("Text", ui.TutorialPanel, false);
        tutorial.gameObjects = new[] { "bg", "beer", "badBeer", "JianDao", "Item", "HandItem", "Hand", "Quan", "itemPack", "EnterBtn", "position1", "position2" }
            .Select(n => Obj(n, ui.TutorialPanel, false)).ToArray();
        ui.first = Obj("First", root, false);
        ui.first.AddComponent<FirstPanel>();
        ui.over = Obj("Over", root, false);
    }

    // Level 1: the dog's bowl and the dog food to pick up.
    public static void LevelContent(Scene scene, int level)
    {
        if (level != 1) return;
        // TwoMove: the background scrolls between two positions.
        scene.levelType = LevelType.TwoMove;
        GameObject bg = scene.bg;
        foreach (string name in new[] { "DogLeftEat", "DogNu", "Mother", "MotherNu" }) Obj(name, bg, false);
        // Three poses of the player character; only XiaoGang starts visible, and Scene.HidePlayer
        // hides all three.
        scene.players = new[] { Obj("XiaoGang", bg), Obj("XiaoGangDog", bg, false), Obj("XiaoGangXia", bg, false) };
        // The bowl the dog food is dragged onto; its CanvasGroup lets Show mark it hidden once its
        // alpha reaches 0.
        Add<Bowl>("Bowl", bg).gameObject.AddComponent<CanvasGroup>();
        // Starts hidden; Scene.GetObj still finds it, since Find searches inactive children too.
        Add<Bowl>("BowlHave", bg, false);
        Prop food = Add<Prop>("DogFood", bg);
        // The id BaseProp.IsDragged compares against, which also forms the PlayerPrefs key
        // Item20201 that ItemPack.PutIn sets.
        food.id = 20201;
        food.sprite = new Sprite { name = "GouLiang大" };
    }
}

// The player's input, as Unity's buttons and event triggers pass it.
public static class Player
{
    // A button bound to ItemPack.PutIn with the object's Prop, which then hides the object.
    public static void PickUp(Prop prop)
    {
        // PutIn fills the first free slot, marks the item as collected and opens the tip pop-up;
        // when all six slots are full it does nothing, yet the object is still hidden.
        Singleton<ItemPack>.Instance.PutIn(prop);
        prop.gameObject.SetActive(false);
    }

    // Pressing the slot, moving the pointer onto an object (its enter handler), releasing.
    public static void Drag(ItemGrid grid, Action enter)
    {
        // Pressing makes this slot the dragged one, but only if it holds an item.
        grid.OnPointerDown(new UnityEngine.EventSystems.PointerEventData());
        Engine.Move(new Vector3(300, 200));
        // Entering sets UIGameManager.enterAction to the object's PlayAction.
        enter();
        // The release runs the entered action once, clears it, and puts the icon back where it was
        // pressed.
        grid.OnPointerUp(new UnityEngine.EventSystems.PointerEventData());
    }
}
