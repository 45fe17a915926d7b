/*
 * Tests the title screen and the systems GameFacade starts with it. Apart from the first test,
 * these stay on the title screen after the single frame GameTest ran. Sources returns the
 * AudioSource components on AudioSource(GameObject), of which the first plays the music.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The title screen, settings, messages, sound and ads, through the game as GameFacade starts it.
/// </summary>
public class StartTests : GameTest
{
    static AudioSource[] Sources() { return Find("AudioSource(GameObject)").GetComponents<AudioSource>(); }

    [Fact]
    public void NewGameBuildsTheFirstChunksAndOpensTheGameScreen()
    {
        // The New Game text is fading at 0.3 s; the tips panel is up at 2.4 s and gone by 2.6 s.
        Engine.Run(0.3f);
        Assert.True(Get<Text>("newGameButton/Text").color.a < 1);
        Engine.Run(2.1f);
        Assert.True(IsActive("TipsPanel"));
        Engine.Run(0.2f);
        Assert.False(IsActive("TipsPanel"));

        NewGame();
        Assert.True(IsActive("GamePanel(Clone)"));
        Assert.False(IsActive("StartPanel(Clone)"));
        Assert.Equal("0", TextOf("CoinText"));
        // New Game parents two chunks under GameRefList, the second at the first's NextStart
        // height. It puts the player at StartPoint and opens only Target1 with its collider on;
        // the default outfit is Hair 0, Top 1, Bottom 2.
        Transform refList = Find("GameRefList").transform;
        Assert.Equal(new[] { "GameScene1(Clone)", "GameScene2(Clone)" }, Enumerable.Range(0, refList.childCount).Select(i => refList.GetChild(i).name));
        Assert.Equal(Find("GameScene1(Clone)/EndPoint/NextStart").transform.position.y, refList.GetChild(1).position.y);
        Assert.Equal(Find("StartPoint").transform.position.y, PlayerContorller.Instance.transform.position.y);
        TargetEntity start = Get<TargetEntity>("GameScene1(Clone)/TargetList/Target1");
        Assert.Equal(new[] { start }, PlayerContorller.Instance.targetList.targetsActivation);
        Assert.True(start.GetComponent<BoxCollider>().enabled);
        Assert.True(IsActive("Hair/Item0") && IsActive("Top/Item1") && IsActive("Bottom/Item2"));
        Assert.False(IsActive("Top/Item0"));
    }

    [Fact]
    public void SettingsSetTheVolumesLiveAndKeepThemOnClosing()
    {
        Click("SetGameButton");
        Assert.Equal(0.7f, Sources()[0].volume, 3);

        // Music volume is the slider value times 0.7, so 0.5 gives 0.35. The effect value is taken
        // as it is, and closing the panel saves both values to the data.
        Get<Slider>("musicSlider").value = 0.5f;
        Get<Slider>("musicEffSlider").value = 0.2f;
        Engine.Step();
        Assert.Equal(0.35f, Sources()[0].volume, 3);
        Assert.Equal(0.2f, AudioManager.Instance.musicEffValue);

        Click("CloseButton");
        Assert.False(IsActive("SetGamePanel(Clone)"));
        Assert.Equal(0.5f, Data.musicValue);
        Assert.Equal(0.2f, Data.musicEffValue);
    }

    [Fact]
    public void AMessageShowsAboveThePanelsOnTheNextFrameAndFades()
    {
        var message = Get<MessagePanel>("MessagePanel(Clone)");
        Text text = message.transform.GetChild(0).GetComponent<Text>();
        // The message text stays disabled until the next frame. It then shows, with its panel
        // moved to the Canvas's last child, and fades from alpha 1 to 0 within 1.1 s.
        message.ShowMessageSync("你好");
        Assert.False(text.enabled);

        Engine.Step();
        Assert.True(text.enabled);
        Assert.Equal("你好", text.text);
        Transform canvas = Find("Canvas").transform;
        Assert.Same(message.transform, canvas.GetChild(canvas.childCount - 1));
        Assert.Equal(1, text.color.a);

        Engine.Run(1.1f);
        Assert.Equal(0, text.color.a);
    }

    [Fact]
    public void MusicLoopsAndButtonsPlayTheirClipsAtTheEffectVolume()
    {
        Engine.Step();
        AudioSource music = Sources()[0];
        Assert.Equal("TestBGM", music.clip.name);
        Assert.True(music.loop && music.isPlaying);
        Assert.Equal(0.7f, music.volume, 3);

        AudioManager.Instance.musicEffValue = 0.5f;
        Click("SetGameButton");
        // A button click plays Join at the effect value times 0.7, so 0.5 gives 0.35.
        Assert.Contains(Sources(), s => s.clip && s.clip.name == "Join" && System.Math.Abs(s.volume - 0.35f) < 0.001f);

        // Captures console output to check that an unknown clip name is reported there and records
        // no exception in the engine.
        var output = new StringWriter();
        var console = System.Console.Out;
        System.Console.SetOut(output);
        AudioManager.Instance.PlayProSound(mAudioType.Pro, "Nothing");
        System.Console.SetOut(console);
        Assert.Contains("找不到Nothing", output.ToString());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AdCallsReachTheAndroidHostAndDismissalsChainTheNextAd()
    {
        Click("SetGameButton");
        Assert.Contains("showInterstitialAd()", AndroidJavaClass.Calls);
        Assert.Contains("showBannerAdForVisibility(false)", AndroidJavaClass.Calls);

        // Two dismissals of the interstitial lead to a single feed-ad call; the second dismissal
        // adds none.
        AndroidJavaClass.Calls.Clear();
        AndroidADTest.Instance.InterstitialAd_onAdDismissed();
        AndroidADTest.Instance.InterstitialAd_onAdDismissed();
        Assert.Equal(new[] { "showFeedAdForVisibility(true)" }, AndroidJavaClass.Calls);

        AndroidJavaClass.Calls.Clear();
        // With the counter at 2, a dismissed full video shows the second interstitial and resets
        // the counter to 0.
        AndroidADTest.Instance.showInterstitialAdcount = 2;
        AndroidADTest.Instance.FullVideoAd_onAdDismissed();
        Assert.Equal(new[] { "showInterstitialAd2()" }, AndroidJavaClass.Calls);
        Assert.Equal(0, AndroidADTest.Instance.showInterstitialAdcount);
    }
}
