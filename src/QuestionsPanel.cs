/*
 * Asks one personality question as a choice between two pictures with answer texts. The current
 * question index comes from GameManager.HappinesContentI, which selects both the sprite folder and
 * the slot written in PersonalityList. Choosing A or B stores "A" or "B" in that slot, saves the
 * list through GameManager and pops this panel. The question list underneath then rebuilds and
 * recounts on resume, where a stored letter no longer counts as "N".
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestionsPanel : BasePanel
{
    private Button closePanelButton;
    private Button btnA;
    private Button btnB;
    private Text TextA;
    private Text TextB;
    private Sprite spriteA;
    private Sprite spriteB;
    // Use this for initialization
	void Awake () {
        closePanelButton = transform.Find("ClosePanel").GetComponent<Button>();
        closePanelButton.onClick.AddListener(ClosePanel);
        btnA = transform.Find("A").GetComponent<Button>();
        btnA.onClick.AddListener(A);
        btnB = transform.Find("B").GetComponent<Button>();
        btnB.onClick.AddListener(B);
        TextA = transform.Find("anwserA").GetComponent<Text>();
        TextB = transform.Find("anwserB").GetComponent<Text>();
    }



    //页面关闭
    private void ClosePanel()
    {
        UIManager.Instance.PopPanel();
    }
    /// <summary>
    /// 点击的图片对应A时候
    /// </summary>
    private void A()
    {
        // Overwriting the slot replaces any earlier answer to the same question, so answering
        // again does not change the count.
        GameManager.Instance.PersonalityList[GameManager.Instance.HappinesContentI] = "A";
        // Saving before the pop matters: the question list reloads the answer states from the
        // saved data when it resumes.
        GameManager.Instance.SerializePersonalityList();
        UIManager.Instance.PopPanel();
    }
    /// <summary>
    /// 点击的图片对应B时候
    /// </summary>
    private void B()
    {
        GameManager.Instance.PersonalityList[GameManager.Instance.HappinesContentI] = "B";
        GameManager.Instance.SerializePersonalityList();
        UIManager.Instance.PopPanel();
    }
    public override void OnEnter()
    {
        base.OnEnter();
        EnterAnimation();
        // Sprites load from a folder named by the question index, e.g. index 5 loads
        // "Image/MBTI/5/A" and "Image/MBTI/5/B". If no sprite is found at that path, the "as" cast
        // yields null.
        spriteA = Resources.Load("Image/MBTI/" + GameManager.Instance.HappinesContentI + "/A", typeof(Sprite)) as Sprite;
        spriteB = Resources.Load("Image/MBTI/" + GameManager.Instance.HappinesContentI + "/B", typeof(Sprite)) as Sprite;
        btnA.GetComponent<Image>().sprite = spriteA;
        btnB.GetComponent<Image>().sprite = spriteB;
        // The answer texts come from the question data held in GameManager, not from this panel's
        // own state.
        TextA.text = GameManager.Instance.psychologicalTestData.answerA;
        TextB.text = GameManager.Instance.psychologicalTestData.answerB;
    }

    public override void OnPause()
    {
        base.OnPause();
        HideAnimation();
    }

    public override void OnResume()
    {
        base.OnResume();
        EnterAnimation();
        spriteA = Resources.Load("Image/MBTI/" + GameManager.Instance.HappinesContentI +"/A", typeof(Sprite)) as Sprite;
        spriteB = Resources.Load("Image/MBTI/" + GameManager.Instance.HappinesContentI + "/B", typeof(Sprite)) as Sprite;
        btnA.GetComponent<Image>().sprite = spriteA;
        btnB.GetComponent<Image>().sprite = spriteB;
        TextA.text = GameManager.Instance.psychologicalTestData.answerA;
        TextB.text = GameManager.Instance.psychologicalTestData.answerB;
    }

    public override void OnExit()
    {
        base.OnExit();
        HideAnimation();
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
