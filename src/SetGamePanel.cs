/*
 * Lets the player set music and sound-effect volume with two sliders. Awake starts the sliders at
 * AudioManager's stored values, and FixedUpdate pushes the slider values back to AudioManager on
 * every physics step while the panel is active. OnPause and OnExit copy both values into the
 * player's character data.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetGamePanel : BasePanel
{
    //页面关闭按钮
    private Button closeButton;
    private Slider musicSlider;
    private Slider musicEffSlider;

    // Use this for initialization
    private void Awake()
    {
        closeButton = transform.Find("CloseButton").GetComponent<Button>();
        closeButton.onClick.AddListener(ClosePanel);
        musicSlider = transform.Find("musicSlider").GetComponent<Slider>();
        musicEffSlider = transform.Find("musicEffSlider").GetComponent<Slider>();
        // Starting from AudioManager's values keeps FixedUpdate from resetting the volumes when
        // the panel first opens.
        musicSlider.value = AudioManager.Instance.musicValue;
        musicEffSlider.value = AudioManager.Instance.musicEffValue;
    }

    /// <summary>
    /// 更新页面状态
    /// </summary>
    private void FixedUpdate()
    {
        // Only the music value is applied at once through BgSoundValue; the effect value is only
        // stored. These writes stop once HideAnimation deactivates the panel, since FixedUpdate
        // runs only on active objects.
        AudioManager.Instance.BgSoundValue(musicSlider.value);
        AudioManager.Instance.musicValue = musicSlider.value;
        AudioManager.Instance.musicEffValue = musicEffSlider.value;
    }

    //页面关闭
    private void ClosePanel()
    {
        UIManager.Instance.PopPanel();
    }

    public override void OnEnter()
    {
        base.OnEnter();
        EnterAnimation();
        //显示插屏广告
        AndroidADTest.Instance.showInterstitialAd();
        AndroidADTest.Instance.showBanner(false);
        //展示广告
        AndroidADTest.Instance.showFeedAdBool = true;
    }

    public override void OnPause()
    {
        base.OnPause();
        HideAnimation();
        // The character data gets the slider values each time the panel is paused or closed, so it
        // matches what AudioManager last received.
        PlayerContorller.Instance.playerData.characterData.musicValue = musicSlider.value;
        PlayerContorller.Instance.playerData.characterData.musicEffValue = musicEffSlider.value;
        //隐藏广告
        AndroidADTest.Instance.showFeedAd(false);
    }

    public override void OnResume()
    {
        base.OnResume();
        EnterAnimation();
        //显示广告
        AndroidADTest.Instance.showFeedAd(true);
    }

    public override void OnExit()
    {
        base.OnExit();
        HideAnimation();
        //隐藏广告
        AndroidADTest.Instance.showFeedAd(false);
        AndroidADTest.Instance.showBanner(true);
        // Copied again on exit, because the sliders may have moved since the last pause.
        PlayerContorller.Instance.playerData.characterData.musicValue = musicSlider.value;
        PlayerContorller.Instance.playerData.characterData.musicEffValue = musicEffSlider.value;
    }


    //页面动画
    private void EnterAnimation()
    {
        gameObject.SetActive(true);
    }

    private void HideAnimation()
    {
        gameObject.SetActive(false);
    }
}
