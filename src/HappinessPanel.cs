/*
 * Builds the scrolling list of personality-test questions and shows how many of the 28 have been
 * answered. OnEnter and OnResume each parse the question data, reload the saved answer states
 * through GameManager and create one Content entry per question under the viewport.
 * PushAnswerCount then counts the entries still marked "N" and unlocks the button to the result
 * panel only when all 28 are answered. OnPause and OnExit destroy the entries, so every return to
 * the panel rebuilds them from the saved states.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class HappinessPanel : BasePanel
{
    private Button closePanelButton;

    private Button closeButton;
    private Text answerCount;
    private Transform viewport;
    //前往性格测试按钮
    private Button personalityButton;

    // Use this for initialization
    private void Awake()
    {
        closeButton = transform.Find("CloseButton").GetComponent<Button>();
        closeButton.onClick.AddListener(ClosePanel);
        viewport = transform.Find("ScrollView").Find("viewport");
        answerCount = transform.Find("answerCount").Find("Text").GetComponent<Text>();
        personalityButton = transform.Find("answerCount").Find("personalityButton").GetComponent<Button>();
        personalityButton.onClick.AddListener(Personality);
       
    }

    /// <summary>
    /// 页面答题进度
    /// </summary>
    public void PushAnswerCount()
    {
        int count = 28;
        for (int i = 1; i < GameManager.Instance.PersonalityList.Count + 1; i++)
        {
            Debug.Log("PushAnswerCount:i:" + i);
            // The loop reads entries 1 through Count, so keys start at 1. Each "N" entry takes one
            // off the count: with 3 entries marked "N" the label reads "25/28".
            if (GameManager.Instance.PersonalityList[i] == "N")
                count--;
        }
        answerCount.text = count + "/" + 28;
        // Only a full count enables the button and hides its "Image" child. Any lower count
        // disables the button and shows that child again.
        if (count == 28){
            personalityButton.enabled = true;
            personalityButton.transform.Find("Image").gameObject.SetActive(false);
        }
        else{
            personalityButton.enabled = false;
            personalityButton.transform.Find("Image").gameObject.SetActive(true);
        }
            
    }


    //页面关闭
    private void ClosePanel()
    {
        AudioManager.Instance.PlayUISound(mAudioType.UI,"Exit");
        UIManager.Instance.PopPanel();
    }

    //前往性格测试
    private void Personality()
    {
        UIManager.Instance.PushPanel(UIPanelType.Personalitys);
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

        //生成所有心里测试的题目
        Dictionary<int, PsychologicalTestData> dic = JsonParse.ParsePsychologicalTestJson();
        //反序列化测试问题状态
        GameManager.Instance.DeserializePersonalityList();
        // One prefab instance is made for each parsed key and parented to the viewport. Each
        // instance gets its own PsychologicalTestData through onInit.
        foreach (int i in dic.Keys)
        {
            GameObject content=Instantiate(Resources.Load("UIPanel/UIEntity/Content") as GameObject, Vector3.zero, Quaternion.identity, viewport);
            content.GetComponent<HappinesContent>().onInit(dic[i]);
        }
        // Runs after DeserializePersonalityList so the count uses the freshly loaded answer
        // states.
        PushAnswerCount();
    }

    public override void OnPause()
    {
        base.OnPause();
        AndroidADTest.Instance.showFeedAd(false);
        // Destroy takes effect at the end of the frame, so childCount stays the same during this
        // loop and every child is removed. The panel itself stays active here; only the list is
        // cleared and the feed ad hidden.
        for(int i=0;i<viewport.childCount;i++)
            Destroy(viewport.GetChild(i).gameObject);
    }

    public override void OnResume()
    {
        base.OnResume();
        EnterAnimation();
        //显示广告
        AndroidADTest.Instance.showFeedAd(true);
        //生成所有心里测试的题目
        Dictionary<int, PsychologicalTestData> dic = JsonParse.ParsePsychologicalTestJson();
        //反序列化测试问题状态
        GameManager.Instance.DeserializePersonalityList();
        // The list is rebuilt on resume so that answers saved by the question panel while this one
        // was paused appear here and in the count.
        foreach (int i in dic.Keys)
        {
            GameObject content = Instantiate(Resources.Load("UIPanel/UIEntity/Content") as GameObject, Vector3.zero, Quaternion.identity, viewport);
            content.GetComponent<HappinesContent>().onInit(dic[i]);
        }
        PushAnswerCount();
    }


    public override void OnExit()
    {
        base.OnExit();
        HideAnimation();
        //隐藏广告
        AndroidADTest.Instance.showFeedAd(false);
        AndroidADTest.Instance.showBanner(true);
        // Clears the entries so the next OnEnter does not add a second copy of the list.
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
