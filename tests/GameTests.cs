/*
 * Drives the game through the engine stub: each test starts from Boot, Level or Objects from Play,
 * whose optional callback seeds PlayerPrefs or the system language that the game then reads, as
 * the first test shows. The tests then call button handlers directly and advance time with
 * Engine.Frame or Engine.Run. Because SceneManager.LoadScene only takes effect on the next frame,
 * a frame is run after every load before the active scene is checked. Results are read from object
 * activity, saved prefs, texts and the lines that Debug.Log and OpenURL put in Engine.log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Play;

// The frame of the game, played through the example's scenes.
public class GameTests
{
    static SoundManager Sound { get { return Singleton<SoundManager>.Instance; } }

    [Fact]
    public void Boot_reads_the_saved_state_and_opens_the_title_screen()
    {
        Boot();
        // A fresh save gives unlocked level 1, four pages and sound on; the second Boot seeds 7
        // and 0, and these win over the defaults.
        Assert.Equal(new[] { 1, 4, 1 }, new[] { Game.currenMaxLevel, Game.maxPage, Game.sound });
        Assert.Equal(Scenes.Title, SceneManager.GetActiveScene().name);
        Assert.Equal("StartPanel", PlayerPrefs.GetString("OpenPanel"));
        Boot(() => { PlayerPrefs.SetInt("TZScurrentMaxLevel", 7); PlayerPrefs.SetInt("Sound", 0); });
        Assert.Equal(new[] { 7, 0 }, new[] { Game.currenMaxLevel, Game.sound });
    }

    [Fact]
    public void Title_screen_start_button_shows_the_banner_and_the_level_choice()
    {
        Boot(() => PlayerPrefs.SetInt("Sound", 0));
        Assert.True(Scenes.startPanel.soundOff.activeSelf);
        Assert.False(Scenes.choicePanel.gameObject.activeSelf);
        Scenes.startPanel.OnStartBtn();
        Assert.Contains("Ad: banner", Engine.log);
        Assert.True(Scenes.choicePanel.gameObject.activeSelf);
        // OpenLevel unlocks every level, so the highest unlocked becomes 24.
        Scenes.startPanel.OpenLevel();
        Assert.Equal(24, Game.currenMaxLevel);
    }

    [Fact]
    public void Title_screen_opens_the_choice_panel_without_the_banner_when_coming_back_from_a_level()
    {
        Level(3);
        UI.OnBackBtn();
        Engine.Frame();
        Assert.True(Scenes.choicePanel.gameObject.activeSelf);
        // Coming back this way opens the level choice directly, so no banner is logged.
        Assert.DoesNotContain("Ad: banner", Engine.log);
    }

    [Fact]
    public void Sound_button_flips_saves_and_mutes_every_source()
    {
        Boot();
        Scenes.startPanel.OnSoundBtn();
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.True(Sound.bgm.mute && Sound.bgm2.mute && Sound.effect.mute && Scenes.startPanel.soundOff.activeSelf);
        Scenes.startPanel.OnSoundBtn();
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.False(Sound.bgm.mute || Sound.effect.mute || Scenes.startPanel.soundOff.activeSelf);
        Boot(() => PlayerPrefs.SetInt("Sound", 0));
        Assert.True(Sound.bgm.mute);
    }

    [Fact]
    public void Level_choice_pages_lock_levels_above_the_unlocked_one_and_load_the_level()
    {
        // With 24 levels at six per page there are four pages; with level 8 unlocked, page one
        // (levels 1 to 6) has no locks.
        Boot(() => PlayerPrefs.SetInt("TZScurrentMaxLevel", 8));
        ChoicePanel choice = Scenes.choicePanel;
        Scenes.startPanel.OnStartBtn();
        Assert.DoesNotContain(choice.locks, l => l.activeSelf);
        choice.OnNextBtn();
        Assert.Equal("LevelIcon7", choice.levelImages[0].sprite.name);
        // Page two starts at level 7, so 7 and 8 are open and 9 to 12 locked.
        Assert.Equal(new[] { false, false, true, true, true, true }, choice.locks.Select(l => l.activeSelf));
        for (int i = 0; i < 4; i++) choice.OnNextBtn();
        // The presses stop at the last page, levels 19 to 24, instead of going past it.
        Assert.Equal("LevelIcon19", choice.levelImages[0].sprite.name);
        for (int i = 0; i < 2; i++) choice.OnLastBtn();
        // Back on page two, slot 2 is level 9, which is locked, so the title stays; slot 1 is
        // level 8, which is saved as current and loaded.
        choice.OnLevelBtn(2);
        Engine.Frame();
        Assert.Equal(Scenes.Title, SceneManager.GetActiveScene().name);
        choice.OnLevelBtn(1);
        Engine.Frame();
        Assert.Equal(8, PlayerPrefs.GetInt("TZSCurrentLevel"));
        Assert.Equal(Scenes.Level, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Level_start_shows_the_first_play_object_then_loads_the_level_with_its_label_arrows_and_music()
    {
        Boot();
        Scenes.startPanel.OnStartBtn();
        Scenes.choicePanel.OnLevelBtn(0);
        Engine.Frame();
        Assert.True(UI.first.activeSelf);
        Assert.False(UI.loadPanel.activeSelf || UI.ItemPack.activeSelf);
        UI.first.GetComponent<FirstPanel>().OnBtn();
        Engine.Frame();
        Assert.True(UI.loadPanel.activeSelf);
        Assert.Equal("Level 1", UI.levelText.text);
        Assert.True(UI.rightBtn.activeSelf && !UI.leftBtn.activeSelf);
        Assert.True(Sound.bgm.isPlaying && Sound.bgm.clip.name == "bgm");
        // The loading panel lasts about a second; after it only game panel 0, for level 1, is
        // active.
        Engine.Run(1.1f);
        Assert.False(UI.loadPanel.activeSelf);
        Assert.Equal(new[] { true }, UI.gamePanelArray.Where(p => p.activeSelf).Select(p => p == UI.gamePanelArray[0]));
        Level(3, null, () => PlayerPrefs.SetString("Language", "CN"));
        Assert.Equal("第3关", UI.levelText.text);
        Assert.False(UI.rightBtn.activeSelf || UI.leftBtn.activeSelf);
    }

    [Fact]
    public void Tutorial_plays_its_localized_steps_until_the_enter_button()
    {
        // First saved as 0 makes level 1 play the tutorial; twelve seconds reach its last step.
        Boot(() => PlayerPrefs.SetInt("First", 0));
        Scenes.startPanel.OnStartBtn();
        Scenes.choicePanel.OnLevelBtn(0);
        Engine.Run(1.2f);
        TutorialPanel tutorial = UI.TutorialPanel.GetComponent<TutorialPanel>();
        Assert.True(UI.TutorialPanel.activeSelf);
        Engine.Run(12);
        Assert.Equal("Drag the item onto an object in the picture.", tutorial.text.text);
        Assert.True(tutorial.GetGameObject("EnterBtn").activeSelf && tutorial.GetGameObject("badBeer").activeSelf);
        tutorial.OnEnterBtn();
        Assert.True(PlayerPrefs.HasKey("TZSTutorial"));
        Assert.False(UI.TutorialPanel.activeSelf);
    }

    [Fact]
    public void Scrolling_moves_the_background_between_positions_once_at_a_time()
    {
        Level(1);
        Transform bg = UI.scene.bg.transform;
        // A press during the 0.3-second slide is ignored, and both arrows hide while it runs.
        UI.OnRight();
        UI.OnRight();
        Assert.False(UI.rightBtn.activeSelf || UI.leftBtn.activeSelf);
        Engine.Run(0.3f);
        Assert.Equal(UI.imagePosition[1], bg.localPosition);
        Assert.True(UI.leftBtn.activeSelf && !UI.rightBtn.activeSelf);
        // Before the game starts OnLeft does nothing, but ChangeBgPosition still slides back to
        // position 0.
        UI.isGameStart = false;
        UI.OnLeft();
        Assert.True(UI.leftBtn.activeSelf);
        UI.ChangeBgPosition(0);
        Engine.Run(0.3f);
        Assert.Equal(UI.imagePosition[0], bg.localPosition);
        Assert.True(UI.rightBtn.activeSelf && !UI.leftBtn.activeSelf);
    }

    [Fact]
    public void Picking_an_item_up_fills_the_first_free_slot_and_shows_its_picture()
    {
        Level(1);
        Player.PickUp(Obj("DogFood").GetComponent<Prop>());
        Assert.Equal(20201, Singleton<ItemPack>.Instance.itemGrids[0].GetItem().id);
        Assert.True(Singleton<ItemManager>.Instance.ContainsItem(20201));
        Assert.True(UI.tipPanel.activeSelf);
        Assert.Equal("GouLiang", UI.tipPanel.GetComponent<TipPanel>().itemImage.sprite.name);
        int calls = 0;
        // The tip callback runs on the first click only, and that click closes the panel.
        UI.OpenTipPanel(new Sprite { name = "Key" }, () => calls++);
        UI.tipPanel.GetComponent<TipPanel>().OnPointerClick(null);
        UI.tipPanel.GetComponent<TipPanel>().OnPointerClick(null);
        Assert.Equal(1, calls);
        Assert.False(UI.tipPanel.activeSelf);
    }

    [Fact]
    public void Using_an_item_drags_its_icon_and_runs_the_entered_object_action_once()
    {
        Level(1);
        Player.PickUp(Obj("DogFood").GetComponent<Prop>());
        ItemGrid grid = Singleton<ItemPack>.Instance.itemGrids[0];
        grid.OnPointerDown(null);
        // The stub camera divides by 100, so pointer (300, 200) maps to (3, 2); the icon sits 0.2
        // above it.
        Engine.Move(new Vector3(300, 200));
        Assert.Equal(new Vector3(3, 2.2f), grid.GetIcon().transform.position);
        // Releasing over the bowl runs its action once, then clears the entered action and the
        // selected slot and puts the icon back.
        Obj("Bowl").GetComponent<Bowl>().EnterAction();
        grid.OnPointerUp(null);
        Assert.True(Obj("BowlHave").activeSelf);
        Assert.Null(UI.enterAction);
        Assert.Null(UI.currentItemGrid);
        Assert.Equal(Vector3.zero, grid.GetIcon().transform.localPosition);
        Assert.False(UI.ItemPack.activeSelf);
    }

    [Fact]
    public void Level_result_stores_the_achievement_unlocks_once_and_opens_its_panel()
    {
        Level(1);
        // Level 1 raises the unlocked level to 2; after about half a second the panel opens, still
        // fully transparent.
        UI.GameCompelete("A");
        Engine.Run(0.52f);
        Assert.Equal(2, PlayerPrefs.GetInt("TZScurrentMaxLevel"));
        Assert.True(UI.SuccessPanel.activeSelf && UI.successIsNew.activeSelf && UI.failedIsNew.activeSelf);
        Assert.Equal("GameCompelter", Sound.bgm.clip.name);
        Assert.Contains("Ad: rect", Engine.log);
        Assert.Equal(0, UI.SuccessPanel.GetComponent<Image>().color.a);
        Engine.Run(0.5f);
        Assert.Equal(Vector3.one, UI.SuccessPanel.transform.localScale);
        Assert.Equal(0.5f, UI.SuccessPanel.GetComponent<Image>().color.a);
        UI.successIsNew.SetActive(false);
        // Repeating ending A marks nothing new and unlocks no further level.
        UI.GameCompelete("A");
        Assert.False(UI.successIsNew.activeSelf);
        Assert.Equal(2, Game.currenMaxLevel);
        UI.GameOver("B");
        Engine.Run(0.52f);
        Assert.True(UI.FailedPanel.activeSelf && UI.failedIsNew.activeSelf);
        Assert.Equal("GameOver", Sound.bgm.clip.name);
        Assert.Contains("Ad: interstitial", Engine.log);
        // At level 24 the count stays 24, and without an ad object the success panel still opens.
        Level(5, null, () => PlayerPrefs.SetInt("TZScurrentMaxLevel", 24));
        AdmobInterface.instance = null;
        UI.GameCompelete(null);
        Assert.Equal(24, Game.currenMaxLevel);
        Engine.Run(0.52f);
        Assert.True(UI.SuccessPanel.activeSelf);
        UI.Reset();
        UI.Next();
    }

    [Fact]
    public void Success_screen_shows_a_game_link_and_opens_its_address()
    {
        Level(1);
        UI.GameCompelete(null);
        Engine.Run(0.52f);
        // The link chosen is the game whose picture the panel shows; the button logs its address.
        GameUrl link = UI.SuccessPanel.GetComponent<Success>().game.games.Single(g => g.sprite.name == UI.SuccessPanel.GetComponent<Success>().image.sprite.name);
        UI.SuccessPanel.GetComponent<Success>().OnBtn();
        Assert.Equal("OpenURL " + link.url, Engine.log.Last());
    }

    [Fact]
    public void After_the_result_next_reset_and_back_load_their_scenes()
    {
        Level(3);
        UI.ClosePanel(UI.ItemPack);
        Assert.False(UI.ItemPack.activeSelf);
        UI.GameCompelete(null);
        // Sharing puts the shown text on the clipboard; Comment then opens that text as an
        // address.
        UI.OnShare();
        Assert.True(UI.text.gameObject.activeSelf);
        Assert.Equal(GUIUtility.systemCopyBuffer, UI.text.text);
        Game.Comment();
        Assert.Equal("OpenURL " + UI.text.text, Engine.log.Last());
        UI.Next();
        Engine.Run(1.1f);
        Assert.Equal("Level 4", UI.levelText.text);
        Assert.True(UI.gamePanelArray[3].activeSelf);
        UIGameManager before = UI;
        // Reset reloads the scene, giving a new manager still on level 4.
        UI.Reset();
        Engine.Frame();
        Assert.NotSame(before, UI);
        Assert.Equal(4, UI.currentLevel);
        Level(24);
        // Next from the last level shows the closing screen instead of another level.
        UI.Next();
        Engine.Frame();
        Assert.True(UI.over.activeSelf);
        UI.OnBackBtn();
        Engine.Frame();
        Assert.Equal(Scenes.Title, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Texts_come_in_the_saved_or_the_system_language()
    {
        Boot(() => PlayerPrefs.SetString("Language", "CT"));
        // CT gives traditional Chinese; the value keeps its trailing space.
        Assert.Equal("關卡 ", Singleton<LocalizationManager>.Instance.GetValue("Level"));
        // With no saved language, the system language decides.
        Boot(() => Application.systemLanguage = SystemLanguage.Japanese);
        Assert.Equal("アイテムバーのアイテムを押そう。", Singleton<LocalizationManager>.Instance.GetValue("选中道具栏中道具"));
    }

    [Fact]
    public void Tips_come_in_the_chosen_language_and_none_for_a_level_without_tips()
    {
        Boot(() => PlayerPrefs.SetString("Language", "JP"));
        Assert.Equal("ミミズで魚をおびき寄せてから、網で捕まえよう。", Game.GetTip(22, 0));
        // A level without tips gives null, not an empty text.
        Assert.Null(Game.GetTip(3, 0));
        Boot(() => Application.systemLanguage = SystemLanguage.ChineseTraditional);
        Assert.Equal("先用火趕走蜜蜂，再去拔草。", Game.GetTip(15, 0));
        Boot(() => Application.systemLanguage = SystemLanguage.Korean);
        Assert.StartsWith("불로", Game.GetTip(15, 0));
    }

    [Fact]
    public void Click_ring_spawns_under_the_current_canvas_at_the_pointer()
    {
        Level(3);
        Engine.Click(new Vector3(300, 200));
        // The ring is the canvas's last child, placed at the pointer mapped as above.
        Transform ring = UI.transform.GetChild(UI.transform.childCount - 1);
        Assert.Equal("quan(Clone)", ring.name);
        Assert.Equal(new Vector3(3, 2), ring.position);
    }

    [Fact]
    public void Ads_and_store_links_go_to_the_ad_service_and_the_store()
    {
        Boot();
        bool rewarded = false;
        Game.ShowAdsVedio(() => rewarded = true);
        Game.ShowAdsCa();
        Game.Comment();
        Assert.True(rewarded);
        // Exactly these three entries, in call order, and the reward callback has run.
        Assert.Equal(new[] { "Ad: reward video", "Ad: interstitial", "OpenURL https://www.taptap.com/app/YOUR_APP_ID" }, Engine.log);
    }

    [Fact]
    public void Reset_of_saved_data_erases_it_and_reinitializes_the_managers()
    {
        Level(1, null, () => PlayerPrefs.SetInt("TZScurrentMaxLevel", 5));
        Player.PickUp(Obj("DogFood").GetComponent<Prop>());
        // Key D erases the saved prefs but not the items in memory; Game.Reset clears those, sets
        // level 1 and loads the title.
        Engine.Key(KeyCode.D);
        Assert.False(PlayerPrefs.HasKey("First"));
        Assert.True(Singleton<ItemManager>.Instance.ContainsItem(20201));
        Game.Reset();
        Engine.Frame();
        Assert.False(Singleton<ItemManager>.Instance.ContainsItem(20201));
        Assert.Equal(1, Game.currenMaxLevel);
        Assert.Equal(Scenes.Title, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void StateChange_swaps_the_objects_once_the_game_has_started()
    {
        Objects(3, "Swap:StateChange One -Two");
        StateChange swap = Obj("Swap").GetComponent<StateChange>();
        swap.showItem1 = Obj("One");
        swap.showItem2 = Obj("Two");
        // Change does nothing before the game starts; afterwards it hides One and shows Two.
        UI.isGameStart = false;
        swap.Change();
        Assert.True(Active("One"));
        UI.isGameStart = true;
        swap.Change();
        Assert.True(Active("Two") && !Active("One"));
    }

    [Fact]
    public void TipCOntent_shows_the_given_text()
    {
        // Built without Boot, since the component needs only its Text.
        TipCOntent tip = new GameObject("Tip").AddComponent<TipCOntent>();
        tip.text = tip.gameObject.AddComponent<Text>();
        tip.ChangeText("line");
        Assert.Equal("line", tip.text.text);
    }
}
