/*
 * Shows the player's money figures and a scrolling list of property entries. PushText writes the
 * happiness bonus, coin gain and coin total from PlayerContorller's character data. OnEnter and
 * OnResume reload the saved property states through GameManager, parse the property data and
 * create one PropertyContent per entry under the viewport. OnPause and OnExit destroy those
 * entries, so each return to the panel rebuilds them.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PropertyPanel : BasePanel
{
    //页面按钮
    private Button closeButton;
    //金钱文本
    private Text coinText;
    //幸福感文本
    private Text happinesAddText;
    //金钱文本
    private Text coinAddText;
    private Transform viewport;
    private Button closePanelButton;

    // Use this for initialization
    private void Awake()
    {
        closeButton = transform.Find("CloseButton").GetComponent<Button>();
        closeButton.onClick.AddListener(ClosePanel);
        coinAddText= transform.Find("Property").Find("coinAdd").GetComponent<Text>();
        coinText = transform.Find("Property").Find("coin").GetComponent<Text>();
        happinesAddText = transform.Find("Property").Find("happinesAdd").GetComponent<Text>();
        viewport = transform.Find("ScrollView").Find("viewport");

    }



    //页面关闭
    private void ClosePanel()
    {
        AudioManager.Instance.PlayUISound(mAudioType.UI,"Exit");
        UIManager.Instance.PopPanel();
    }

    /// <summary>
    /// 更新页面文字
    /// </summary>
    public void PushText()
    {

        // The bonus shown is the current happiness level times 1.5, e.g. level 4 gives "幸福感加成：6".
        happinesAddText.text = "幸福感加成："+ (PlayerContorller.Instance.playerData.characterData.currentHappinessLevel*1.5f);
        coinAddText.text = "金钱获取："+ PlayerContorller.Instance.playerData.characterData.coinAdd;
        coinText.text = "金钱：" + PlayerContorller.Instance.playerData.characterData.coin;
    }


    
    /// <summary>
    /// 加载界面的时候调用
    /// </summary>
    public override void OnEnter()
    {
        base.OnEnter();
        EnterAnimation();
        //显示插屏广告
        AndroidADTest.Instance.showInterstitialAd();
        //展示广告
        AndroidADTest.Instance.showFeedAdBool = true;
        AndroidADTest.Instance.showBanner(false);
        //页面数据或值更新
        PushText();
        //反序列化页
        GameManager.Instance.DeserializePropertyList();
        //生成所有地产的题目
        Dictionary<int, PropertyData> dic = JsonParse.ParsePropertyJson();
        // Each entry receives its dictionary key as an id along with its PropertyData.
        foreach (int i in dic.Keys)
        {
            GameObject content = Instantiate(Resources.Load("UIPanel/UIEntity/PropertyContent") as GameObject, Vector3.zero, Quaternion.identity, viewport);
            content.GetComponent<PropertyContent>().onInit(i, dic[i]);
        }
    }

    public override void OnPause()
    {
        base.OnPause();
        // Pausing deactivates the panel, hides the feed ad and empties the list so OnResume can
        // rebuild it without duplicates.
        HideAnimation();
        //隐藏广告
        AndroidADTest.Instance.showFeedAd(false);
        for (int i = 0; i < viewport.childCount; i++)
            Destroy(viewport.GetChild(i).gameObject);
    }

    public override void OnResume()
    {
        base.OnResume();
        EnterAnimation();
        //展示广告
        AndroidADTest.Instance.showFeedAd(true);
        //页面数据或值更新
        PushText();
        //反序列化页
        GameManager.Instance.DeserializePropertyList();
        //生成所有地产的题目
        Dictionary<int, PropertyData> dic = JsonParse.ParsePropertyJson();
        // The entries are rebuilt from freshly loaded property states, so changes made while
        // paused appear in the list.
        foreach (int i in dic.Keys)
        {
            Debug.Log("id" + i);
            GameObject content = Instantiate(Resources.Load("UIPanel/UIEntity/PropertyContent") as GameObject, Vector3.zero, Quaternion.identity, viewport);
            content.GetComponent<PropertyContent>().onInit(i, dic[i]);
        }
    }

    /// <summary>
    /// 当销毁页面的时候
    /// </summary>
    public override void OnExit()
    {
        base.OnExit();
        HideAnimation();
        //隐藏广告
        AndroidADTest.Instance.showFeedAd(false);
        //隐藏广告
        AndroidADTest.Instance.showBanner(true);
        // Destroy is deferred to the end of the frame, so the child count stays fixed during the
        // loop and every entry is removed.
        for (int i = 0; i < viewport.childCount; i++)
            Destroy(viewport.GetChild(i).gameObject);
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
