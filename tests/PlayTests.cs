/*
 * Plays the climb through GameTest's helpers. Each test starts a new game and then moves the
 * player in one of two ways: with Land, which puts the player's topPoint at a target and runs 0.1
 * s instead of flying there, or with real presses on ButtonPress. Engine.Run advances time in
 * seconds and Engine.Step advances one frame, so the waits set the timing windows the game is held
 * to. The asserts then read coins, happiness, the Bag's items, the open targets, the loaded
 * chunks, the panels and the calls made to the Android ad stub.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The climb: charging, stretching, landing on targets, dying and reviving, selling out and NPCs.
/// </summary>
public class PlayTests : GameTest
{
    /// <summary>
    /// Prefix for the first chunk's targets; Scene1 + 1 names GameScene1(Clone)/TargetList/Target1.
    /// </summary>
    const string Scene1 = "GameScene1(Clone)/TargetList/Target";

    /// <summary>
    /// The player's child that holds one stacked item per landing; the tests count its children and
    /// read their scale.
    /// </summary>
    static Transform Bag { get { return PlayerContorller.Instance.transform.Find("Bag"); } }

    static TargetEntity Target(string path) { return Get<TargetEntity>(path); }

    /// <summary>
    /// Presses and releases one frame apart, so the charge is a single frame's worth; the tests
    /// that use it expect the stretch to reach no target.
    /// </summary>
    static void Stretch()
    {
        Engine.PointerDown(Find("ButtonPress"));
        Engine.Step();
        Engine.PointerUp(Find("ButtonPress"));
        Engine.Step();
    }

    /// <summary>
    /// Lands on Target1 to Target4 of the first chunk in order. After this the tests expect the
    /// player's targetList to be GameScene2's and the stage counter to be 2.
    /// </summary>
    static void ReachSecondChunk()
    {
        for (int i = 1; i <= 4; i++) Land(Scene1 + i);
    }

    [Fact]
    public void HoldingChargesAndMarksTheTargetThatReleasingStretchesToward()
    {
        NewGame();
        ReachSecondChunk();
        // Kept from before the press, because the marks are read on these entries while charging.
        var open = PlayerContorller.Instance.targetList.targetsActivation;
        Engine.PointerDown(Find("ButtonPress"));
        Engine.Run(0.5f);
        Assert.True(IsActive("GamePanel(Clone)/Slider"));
        float charge = PlayerContorller.Instance.upForceMf;
        // After 0.5 s of holding, the charge is expected to be 1.3 to one decimal, and the slider
        // shows the same value.
        Assert.Equal(1.3f, charge, 1);
        Assert.Equal(charge, Get<Slider>("GamePanel(Clone)/Slider").value, 1);
        Assert.True(open[0].mainMark.enabled && !open[1].mainMark.enabled);
        // By 0.9 s the charge has grown enough for the mark to move from the first open target to
        // the second.
        Engine.Run(0.4f);
        Assert.True(open[1].mainMark.enabled && !open[0].mainMark.enabled);

        charge = PlayerContorller.Instance.upForceMf;
        Engine.PointerUp(Find("ButtonPress"));
        Engine.Step();
        Assert.True(PlayerContorller.Instance.GetComponent<Animator>().GetBool("Jump"));
        // The launch speed is 400 times the charge read just before release, times 0.02; a charge
        // of 1.5 would give 12. The charge is then back at 0.
        Assert.Equal(400 * charge * 0.02f, PlayerContorller.Instance.GetComponent<Rigidbody>().velocity.y, 2);
        Assert.Equal(0, PlayerContorller.Instance.upForceMf);
        Land(open[1].gameObject);

        Land("GameScene2(Clone)/TargetList/Target3");
        Land("GameScene2(Clone)/TargetList/Target4");
        // Read again because in the third chunk the player holds a different TargetList with three
        // open targets. Holding moves the mark on one target per second, at 0.5, 1.5 and 2.5 s.
        open = PlayerContorller.Instance.targetList.targetsActivation;
        Assert.Same(Get<TargetList>("GameScene3(Clone)/TargetList"), PlayerContorller.Instance.targetList);
        Assert.Equal(3, open.Count);
        Engine.PointerDown(Find("ButtonPress"));
        Engine.Run(0.5f);
        Assert.True(open[0].mainMark.enabled);
        Engine.Run(1);
        Assert.True(open[1].mainMark.enabled && !open[0].mainMark.enabled);
        Engine.Run(1);
        Assert.True(open[2].mainMark.enabled && !open[1].mainMark.enabled);
    }

    [Fact]
    public void LandingPaysByTierStacksTheItemOpensTheNextTargetAndSaves()
    {
        NewGame();
        // Landing on Target1 at its top pays 20 coins and sets happiness to level 2 with a base of
        // 150. It also stacks an item of scale 10, opens only Target2 and saves the data under
        // PlayerData.
        Land(Scene1 + 1);
        Assert.Equal(20, Data.coin);
        Assert.Equal(2, Data.currentHappinessLevel);
        Assert.Equal(0, Data.currentHappiness);
        Assert.Equal(150, Data.baseHappiness);
        Assert.Equal(1, Bag.childCount);
        Assert.Equal(10, Bag.GetChild(0).localScale.x);
        TargetEntity next = Target(Scene1 + 2);
        Assert.Equal(new[] { next }, PlayerContorller.Instance.targetList.targetsActivation);
        Assert.Equal(TargetEntityEnum.End, next.targetEntityEnum);
        Assert.Contains("\"coin\": 20", PlayerPrefs.GetString("PlayerData"));

        // Landing 1.2 below Target2's top pays 12 coins (20 to 32) and 30 happiness and stacks a
        // scale-8 item. Landing 1.5 below Target3 pays 7 coins and 20 happiness with scale 5.
        Land(Scene1 + 2, -1.2f);
        Assert.Equal(32, Data.coin);
        Assert.Equal(30, Data.currentHappiness);
        Assert.Equal(8, Bag.GetChild(1).localScale.x);

        Land(Scene1 + 3, -1.5f);
        Assert.Equal(39, Data.coin);
        Assert.Equal(50, Data.currentHappiness);
        Assert.Equal(5, Bag.GetChild(2).localScale.x);
    }

    [Fact]
    public void TheNextLevelPointMovesToTheNextChunkAndLoadsTheOneAfter()
    {
        NewGame();
        ReachSecondChunk();
        SceneController scenes = SceneController.Instance;
        // After the four landings the controller holds the chunk behind, the current chunk and the
        // one ahead. The chunk ahead is placed at the current chunk's NextStart height.
        Assert.Equal(2, scenes.temporaryStage);
        Assert.Equal("GameScene1(Clone)", scenes.lastScene.name);
        Assert.Equal("GameScene2(Clone)", scenes.currentScene.name);
        Assert.Equal("GameScene3(Clone)", scenes.nextScene.name);
        Assert.Equal(Find("GameScene2(Clone)/EndPoint/NextStart").transform.position.y, scenes.nextScene.position.y);
        Assert.Same(Get<TargetList>("GameScene2(Clone)/TargetList"), PlayerContorller.Instance.targetList);

        Land(PlayerContorller.Instance.targetList.targetsActivation[0].gameObject);
        Land("GameScene2(Clone)/TargetList/Target3");
        Land("GameScene2(Clone)/TargetList/Target4");
        // Three landings in the second chunk shift this window on by one chunk again.
        Assert.Equal("GameScene3(Clone)", scenes.currentScene.name);
        Assert.Equal("GameScene4(Clone)", scenes.nextScene.name);
        Assert.Equal(Find("GameScene3(Clone)/EndPoint/NextStart").transform.position.y, scenes.nextScene.position.y);
        Assert.Same(Get<TargetList>("GameScene3(Clone)/TargetList"), PlayerContorller.Instance.targetList);
    }

    [Fact]
    public void AMissOpensTheDiePanelAndAgainOrTheAdFallbackRevives()
    {
        NewGame();
        Land(Scene1 + 1);
        Stretch();
        // The die panel must not show at 0.8 s after the miss but must show by 1.0 s, with the
        // body stopped and gravity off.
        Engine.Run(0.8f);
        Assert.False(IsActive("DiePanel(Clone)"));
        Engine.Run(0.2f);
        Assert.True(IsActive("DiePanel(Clone)"));
        Rigidbody body = PlayerContorller.Instance.GetComponent<Rigidbody>();
        Assert.Equal(0, body.velocity.sqrMagnitude);
        Assert.False(body.useGravity);

        // Again revives within 0.2 s. The bag is emptied, the player is back at StartPoint's
        // height and canCol is true.
        Click("Again");
        Engine.Run(0.2f);
        Assert.Equal(0, Bag.childCount);
        Assert.True(IsActive("GamePanel(Clone)"));
        Assert.True(PlayerContorller.Instance.canCol);
        Assert.Equal(Find("StartPoint").transform.position.y, PlayerContorller.Instance.transform.position.y);

        Engine.Run(1);
        Stretch();
        Engine.Run(1);
        // With no reward callback the fallback runs: canCol is false right after the click and
        // true again within 2 s, with gravity back on. A reward arriving after that leaves canCol
        // true.
        Click("SellOutAgain");
        Assert.Contains("showRewardVideoAd()", AndroidJavaClass.Calls);
        Assert.False(IsActive("DiePanel(Clone)"));
        Assert.False(PlayerContorller.Instance.canCol);
        Engine.Run(2);
        Assert.True(PlayerContorller.Instance.canCol);
        Assert.True(body.useGravity);
        Find("AndroidADTest").SendMessage("OnAdReward");
        Assert.True(PlayerContorller.Instance.canCol);
    }

    [Fact]
    public void TheRewardAdSellsTheBagInsteadOfTheFallback()
    {
        NewGame();
        Land(Scene1 + 1);
        Stretch();
        Engine.Run(1);
        Click("SellOutAgain");
        Find("AndroidADTest").SendMessage("OnAdReward");
        Engine.Run(3);
        // With the reward the bag is sold: 20 coins from the landing plus 10 for its single item
        // give 30, and the bag is empty.
        Assert.Equal(30, Data.coin);
        Assert.Equal(0, Bag.childCount);
        Assert.True(PlayerContorller.Instance.canCol);
    }

    [Fact]
    public void SellingOutPaysEachItemOnceAndLocksInputUntilTheLast()
    {
        NewGame();
        Land(Scene1 + 1);
        Land(Scene1 + 2);
        long coins = Data.coin;
        // F sells out. canCol stays false past 0.8 s and is true by 1.0 s, when Target1's and
        // Target2's items have paid 10 and 12. The bag's children are gone only by 1.6 s.
        Engine.PressKey(KeyCode.F);
        Engine.Run(0.8f);
        Assert.False(PlayerContorller.Instance.canCol);
        Engine.Run(0.2f);
        Assert.True(PlayerContorller.Instance.canCol);
        Assert.Equal(coins + 10 + 12, Data.coin);
        Engine.Run(0.6f);
        Assert.Equal(0, Bag.childCount);

        Land(Scene1 + 3);
        coins = Data.coin;
        Land("BusinessNPC");
        // Selling through the business NPC closes its panel at once and pays 15 for Target3's item
        // within a second.
        Click("sellOutButton");
        Assert.False(IsActive("BusinessPanel(Clone)"));
        Engine.Run(1);
        Assert.Equal(coins + 15, Data.coin);
    }

    [Fact]
    public void NPCsOpenTheBusinessPanelOrAskTheFirstOpenQuestion()
    {
        NewGame();
        Land("BusinessNPC");
        Assert.True(IsActive("BusinessPanel(Clone)"));
        Click("noSellButton");
        Assert.False(IsActive("BusinessPanel(Clone)"));

        Land("QuestionNPC");
        Assert.True(IsActive("HappinessPanel(Clone)"));
        // The question shown is the parsed test's entry at 1, and its bubble is hidden again
        // within 6 s.
        Assert.Equal(JsonParse.ParsePsychologicalTestJson()[1].question, Get<TextMesh>("QuestionNPC/problem/problemText").text);
        Engine.Run(6);
        Assert.False(IsActive("QuestionNPC/problem"));
    }

    [Fact]
    public void CoinsEarnedInPlayAreBackAtTheNextNewGame()
    {
        NewGame();
        Land(Scene1 + 1);
        // Reset without PlayerPrefs.DeleteAll keeps the save, so the 20 coins from one landing
        // come back with the next New Game.
        Engine.Reset();
        new GameObject("GameFacade").AddComponent<GameFacade>();
        Engine.Step();
        NewGame();
        Assert.Equal(20, Data.coin);
        Assert.Equal("20", TextOf("CoinText"));
    }

    [Fact]
    public void TheCameraFollowsThePlayerAndShakesAfterAHit()
    {
        NewGame();
        Transform camera = CameraFollow.Instance.transform;
        Vector3 offset = camera.position - PlayerContorller.Instance.transform.position;
        Land(Scene1 + 1);
        // A landing sets a shake that decays to 0 within 3 s. After that the camera is back at its
        // starting offset from the player to within 0.01.
        Assert.True(CameraFollow.Instance.shake > 0);
        Engine.Run(3);
        Assert.Equal(0, CameraFollow.Instance.shake);
        Assert.True((camera.position - PlayerContorller.Instance.transform.position - offset).magnitude < 0.01f);
    }
}
