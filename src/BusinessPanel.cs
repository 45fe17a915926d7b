/*
 * Confirms or declines a sale as a stacked UI panel. Selling calls
 * PlayerContorller.Instance.SellOut and then pops the panel. Declining, or clicking the panel's
 * own root button, only pops it. The lifecycle overrides show or hide the GameObject and switch
 * the feed ad on or off, and entering also shows an interstitial ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class BusinessPanel : BasePanel
{
    private Button closePanelButton;
    private Button sellOutButton;//出售按钮
    private Button noSellButton;//不出售按钮

    private void Start()
    {
        // The close button is the Button on this panel's root object itself, not on a child.
        closePanelButton = transform.GetComponent<Button>();
        closePanelButton.onClick.AddListener(ClosePanel);

        sellOutButton = transform.Find("sellOutButton").GetComponent<Button>();
        sellOutButton.onClick.AddListener(SellOut);

        noSellButton = transform.Find("noSellButton").GetComponent<Button>();
        noSellButton.onClick.AddListener(NoSellButton);

    }

    private void ClosePanel()
    {
        UIManager.Instance.PopPanel();
    }

    //出售
    private void SellOut()
    {
        // The sale runs before the pop, so the player state changes while this panel is still on
        // top.
        PlayerContorller.Instance.SellOut();
        UIManager.Instance.PopPanel();
    }
    //不出售
    private void NoSellButton()
    {
        UIManager.Instance.PopPanel();
    }
    public override void OnEnter()
    {
        base.OnEnter();
        EnterAnimation();
        AndroidADTest.Instance.showInterstitialAd();
        AndroidADTest.Instance.showFeedAd(true);
    }

    public override void OnPause()
    {
        base.OnPause();
        HideAnimation();
        AndroidADTest.Instance.showFeedAd(false);
    }

    public override void OnResume()
    {
        base.OnResume();
        EnterAnimation();
        AndroidADTest.Instance.showFeedAd(true);
    }

    public override void OnExit()
    {
        base.OnExit();
        HideAnimation();
        AndroidADTest.Instance.showFeedAd(false);
    }

    private void EnterAnimation()
    {
        gameObject.SetActive(true);
    }

    private void HideAnimation()
    {
        gameObject.SetActive(false);

    }
}
