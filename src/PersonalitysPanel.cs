/*
 * Shows the player's personality result, which is opened from the question list once all answers
 * are in. GameManager.PersonalityTest turns the stored answer list into a type string, and that
 * string looks up a two-element array in the parsed personality data. The first element fills the
 * features text and the second fills the occupation text. OnEnter and OnResume both recompute the
 * result, so it always reflects the current answers.
 */
using UnityEngine;
using UnityEngine.UI;

public class PersonalitysPanel : BasePanel
{
    private Button closePanelButton;

    private Text typeText;
    private Text featuresText;
    private Text occupationText;

    // Use this for initialization
    private void Awake()
    {
        closePanelButton = transform.Find("ClosePanel").GetComponent<Button>();
        closePanelButton.onClick.AddListener(ClosePanel);
        typeText = transform.Find("Type").Find("Text").GetComponent<Text>();
        featuresText = transform.Find("Features").Find("Text").GetComponent<Text>();
        occupationText = transform.Find("Occupation").Find("Text").GetComponent<Text>();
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
        //展示广告
        AndroidADTest.Instance.showFeedAdBool = true;
        AndroidADTest.Instance.showBanner(false);
        // The type string is both shown to the player and used as the key into the parsed
        // personality table.
        string type = GameManager.Instance.PersonalityTest(GameManager.Instance.playerStats.characterData.personalityList);
        string[] result = JsonParse.ParsePersonalitJson()[type];
        typeText.text = type;
        // Index 0 holds the features text and index 1 the occupation text, so each entry needs at
        // least two elements.
        featuresText.text = result[0];
        occupationText.text = result[1];
    }

    public override void OnPause()
    {
        base.OnPause();
        // Pausing deactivates the panel and hides the feed ad; OnResume reactivates it and
        // recomputes the result.
        HideAnimation();
        //隐藏广告
        AndroidADTest.Instance.showFeedAd(false);
    }

    public override void OnResume()
    {
        base.OnResume();
        EnterAnimation();
        //显示广告
        AndroidADTest.Instance.showFeedAd(true);
        string type = GameManager.Instance.PersonalityTest(GameManager.Instance.playerStats.characterData.personalityList);
        string[] result = JsonParse.ParsePersonalitJson()[type];
        typeText.text = type;
        featuresText.text = result[0];
        occupationText.text = result[1];
    }


    public override void OnExit()
    {
        base.OnExit();
        HideAnimation();
        //隐藏广告
        AndroidADTest.Instance.showFeedAd(false);
        AndroidADTest.Instance.showBanner(true);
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
