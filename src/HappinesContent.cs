/*
 * Fills one row of the happiness-test list from a PsychologicalTestData. The row's state comes
 * from the player's currentHappinessLevel and the stored answer in
 * GameManager.Instance.PersonalityList. A row is locked when its id exceeds that level, marked
 * complete when its stored answer is not "N", and otherwise left open with an answer button. That
 * button hands the row's data and id to GameManager and pushes the Questions panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class HappinesContent : MonoBehaviour
{
    public int questionId;//介入的问题  id
    private PsychologicalTestData psychologicalTestData;
    private Button answerButton;

    public void onInit(PsychologicalTestData psychologicalTestData) 
    {
        this.psychologicalTestData = psychologicalTestData;
        questionId = psychologicalTestData.id;
        transform.Find("problem").GetComponent<Text>().text = psychologicalTestData.question;
        // PersonalityList is indexed by the question id, so every id in use must be a valid index
        // into it.
        transform.Find("answer").GetComponent<Text>().text = GameManager.Instance.PersonalityList[psychologicalTestData.id];

        answerButton = transform.Find("answerButton").GetComponent<Button>();
        answerButton.onClick.AddListener(PushProblmPanel);

        //压入测试
        if (psychologicalTestData.id <= PlayerContorller.Instance.playerData.characterData.currentHappinessLevel)
        {
            transform.Find("Lock").gameObject.SetActive(false);
            answerButton.gameObject.SetActive(true);
            //测试没找过
            if (GameManager.Instance.PersonalityList[psychologicalTestData.id] == "N")
            {
                answerButton.gameObject.SetActive(true);
                transform.Find("complete").gameObject.SetActive(false);

                // The red dot appears only on the open row whose id equals
                // GameManager.Instance.redTag.
                if (psychologicalTestData.id == GameManager.Instance.redTag)
                {
                    transform.Find("answerButton").Find("redTag").gameObject.SetActive(true);//开启小红点
                }
            }
            //测试已经测过
            else
            {
                transform.Find("complete").gameObject.SetActive(true);
                answerButton.gameObject.SetActive(false);
            }
        }
        //测试没到达
        else
        {
            transform.Find("Lock").gameObject.SetActive(true);
            answerButton.gameObject.SetActive(false);
        }
       

    }
    //压入问题
    private void PushProblmPanel() 
    {
        GameManager.Instance.psychologicalTestData = this.psychologicalTestData;//传入当前题目的数据
        GameManager.Instance.HappinesContentI = questionId;//传入当前答案执行什么样的语句
        Debug.Log(" GameManager.Instance.HappinesContentI:" + GameManager.Instance.HappinesContentI);
        UIManager.Instance.PushPanel(UIPanelType.Questions);
    }
}
