// The example run: boots the game on the stand-in engine and plays it as a player would, from
// the title screen through level 1 and back, printing what the screen shows after each step.
using System;
using UnityEngine;
using UnityEngine.EventSystems;

// This is set before any script wakes, so LocalizationManager, which falls back to the system
// language when no Language is saved, picks the EN file.
Application.systemLanguage = SystemLanguage.English;
Scenes.Register();
// Load wakes the boot objects at once; the Frame that follows runs their Start and Update and any
// scene load they have asked for.
Engine.Load(Scenes.Boot);
Engine.Frame();
Show("The title screen");

Tap("sound button", () => Scenes.startPanel.OnSoundBtn());
Tap("sound button", () => Scenes.startPanel.OnSoundBtn());
Tap("start button", () => Scenes.startPanel.OnStartBtn());
Tap("level 1", () => Scenes.choicePanel.OnLevelBtn(0));
// Read once the level scene has loaded. The first-play tap reloads that scene, and a newly woken
// UIGameManager then becomes Instance, so the variable is read again on the next line.
UIGameManager ui = Singleton<UIGameManager>.Instance;
Tap("first-play button", () => ui.first.GetComponent<FirstPanel>().OnBtn());
ui = Singleton<UIGameManager>.Instance;
// 1.2 s is 60 frames of 0.02 s, long enough for a one-second WaitForSeconds such as the
// LoadPanel's to end.
Wait(1.2f, "the loading panel has loaded level 1");
Wait(13, "the tutorial has played");
Tap("tutorial enter button", () => ui.TutorialPanel.GetComponent<TutorialPanel>().OnEnterBtn());
Scene level = ui.gamePanelArray[0].GetComponent<Scene>();
Tap("dog food", () => Player.PickUp(level.GetObj("DogFood").GetComponent<Prop>()));
Tap("item pop-up", () => ui.tipPanel.GetComponent<TipPanel>().OnPointerClick(new PointerEventData()));
// The dog food is in slot 0 because ItemPack.PutIn fills the first empty slot and the bar starts
// empty.
Tap("drag the dog food onto the bowl", () => Player.Drag(Singleton<ItemPack>.Instance.itemGrids[0], level.GetObj("Bowl").GetComponent<Bowl>().EnterAction));
Tap("bowl", () => level.GetObj("BowlHave").GetComponent<Bowl>().Action());
Wait(1, "the result");
Tap("game link", () => ui.SuccessPanel.GetComponent<Success>().OnBtn());
Tap("next", () => ui.Next());
Wait(1.2f, "level 2 has loaded");
Tap("back", () => Singleton<UIGameManager>.Instance.OnBackBtn());

// The handler stands in for the button's own click. The release that follows runs one frame, so
// scene loads and coroutines it started move on before the screen is printed.
void Tap(string what, Action handler)
{
    Console.WriteLine("> tap: " + what);
    handler();
    Engine.Click(new Vector3(300, 200));
    Show("after the tap");
}

void Wait(float seconds, string what)
{
    Engine.Run(seconds);
    Show(what);
}

void Show(string title)
{
    // Time.time counts simulated 0.02 s frames, so it shows how far the run has gone, not
    // wall-clock time.
    Console.WriteLine("== " + title + " (" + Time.time.ToString("0.00") + " s)");
    Print(Scenes.root.transform, "  ");
    SoundManager sound = Singleton<SoundManager>.Instance;
    Console.WriteLine("  sound " + (sound.bgm.mute ? "off" : "on") + ", music: " + (sound.bgm.clip == null ? "none" : sound.bgm.clip.name) + ", unlocked levels: " + Singleton<GameManager>.Instance.currenMaxLevel);
}

// The active objects, with their texts and pictures; the click rings are left out.
void Print(Transform transform, string indent)
{
    // Returning here skips the object together with all its children; names ending in (Clone) are
    // the copies Engine.Copy makes.
    if (!transform.gameObject.activeSelf || transform.name.EndsWith("(Clone)")) return;
    UnityEngine.UI.Text text = transform.GetComponent<UnityEngine.UI.Text>();
    UnityEngine.UI.Image image = transform.GetComponent<UnityEngine.UI.Image>();
    CanvasGroup group = transform.GetComponent<CanvasGroup>();
    // "(not shown)" marks an object that is printed but hidden, because its Image is disabled or
    // its CanvasGroup alpha is 0.
    Console.WriteLine(indent + transform.name + (text != null ? " \"" + text.text + "\"" : "") + (image != null && image.sprite != null ? " [" + image.sprite.name + "]" : "")
        + (image != null && !image.enabled || group != null && group.alpha == 0 ? " (not shown)" : ""));
    foreach (Transform child in transform) Print(child, indent + "  ");
}
