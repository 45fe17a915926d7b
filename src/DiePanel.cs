/*
 * Shows the death screen as a stacked panel with two choices. Again revives the player through
 * Beborn and pops the panel. SellOutAgain pops it and then requests reward ad 1. While the panel
 * is up, PlayerContorller.Instance.canCol is held false and the banner is hidden. Leaving the
 * panel shows the banner again.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiePanel : BasePanel
{
    private Button again;

    private Button sellOutAgain;
    private void Awake()
    {
        again = transform.Find("Again").GetComponent<Button>();
        again.onClick.AddListener(Again);
        sellOutAgain = transform.Find("SellOutAgain").GetComponent<Button>();
        sellOutAgain.onClick.AddListener(SellOutAgain);
    }
    private void Again()
    {
        PlayerContorller.Instance.Beborn();
        UIManager.Instance.PopPanel();
    }

    private void SellOutAgain()
    {
        UIManager.Instance.PopPanel();
        AndroidADTest.Instance.ShowRewardAD(1);
        
    }



    public override void OnEnter()
    {
        EnterAnimation();
        base.OnEnter();
        PlayerContorller.Instance.canCol = false;
        AndroidADTest.Instance.showBanner(false);

        // Only a death above height 70 shows the full video ad. It also sets the interstitial
        // counter to 2 and sets showFeedAdBool on AndroidADTest. A death at 70 or below shows no
        // extra ad here.
        if (PlayerContorller.Instance.transform.position.y > 70)
        {//大于70再详情广告
            AndroidADTest.Instance.showFullVideoAd();
            AndroidADTest.Instance.showInterstitialAdcount = 2;
            AndroidADTest.Instance.showFeedAdBool = true;
        }
       
    }

    public override void OnPause()
    {
  
        HideAnimation();
        AndroidADTest.Instance.showFeedAd(false);
    }

    public override void OnResume()
    {
        PlayerContorller.Instance.canCol = false;
        EnterAnimation();
        AndroidADTest.Instance.showFeedAd(true);
    }

    public override void OnExit()
    {
        HideAnimation();
        AndroidADTest.Instance.showBanner(true);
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
