/*
 * Tests that drive level objects through the Play helpers and check how each level ends. Each test
 * builds a level with Objects or Level, acts on it through Tap or Use, and advances the clock with
 * Run. It then checks the ending with Won, Lost or Nothing. Objects goes through Play.Boot again
 * on every call, so tests that try two branches call it once per branch and rebuild the scene. Won
 * and Lost run another 0.52 seconds before they inspect the panels, so the Run before them only
 * has to cover the object's own sequence.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// One test a level object, through a tap or an item's drag and the time its tweens take, then the
// branches that end differently and the rules the level objects rest on.
public class LevelTests
{
    /// <summary>
    /// The spec gives AntHole the Ant script and leaves the hole's filled state showing.
    /// AntHoleHave is active, AntHoleNo is inactive, and AntEnd stands at x = 5 for the queen to
    /// head toward.
    /// </summary>
    [Fact]
    public void Ant_caught_when_it_leaves_the_filled_hole_wins()
    {
        Objects(3, "AntHole:Ant -Ant:Ant AntEnd@5 -AntHoleNo AntHoleHave XiaoGang -XiaoGangWater -XiaoGangTake -XiaoGangXia");
        // Dragging item 20209 onto AntHole calls its default EnterAction, which Use wires up
        // through Player.Drag.
        Use(20209, "AntHole");
        // One second passes before the tap, so the tap lands partway through whatever sequence the
        // item started.
        Run(1);
        Tap("Ant");
        Run(5);
        // Won also asserts that the achievement key was stored as 1 and that both "is new" markers
        // are active.
        Won("成功抓住蚁后");
    }

    [Fact]
    public void Ant_branches_the_empty_hole_and_the_queen_that_walks_away()
    {
        // This is the same spec with the hole states swapped: AntHoleNo is active and AntHoleHave
        // is inactive. Only that swap separates this loss from the win above.
        Objects(3, "AntHole:Ant -Ant:Ant AntEnd@5 AntHoleNo -AntHoleHave XiaoGang -XiaoGangWater -XiaoGangTake -XiaoGangXia");
        Use(20209, "AntHole");
        Run(0.6f);
        Lost("被蚂蚁群攻击");
        // The rebuilt scene drops XiaoGangTake and XiaoGangXia, and nothing is tapped afterwards.
        // The six seconds of Run then leave the queen time to reach AntEnd at x = 5.
        Objects(3, "AntHole:Ant -Ant:Ant AntEnd@5 -AntHoleNo AntHoleHave XiaoGang -XiaoGangWater");
        Use(20209, "AntHole");
        Run(6);
        // With a null achievement, Lost checks only that the failed panel is open and the success
        // panel is closed. It reads no PlayerPrefs key.
        Lost(null);
    }

    [Fact]
    public void Bag_goes_into_the_bar_while_mother_is_away_else_the_level_is_lost()
    {
        // The Bag carries both its own script and a Prop. The spec also gives that Prop a sprite
        // named "Bag", so the item bar can hold it.
        Objects(3, "Bag:Bag:Prop -Mother -MotherNu XiaoGang -XiaoGangXia");
        Tap("Bag");
        // With Mother inactive, the first tap moves the Bag's Prop into the first grid of the item
        // bar.
        Assert.Equal(Obj("Bag").GetComponent<Prop>(), Singleton<ItemPack>.Instance.itemGrids[0].GetItem());
        // Turning Mother on between two taps on the same object is all that switches the outcome
        // to a loss.
        Obj("Mother").SetActive(true);
        Tap("Bag");
        Run(0.6f);
        Lost("偷妈妈背篼里的塑料瓶");
    }

    /// <summary>
    /// The bird specs share this string. StoneEnd sits at x = 3 and BirdFlyEnd at x = 6, and every
    /// pose of the player character starts hidden except none. Each test then switches on the pose
    /// it needs.
    /// </summary>
    const string BirdObjects = "Bird:Bird -XiaoGang -XiaoGangTake -XiaoGangDan -XiaoGangTou -XiaoGangXia -XiaoGangReng -Stone StoneEnd@3 BirdStand -BirdBeDa -BirdFly BirdFlyEnd@6 DownBird -TopBird BirdHome -BirdHomeDown";

    [Fact]
    public void Bird_hit_by_the_slingshot_wins_a_thrown_stone_scares_it_off()
    {
        Objects(3, BirdObjects);
        // Holding the slingshot is modelled by switching on the XiaoGangTake pose before the item
        // is used.
        Obj("XiaoGangTake").SetActive(true);
        Use(20220, "Bird");
        Run(1.1f);
        // After 1.1 seconds the standing bird's Image is disabled, not its GameObject. That is why
        // the assertion reads Image.enabled and not Active.
        Assert.False(Obj("BirdStand").GetComponent<Image>().enabled);
        Won("成功之弹弓打鸟");
        Objects(3, BirdObjects);
        // The stone branch uses the bare XiaoGang pose with the same item id 20220. So the pose
        // the player is in, not the item, picks the branch.
        Obj("XiaoGang").SetActive(true);
        Use(20220, "Bird");
        Run(2.1f);
        Lost("失败之砸石头鸟儿飞");
    }

    [Fact]
    public void Bird_level_12_enter_action_takes_the_long_stick_and_the_bird_flies()
    {
        Objects(12, BirdObjects);
        // The lambda replaces the default EnterAction with the level 12 variant. That needs a
        // cast, because Use hands the target over as a BaseProp.
        Use(20229, "Bird", b => ((Bird)b).EnterActionS12());
        Run(0.6f);
        Assert.True(Active("BirdFly"));
        Lost("长树枝之掏鸟窝");
    }

    [Fact]
    public void Bowl_filled_with_dog_food_then_eaten_wins_level_1()
    {
        // Level(1) loads the real level 1 content from Scenes.LevelContent instead of a hand-built
        // spec.
        Level(1);
        Use(20201, "Bowl");
        Assert.True(Active("BowlHave"));
        // Using the food hides the empty bowl by setting its CanvasGroup alpha to 0. The
        // GameObject itself stays active.
        Assert.Equal(0, Obj("Bowl").GetComponent<CanvasGroup>().alpha);
        Tap("BowlHave");
        Run(0.6f);
        Won("成功吃狗粮&家背景门关着");
    }

    [Fact]
    public void Bowl_branches_the_dog_eating_and_mother_watching()
    {
        // The content callback gives each level panel n the content built for n - 1. Level 2
        // therefore plays with level 1's objects, reached through a different current level.
        Level(2, (scene, n) => Scenes.LevelContent(scene, n - 1));
        Obj("DogLeftEat").SetActive(true);
        Tap("BowlHave");
        Run(0.6f);
        Assert.True(Active("DogNu"));
        Lost("小黑大叫&家背景门开着");
        // Level(1) boots again, so the DogLeftEat change made above is gone before the Mother
        // branch runs.
        Level(1);
        Obj("Mother").SetActive(true);
        Use(20201, "Bowl");
        Run(0.6f);
        Assert.True(Active("MotherNu"));
        Lost(null);
    }

    [Fact]
    public void Fire_entered_by_the_pointer_takes_the_fire_and_mother_puts_it_out()
    {
        Objects(3, "Fire:Fire TreeNo GrassNo -GrassFire -TreeFire XiaoGang XiaoAi -XiaoAiXia -XiaoGangXia Mother -MotherRun -MotherShui@4 -TreeMie -GrassMie");
        // This drives the Fire through OnPointerEnter with a null event instead of EnterAction.
        // The pointer-enter path on its own has to register the fire item.
        Use(20215, "Fire", f => ((Fire)f).OnPointerEnter(null));
        // Input is switched off at once, before any time passes, and stays off while the
        // 3.1-second sequence plays.
        Assert.False(UI.isGameStart);
        Run(3.1f);
        Assert.True(Active("TreeMie"));
        Won("妈妈救火");
    }

    /// <summary>
    /// MothrtAndDai and MothrtAndDaiEnd are spelled as the scene names them. Every lookup in these
    /// tests uses the same spelling.
    /// </summary>
    const string FirecrackerObjects = "Firecracker:Firecracker -FirecrackerFire Mother -MotherNu XiaoDaiTake -MothrtAndDai MothrtAndDaiEnd@3";

    [Fact]
    public void Firecracker_lit_while_xiao_dai_holds_the_fire_wins_else_mother_catches_the_player()
    {
        Objects(8, FirecrackerObjects);
        Use(20215, "Firecracker");
        Run(2.1f);
        Won("点火炮嫁祸给小呆");
        // The leading space in " XiaoDaiTake" matches only that token. Prefixing it with "-"
        // starts it inactive, and nothing else in the string changes.
        Objects(8, FirecrackerObjects.Replace(" XiaoDaiTake", " -XiaoDaiTake"));
        Use(20215, "Firecracker");
        Run(0.6f);
        Lost("点火炮被妈妈发现");
    }

    /// <summary>
    /// FishTurnEnd at x = 5 and Net2End at x = 2 are the tween targets. Qiu2 starts at x = 0, on
    /// top of the Fish, which also stands at 0.
    /// </summary>
    const string FishObjects = "Fish:Fish Qiu2 XiaoGang -XiaoGangZhua -WaterFlower -FishTurn FishTurnEnd@5 -Net2 Net2End@2 -Net3 -FishZhua -Stone3 -Fishhan";

    [Fact]
    public void Fish_netted_at_the_bait_wins()
    {
        Objects(22, FishObjects);
        Use(20238, "Fish");
        Run(0.6f);
        Assert.True(Active("FishZhua"));
        Won("抓鱼成功");
    }

    [Fact]
    public void Fish_branches_the_net_and_the_hand_far_from_the_bait_and_the_stone()
    {
        // "Qiu2@3" moves the bait to x = 3, three units away from the Fish at x = 0. That distance
        // alone makes the net branch lose.
        Objects(22, FishObjects.Replace("Qiu2", "Qiu2@3"));
        Use(20238, "Fish");
        Run(3);
        Lost("鱼溜走&捕网&水花");
        Objects(22, FishObjects);
        Tap("Fish");
        // After one tap the game is still accepting input, so a second tap can follow.
        Assert.True(UI.isGameStart);
        // The bait moves to x = 3 only after the first tap. The second tap then finds the hand far
        // from the bait.
        Obj("Qiu2").transform.position = new Vector3(3, 0);
        Tap("Fish");
        Run(2.5f);
        Lost("在河中抓鱼失败&鱼溜走");
        Objects(22, FishObjects);
        // Item 20220 is the one the bird tests use as the stone or slingshot. Here it leads to the
        // stone-splash loss.
        Use(20220, "Fish");
        Run(2.5f);
        Lost("鱼溜走&砸石头&水花");
    }

    [Fact]
    public void Fish_caught_by_hand_on_level_22_slips_out_again()
    {
        Objects(22, FishObjects);
        // Tap calls the handler named ActionS22 through reflection instead of Action.
        Tap("Fish", "ActionS22");
        Assert.True(Active("FishZhua"));
        // Half a second later FishZhua is hidden again and the Fish's own Image is back. No end
        // panel is checked.
        Run(0.5f);
        Assert.False(Active("FishZhua"));
        Assert.True(Obj("Fish").GetComponent<Image>().enabled);
        Assert.False(Active("WaterFlower"));
    }

    const string GlassObjects = "Glass:Glass GaiZi2 -GaiZi3 -Glass2 -Glass3 BottleHaveAntStand -BottleNoAntStand -BottleYan";

    [Fact]
    public void Glass_good_magnifier_burns_the_ants_the_cracked_one_lets_them_escape()
    {
        Objects(3, GlassObjects);
        Use(20213, "Glass");
        Run(1.1f);
        Won("成功之烧蚂蚁冒烟");
        Objects(3, GlassObjects);
        Use(20211, "Glass");
        Run(2.1f);
        Lost("失败之裂痕放大镜&蚁群逃脱");
    }

    [Fact]
    public void Grass_halves_moved_apart_open_the_firefly_areas()
    {
        // Each grass half has its own end marker: LeftGrassEnd at x = -3 and RightGrassEnd at x =
        // 3.
        Objects(3, "LeftGrass:Grass LeftGrassEnd@-3 RightGrass:Grass RightGrassEnd@3 YingHuoChongArea YingHuoChongGuangArea");
        // The firefly area's raycastTarget is cleared first. The later true result can then only
        // come from the grass sequence.
        Obj("YingHuoChongArea").GetComponent<Image>().raycastTarget = false;
        Tap("LeftGrass");
        // Both halves are tapped before any time passes. The assertions then expect the area to
        // accept raycasts and the right half to stop accepting them.
        Tap("RightGrass");
        Run(1.1f);
        Assert.True(Obj("YingHuoChongArea").GetComponent<Image>().raycastTarget);
        Assert.False(Obj("RightGrass").GetComponent<Image>().raycastTarget);
    }

    [Fact]
    public void Grass_level_15_picked_after_the_fire_chased_the_bees_else_lost()
    {
        Objects(15, "Grass:Grass GrassItem:Prop Bee3 Bee2End@5 XiaoGang -XiaoGangTakeGrass");
        // The Grass script's prop field is set to a separate GrassItem Prop. That is the item the
        // ActionS15 tap later puts into the bar.
        Obj("Grass").GetComponent<Grass>().prop = Obj("GrassItem").GetComponent<Prop>();
        Use(20215, "Grass");
        Assert.False(UI.isGameStart);
        Run(1.1f);
        // Input stays off while the fire item plays out, then comes back with Bee3 gone.
        Assert.True(UI.isGameStart && !Active("Bee3"));
        Tap("Grass", "ActionS15");
        Assert.Equal("GrassItem", Singleton<ItemPack>.Instance.itemGrids[0].GetItem().name);
        // Turning Bee3 back on makes the second ActionS15 tap a loss instead of another pickup.
        Obj("Bee3").SetActive(true);
        Tap("Grass", "ActionS15");
        Run(0.6f);
        Lost("被蜜蜂群追");
    }

    [Fact]
    public void Hole_baited_with_the_worm_draws_the_fish_and_input_comes_back()
    {
        // Qiu2 starts hidden at x = 3 and the Fish at 0. Qiu2 is where the Fish must travel.
        Objects(22, "Hole:Hole -Qiu2@3 Fish");
        Use(20230, "Hole");
        Assert.False(UI.isGameStart);
        Run(1.1f);
        // The last argument is a precision of 3 decimal places, so any x that rounds to 3.000
        // passes.
        Assert.Equal(3, Obj("Fish").transform.position.x, 3);
        Assert.False(Active("Qiu2"));
        Assert.True(UI.isGameStart);
        Nothing();
    }

    [Fact]
    public void HuDie_flies_to_its_end_and_back()
    {
        // HuDieEnd at x = 4 is the far point of the flight. The butterfly starts at 0 and has to
        // come back to it.
        Objects(3, "HuDie:HuDie HuDieEnd@4");
        Tap("HuDie");
        Run(1);
        // At 1 second the butterfly has reached x = 4, and input is still off because the return
        // leg has not finished.
        Assert.Equal(4, Obj("HuDie").transform.position.x, 3);
        Assert.False(UI.isGameStart);
        // Another 1.02 seconds, 2.02 in total, brings it back to x = 0 with input restored.
        Run(1.02f);
        Assert.Equal(0, Obj("HuDie").transform.position.x, 3);
        Assert.True(UI.isGameStart);
    }

    [Fact]
    public void Lie_tapped_is_lost()
    {
        Objects(3, "Lie:Lie Lie1 -Hole1 XiaoGang -XiaoGangXia");
        Tap("Lie");
        Run(0.6f);
        // Tapping swaps the player's pose: XiaoGangXia is shown and XiaoGang is hidden.
        Assert.True(Active("XiaoGangXia") && !Active("XiaoGang"));
        Lost("被裂缝串出的蛇吓");
    }

    /// <summary>
    /// The Xiang-prefixed names are added to the scene's players too, because Objects treats names
    /// beginning with either prefix as player poses.
    /// </summary>
    const string MaFengObjects = "MaFeng:MaFeng MaFengEnd@-3 -XiaoGang -XiaoGangDai -XiaoGangMotherCloth -XiaoGangFang -XiangGangTou -XiangGangDaiTou -XiangGangMotherClothTou -XiangGangFangFengTou -MaFengRun";

    [Fact]
    public void MaFeng_poked_in_the_bee_suit_wins()
    {
        // Only the bee-suit pose is switched on. Each branch of the MaFeng tests activates exactly
        // one pose token through Replace.
        Objects(3, MaFengObjects.Replace("-XiaoGangFang", "XiaoGangFang"));
        Use(20204, "MaFeng");
        Run(2.1f);
        Won("穿防蜂服捅马蜂窝");
    }

    [Fact]
    public void MaFeng_poked_in_a_bag_or_bare_headed_is_lost()
    {
        Objects(3, MaFengObjects.Replace("-XiaoGangDai", "XiaoGangDai"));
        Use(20204, "MaFeng");
        Run(0.6f);
        Assert.True(Active("MaFengRun"));
        Lost("头套塑料袋捅马蜂窝");
        // The trailing space in "-XiaoGang " matches the bare pose only. -XiaoGangDai,
        // -XiaoGangFang and the others stay inactive.
        Objects(3, MaFengObjects.Replace("-XiaoGang ", "XiaoGang "));
        Use(20204, "MaFeng");
        Run(0.6f);
        Lost(null);
        // No achievement is recorded for the bare-headed loss, so the failed panel's "is new"
        // marker stays hidden.
        Assert.False(UI.failedIsNew.activeSelf);
    }

    [Fact]
    public void MaoMao_sprayed_crawls_away_and_input_comes_back()
    {
        Objects(14, "MaoMao:MaoMao -Pen MaoMaoEnd@3");
        Use(20233, "MaoMao");
        // The spray sprite shows as soon as the item is used, and input is already off at that
        // point.
        Assert.True(Active("Pen") && !UI.isGameStart);
        Run(1.6f);
        Assert.False(Active("MaoMao"));
        Assert.True(UI.isGameStart);
        Nothing();
    }

    [Fact]
    public void Mother_disturbed_is_lost_and_on_level_12_too()
    {
        Objects(3, "Mother:Mother -MotherNu");
        Tap("Mother");
        Run(0.6f);
        Lost("打扰妈妈修剪草丛");
        Objects(12, "Mother:Mother -MotherNu XiaoGang -XiaoGangXia2");
        // On level 12 the Mother's Image is disabled but her GameObject stays active.
        Tap("Mother", "ActionS12");
        Run(0.6f);
        Assert.True(Active("Mother") && !Obj("Mother").GetComponent<Image>().enabled);
        Lost(null);
    }

    [Fact]
    public void Mouth_tapped_while_running_catches_the_mouse()
    {
        // The tap only wins while the running pose is active and the holding pose is hidden.
        Objects(5, "Mouth:Mouth XiaoGangRun -XiaoGangTake");
        Tap("Mouth");
        Run(0.6f);
        Won("成功抓老鼠");
    }

    /// <summary>
    /// Mouth starts inactive with its script attached. MouthArea is active, and DogEatEnd at x = 3
    /// is where the dog heads.
    /// </summary>
    const string NutObjects = "Nut:Nut -NutBreak -XiaoGang XiaoGangRun MouthPi -Mouth:Mouth -DogNo MouthArea -XiaoGangBeFind -XiaoGangTake -DogEat DogEatEnd@3";

    [Fact]
    public void Nut_cracked_opens_the_mouth_to_a_tap()
    {
        Objects(5, NutObjects);
        // MouthArea's raycastTarget is cleared first, so the later true result shows that cracking
        // the nut reopened the mouth to taps.
        Obj("MouthArea").GetComponent<Image>().raycastTarget = false;
        Use(20208, "Nut");
        Assert.True(Active("NutBreak") && Active("Mouth"));
        Assert.True(Obj("MouthArea").GetComponent<Image>().raycastTarget);
        Tap("Mouth");
        Run(0.6f);
        Won("成功抓老鼠");
    }

    [Fact]
    public void Nut_cracked_with_the_dog_about_is_lost()
    {
        // Only DogNo changes, from inactive to active. After 3.6 seconds that swap turns the win
        // into a loss.
        Objects(5, NutObjects.Replace("-DogNo", "DogNo"));
        Use(20208, "Nut");
        Run(3.6f);
        Lost("失败之狗拿耗子");
    }

    [Fact]
    public void Pan_tapped_is_lost()
    {
        Objects(3, "Pan:Pan Mother -MotherNu");
        Tap("Pan");
        Run(0.6f);
        Lost("偷肉失败&锅在台子上");
    }

    const string QingWaObjects = "QingWa:QingWa -HongWa -HongWaJump -XiaoGang -XiaoGangSit -XiaoGangZhong -XiaoGangTakeMao -XiaoGangTakeMaoSit -XiaoGangTakeSu -XiaoGangTakeSuSit";

    [Fact]
    public void QingWa_caught_with_the_butter_wins_bare_handed_is_lost()
    {
        // The trailing space in "-XiaoGangTakeSu " leaves -XiaoGangTakeSuSit inactive.
        Objects(3, QingWaObjects.Replace("-XiaoGangTakeSu ", "XiaoGangTakeSu "));
        Tap("QingWa");
        Run(0.6f);
        Won("成功抓到青蛙");
        Objects(3, QingWaObjects.Replace("-XiaoGang ", "XiaoGang "));
        Tap("QingWa");
        Run(0.6f);
        Lost("小刚抬起一只肿起的手&青蛙");
    }

    [Fact]
    public void River_entered_with_the_ring_wins_without_it_is_lost()
    {
        // XiaoGangTakeQuan is the active pose here. In the losing spec below, XiaoGangTakeBie
        // takes its place.
        Objects(3, "River:River -XiaoGang -XiaoGangTakeBie XiaoGangTakeQuan -XiaoGangYan -XiaoGangQuanYan");
        Tap("River");
        Run(0.6f);
        Won("小刚快乐戏水&有游泳圈");
        Objects(3, "River:River -XiaoGang XiaoGangTakeBie -XiaoGangTakeQuan -XiaoGangYan -XiaoGangQuanYan");
        Tap("River");
        Run(0.6f);
        Lost("小刚被淹状");
    }

    /// <summary>
    /// Grass2FIre is spelled as the scene names it, and the assertion below uses the same spelling.
    /// </summary>
    const string ShaoKaoObjects = "ShaoKao:ShaoKao -Mu1 -Mu2 -Mu3 -Grass4 -Jing -Grass2FIre -Grass2Mie -Wa1 -TuDou2 -Cong2 -LaJiao2 -LuoBu2 -Cai2 PeoPle XiaoGang -Tuan";

    [Fact]
    public void ShaoKao_logs_straw_fire_pot_and_four_ingredients_make_the_barbecue()
    {
        Objects(3, ShaoKaoObjects);
        // The order matters: item 20204 three times, then 20251, then 20213. After 0.6 seconds
        // Grass2FIre is lit and input has come back.
        foreach (int id in new[] { 20204, 20204, 20204, 20251, 20213 }) Use(id, "ShaoKao");
        Run(0.6f);
        Assert.True(Active("Grass2FIre") && UI.isGameStart);
        // Five more ingredient items follow. Only then do Cai2 and Tuan show and the win is
        // reported.
        foreach (int id in new[] { 20252, 20254, 20256, 20253, 20255 }) Use(id, "ShaoKao");
        Run(0.6f);
        Assert.True(Active("Cai2") && Active("Tuan"));
        Won("众人围着烧烤");
    }

    [Fact]
    public void ShaoKao_straw_lit_without_the_logs_goes_out()
    {
        Objects(3, ShaoKaoObjects);
        // Lighting the straw without the three 20204 uses first leaves Grass2Mie active after 1.1
        // seconds, and the level is lost.
        Use(20251, "ShaoKao");
        Use(20213, "ShaoKao");
        Run(1.1f);
        Assert.True(Active("Grass2Mie"));
        Lost("稻草堆熄灭");
    }

    const string SnakeObjects = "Snake:Snake -XiaoGang -XiaoGangA -XiaoGangAZhua GrassWei -Grass -GrassSnake -XiaoGangXia -XiaoGangTake -XiaoGangTakeXia";

    [Fact]
    public void Snake_caught_by_astro_boy_wins_poked_with_a_stick_is_lost()
    {
        // Only XiaoGangA is switched on. The trailing space keeps -XiaoGangAZhua inactive.
        Objects(12, SnakeObjects.Replace("-XiaoGangA ", "XiaoGangA "));
        Tap("Snake", "ActionS12");
        Run(0.6f);
        Won("阿童木抓蛇");
        Objects(12, SnakeObjects.Replace("-XiaoGang ", "XiaoGang "));
        Use(20229, "Snake");
        Run(1.1f);
        Assert.True(Active("GrassSnake"));
        Lost("蛇缠绕木棍");
    }

    const string SpawnFireObjects = "SpawnFire:SpawnFire -Gun -Cao -GunAndCao -GunFire -GunYan -CaoFire -CaoYan -GunAndCaoFire XiaoGang -XiaoGangSit";

    [Fact]
    public void SpawnFire_stick_and_straw_lit_together_win()
    {
        Objects(3, SpawnFireObjects);
        // Using 20204 and then 20205 combines them into GunAndCao before item 20206 is used.
        Use(20204, "SpawnFire");
        Use(20205, "SpawnFire");
        Assert.True(Active("GunAndCao"));
        Use(20206, "SpawnFire");
        Run(0.6f);
        Won("木棍稻草混合物点火成功");
    }

    [Theory]
    [InlineData(20204, "GunYan", "木棍点火失败")]
    [InlineData(20205, "CaoYan", "稻草点火失败")]
    public void SpawnFire_a_lone_stick_or_straw_lit_smokes_out(int pile, string smoke, string achievement)
    {
        Objects(3, SpawnFireObjects);
        Use(pile, "SpawnFire");
        Use(20206, "SpawnFire");
        Run(1.6f);
        Assert.True(Active(smoke));
        Lost(achievement);
    }

    [Fact]
    public void Stone_fishing_rod_catches_the_crab_lifting_the_stone_loses_it()
    {
        Objects(3, "Stone:Stone -Water StoneBigEnd@2 Xie XieEnd@5 -Xie2 -Xie3 -XiaoGangTakeKe -Luo2 XiaoGang");
        Use(20247, "Stone");
        Run(2.1f);
        Assert.True(Active("Xie2"));
        Won("成功钓到螃蟹");
        // The tap branch uses a shorter spec without the crab poses or XiaoGang, because the loss
        // does not need them.
        Objects(3, "Stone:Stone -Water StoneBigEnd@2 Xie XieEnd@5");
        Tap("Stone");
        Run(2.1f);
        Lost("螃蟹趁着水浑浊逃走");
    }

    [Fact]
    public void Sun_shot_down_turns_the_scene_to_night()
    {
        Objects(15, "Sun:Sun -Apple2 -Jian JianEnd@3 LeftGrass RightGrass Grass1 Grass12 XIaoDaiCry XiaoHuaiTake XiaoGang -XiaoGangBlack YingHuoChong -YingHuoChongGuang");
        // The chained assignment stores a new sprite in Sun.black and keeps the same reference.
        // The assertion then compares that reference with the scene background's sprite.
        Sprite night = Obj("Sun").GetComponent<Sun>().black = new Sprite();
        Use(20227, "Sun");
        Run(1.1f);
        Assert.True(Active("XiaoGangBlack") && Active("YingHuoChongGuang"));
        Assert.False(Active("Sun") || Active("XiaoGang"));
        Assert.Equal(night, UI.scene.bg.GetComponent<Image>().sprite);
        Nothing();
    }

    [Fact]
    public void Tadpole_caught_in_the_squeezed_bottle_wins_a_tap_scares_it_off()
    {
        // Tadpole1 stands at x = 2 and TadpoleEnd at x = 5. BottleEnd1 stays at x = 0.
        Objects(3, "Tadpole:Tadpole -BottleNie -Bottle Tadpole1@2 BottleEnd1 -BottleHave TadpoleEnd@5");
        Use(20236, "Tadpole");
        Run(2.6f);
        Won("成功抓到蝌蚪");
        Objects(3, "Tadpole:Tadpole TadpoleEnd@5");
        Tap("Tadpole");
        Run(1.1f);
        Assert.False(Active("Tadpole"));
        Lost("蝌蚪向下游走");
    }

    [Fact]
    public void Tang_put_down_draws_the_ants_out()
    {
        // The target is named TangArea but carries the Tang script. The separate Tang object is
        // the one that appears and then goes away.
        Objects(3, "TangArea:Tang -Tang -TangHave AntHoleNo -AntHoleHave");
        Use(20210, "TangArea");
        Assert.True(Active("Tang"));
        Run(2.1f);
        // After 2.1 seconds the sugar has been replaced by TangHave and the filled ant hole, and
        // no end panel is open.
        Assert.True(Active("TangHave") && Active("AntHoleHave") && !Active("Tang"));
        Nothing();
    }

    const string TangAndBottleObjects = "TangAndBottle:TangAndBottle -BottleNo2 BottleHaveTang -BottleHaveAnt -Tang2 -Tang3 -Tang2Have AntHoleNo -AntHoleHave";

    [Fact]
    public void TangAndBottle_sugar_in_the_bottle_draws_the_ants_inside()
    {
        Objects(3, TangAndBottleObjects);
        Use(20210, "TangAndBottle");
        Run(2.1f);
        Assert.True(Active("BottleHaveAnt") && !Active("BottleHaveTang"));
        Nothing();
    }

    [Fact]
    public void TangAndBottle_sugar_by_the_empty_bottle_is_carried_off()
    {
        // Swapping both tokens in one Replace starts the scene with the empty bottle and no sugar
        // inside.
        Objects(3, TangAndBottleObjects.Replace("-BottleNo2 BottleHaveTang", "BottleNo2 -BottleHaveTang"));
        Use(20210, "TangAndBottle");
        Run(3.1f);
        Lost("失败之蚂蚁搬走糖");
    }

    /// <summary>
    /// The end markers are where the climb and the run finish: XiaoGangPaEnd at x = 3, MotherEnd at
    /// x = 2 and XiaoGangRunEnd at x = 6.
    /// </summary>
    const string TiZiObjects = "TiZi:TiZi XiaoGang -XiaoGangTake -XiaoGangPa XiaoGangPaEnd@3 -XiaoGangPing -XiaoGangXia -DownBird -BirdFly -MaoMao XiaoHuaiHide -XiaoHuaiHan -Mother MotherEnd@2 -XiangGangRun2 XiaoGangRunEnd@6";

    [Fact]
    public void TiZi_climbed_while_the_bird_is_away_wins()
    {
        Objects(14, TiZiObjects);
        Tap("TiZi");
        Run(1.1f);
        Won("成功之掏鸟窝");
    }

    [Fact]
    public void TiZi_level_14_bare_headed_climb_runs_from_mother_and_is_lost()
    {
        Objects(14, TiZiObjects);
        Tap("TiZi", "ActionS14");
        // The run pose is active at 1.5 seconds. The remaining 1.6 seconds carry it to
        // XiaoGangRunEnd at x = 6.
        Run(1.5f);
        Assert.True(Active("XiangGangRun2"));
        Run(1.6f);
        Assert.Equal(6, Obj("XiangGangRun2").transform.position.x, 3);
        Lost("无丝袜&小坏大喊&被妈妈追");
    }

    [Fact]
    public void Tree_shaken_drops_the_caterpillar_and_mother_leaves_the_scissors()
    {
        Objects(14, "Tree:Tree -MaoMao MaoMaoEnd@3 Mother -MotherCry MotherCryEnd@4 -JianDao");
        Tap("Tree");
        Run(1.6f);
        // At 1.6 seconds the caterpillar and scissors show and Mother has left. One second later
        // the caterpillar and MotherCry are hidden, and no panel is open.
        Assert.True(Active("MaoMao") && Active("JianDao") && !Active("Mother"));
        Run(1);
        Assert.False(Active("MaoMao") || Active("MotherCry"));
        Nothing();
    }

    [Fact]
    public void XiaoAi_given_the_flower_wins_and_input_stops()
    {
        Objects(15, "XiaoAi:XiaoAi -XiaoAiTake");
        Use(20221, "XiaoAi");
        Assert.False(UI.isGameStart);
        Run(0.6f);
        Won("小爱笑着手拿花&火星赶蜜蜂");
    }

    [Fact]
    public void XiaoBa_marbles_win_when_the_dog_smells_the_meat_else_he_hits_back()
    {
        // A local const holds the shared spec, so the losing branch can hide Meat with Replace.
        const string objects = "XiaoBa:XiaoBa XiaoBaDanZhu XiaoGangDanZhuEnd@4 XiaoGangDanZhuEnd2@6 XiaoGang -XiaoGang2 Meat -Tan -XiaoBaTurn DogWen -DogFind";
        Objects(3, objects);
        Tap("XiaoBa");
        Run(3.1f);
        Assert.True(Active("DogFind"));
        Won("成功之两颗弹珠");
        // The leading space in " Meat" leaves every other token untouched.
        Objects(3, objects.Replace(" Meat", " -Meat"));
        Tap("XiaoBa");
        Run(3.1f);
        Lost("失败之被暴打");
    }

    [Fact]
    public void XiaoDai_on_the_ice_binder_is_pulled_down_by_the_whisk()
    {
        // XiaoDaEnd is spelled as the scene names it, at x = -3. XiaoDaiQiEnd stands at x = 2.
        Objects(21, "XiaoDai:XiaoDai -XiaoDaiQi XiaoDaiQiEnd@2 -Pig -XiaoDaiDown XiaoDaEnd@-3 -FuChen -XiaoDaLa");
        Use(20250, "XiaoDai");
        Run(2.6f);
        Assert.True(Active("XiaoDaLa"));
        Won("上有猪&小呆被拂尘缠绕");
    }

    [Fact]
    public void XiaoDai_on_level_8_takes_the_fire_which_stays_in_the_bar()
    {
        Objects(8, "XiaoDai:XiaoDai -XiaoDaiTake");
        // Use returns the grid the fire went into. Afterwards that grid still holds item 20215.
        ItemGrid grid = Use(20215, "XiaoDai");
        Assert.True(Active("XiaoDaiTake") && !Active("XiaoDai"));
        Assert.Equal(20215, grid.GetItem().id);
    }

    [Fact]
    public void XiaoGang_costume_items_swap_his_pose()
    {
        Objects(12, "XiaoGang:XiaoGang -XiaoGangDai");
        Use(20217, "XiaoGang");
        Assert.True(Active("XiaoGangDai") && !Active("XiaoGang"));
        Assert.True(UI.isGameStart);
        Nothing();
    }

    [Fact]
    public void XiaoGang_tears_merge_with_the_item_held_into_a_new_one()
    {
        Objects(3, "XiaoGang:XiaoGang:Prop Merged:Prop -XiaoGangTakeLiu");
        // The script's Prop gets id 20212, which the assertions below then expect the ItemManager
        // to contain.
        Obj("XiaoGang").GetComponent<Prop>().id = 20212;
        Obj("XiaoGang").GetComponent<XiaoGang>().mergeProp = Obj("Merged").GetComponent<Prop>();
        // The held item is built on panel index 2, the level 3 panel, and picked up before the
        // tears item is used.
        Prop held = Scenes.Obj("Held", UI.gamePanelArray[2]).AddComponent<Prop>();
        held.id = 20244;
        held.sprite = new Sprite();
        Player.PickUp(held);
        Use(20245, "XiaoGang");
        Run(0.7f);
        // After 0.7 seconds the held 20244 is gone from the bar, and the first grid holds the
        // Merged prop in its place.
        Assert.False(Singleton<ItemPack>.Instance.IsContainsItem(20244));
        Assert.Equal("Merged", Singleton<ItemPack>.Instance.itemGrids[0].GetItem().name);
        Assert.True(Singleton<ItemManager>.Instance.ContainsItem(20212));
    }

    [Fact]
    public void XiaoGang_level_5_runs_to_the_mouth_and_the_dog_gets_there_first()
    {
        Objects(5, "XiaoGang:XiaoGang -XiaoGangRun NutBreak MouthPi -Mouth DogNo MouthArea -XiaoGangBeFind -DogEat DogEatEnd@3");
        // The ActionS5 tap shows the run pose and the mouth at once, with DogNo already active.
        Tap("XiaoGang", "ActionS5");
        Assert.True(Active("XiaoGangRun") && Active("Mouth"));
        Run(2.1f);
        Lost("失败之狗拿耗子");
    }

    [Fact]
    public void XiaoHuai_stepping_on_the_ice_falls_in()
    {
        // Lie stands at x = 3 beside XiaoGang2.
        Objects(21, "XiaoHuai:XiaoHuai XiaoGang2 Lie@3 -XiaoHuaiYan");
        Tap("XiaoHuai", "ActionS21");
        Run(1.1f);
        Assert.True(Active("XiaoHuaiYan"));
        Lost("冰面小坏被淹");
    }

    [Fact]
    public void Items_of_the_wrong_id_or_before_the_game_starts_do_nothing_and_stay()
    {
        Objects(3, GlassObjects);
        // Item 20204 does not match the Glass, so the Glass leaves it in its grid.
        ItemGrid grid = Use(20204, "Glass");
        // Clearing isGameStart before the second use makes the correct item 20213 do nothing as
        // well.
        UI.isGameStart = false;
        Use(20213, "Glass");
        Run(1.1f);
        Nothing();
        Assert.Equal(20204, grid.GetItem().id);
        // The second item goes into grid 1 because grid 0 still holds 20204. The bar stays open.
        Assert.Equal(20213, Singleton<ItemPack>.Instance.itemGrids[1].GetItem().id);
        Assert.True(UI.ItemPack.activeSelf);
    }

    [Fact]
    public void ConstainIdOver_stops_input_where_ConstainIdOnce_does_not()
    {
        // Both objects are built in one level 3 scene, so the two uses can be compared in the same
        // run.
        Objects(3, GlassObjects + " XiaoAi:XiaoAi -XiaoAiTake");
        Use(20213, "Glass");
        // The Glass use hides the item bar but leaves input on.
        Assert.True(UI.isGameStart);
        Assert.False(UI.ItemPack.activeSelf);
        Use(20221, "XiaoAi");
        // The XiaoAi use then turns input off.
        Assert.False(UI.isGameStart);
    }
}
