using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game on the stand-in engine through the example's scenes, as the player does.
public static class Play
{
    public static UIGameManager UI { get { return Singleton<UIGameManager>.Instance; } }
    public static GameManager Game { get { return Singleton<GameManager>.Instance; } }

    // Boots to the title screen; saved data is set before the boot.
    public static void Boot(Action saved = null, Action<Scene, int> content = null)
    {
        Engine.Clear();
        Application.systemLanguage = SystemLanguage.English;
        Scenes.levelContent = content ?? Scenes.LevelContent;
        Scenes.Register();
        if (saved != null) saved();
        Engine.Load(Scenes.Boot);
        Engine.Frame();
    }

    // Into a level as the choice panel loads it, past the loading panel.
    public static void Level(int level, Action<Scene, int> content = null, Action saved = null)
    {
        Boot(() =>
        {
            PlayerPrefs.SetInt("First", 0);
            PlayerPrefs.SetInt("TZSTutorial", 0);
            if (saved != null) saved();
        }, content);
        PlayerPrefs.SetInt("TZSCurrentLevel", level);
        SceneManager.LoadScene(Scenes.Level);
        Engine.Run(1.1f);
    }

    // A level panel holding these objects: "-Name" starts inactive, "Name@x" stands at x,
    // "Name:Type" carries those scripts; the poses of the player character are its players.
    public static void Objects(int level, string specs)
    {
        Level(level, (scene, n) =>
        {
            if (n != level) return;
            foreach (string spec in specs.Split(' '))
            {
                string[] parts = spec.TrimStart('-').Split(':');
                string[] name = parts[0].Split('@');
                GameObject obj = Scenes.Obj(name[0], scene.gameObject, !spec.StartsWith("-"));
                obj.transform.position = new Vector3(name.Length > 1 ? float.Parse(name[1]) : 0, 0);
                obj.AddComponent<Image>();
                obj.AddComponent<CanvasGroup>();
                foreach (string type in parts.Skip(1))
                {
                    typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(Type.GetType(type + ", Game")).Invoke(obj, null);
                }
                if (obj.GetComponent<Prop>() != null) obj.GetComponent<Prop>().sprite = new Sprite { name = name[0] };
                if (name[0].StartsWith("XiaoGang") || name[0].StartsWith("XiangGang")) scene.players = scene.players.Append(obj).ToArray();
            }
        });
    }

    public static GameObject Obj(string name) { return UI.GetObj(name); }
    public static bool Active(string name) { return Obj(name).activeSelf; }

    // A tap on an object calls the handler that the scene binds to it.
    public static void Tap(string name, string handler = "Action")
    {
        BaseProp prop = Obj(name).GetComponent<BaseProp>();
        prop.GetType().GetMethod(handler).Invoke(prop, null);
    }

    // Puts the item in the bar, closes its pop-up and drags it onto the object: by default the
    // object's EnterAction registers its handler.
    public static ItemGrid Use(int id, string target, Action<BaseProp> enter = null)
    {
        Prop prop = Scenes.Obj("Item" + id, UI.gamePanelArray[UI.currentLevel - 1]).AddComponent<Prop>();
        prop.id = id;
        prop.sprite = new Sprite { name = "Item" + id };
        Player.PickUp(prop);
        UI.tipPanel.GetComponent<TipPanel>().OnPointerClick(new PointerEventData());
        ItemGrid grid = Singleton<ItemPack>.Instance.itemGrids.First(g => g.GetItem() == prop);
        BaseProp onto = Obj(target).GetComponent<BaseProp>();
        Player.Drag(grid, () => (enter ?? (p => p.EnterAction()))(onto));
        return grid;
    }

    public static void Run(float seconds) { Engine.Run(seconds); }

    public static void Won(string achievement) { Ended(UI.SuccessPanel, UI.FailedPanel, achievement); }
    public static void Lost(string achievement) { Ended(UI.FailedPanel, UI.SuccessPanel, achievement); }

    // The result panel opens half a second after the win or loss.
    private static void Ended(GameObject panel, GameObject other, string achievement)
    {
        Engine.Run(0.52f);
        Assert.True(panel.activeSelf, panel.name + " panel");
        Assert.False(other.activeSelf);
        if (achievement == null) return;
        Assert.Equal(1, PlayerPrefs.GetInt(achievement));
        Assert.True(UI.successIsNew.activeSelf && UI.failedIsNew.activeSelf);
    }

    public static void Nothing()
    {
        Assert.False(UI.SuccessPanel.activeSelf || UI.FailedPanel.activeSelf);
    }
}
