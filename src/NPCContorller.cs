/*
 * Drives an NPC that reacts once when a Player-tagged collider enters its trigger. It schedules
 * its own destruction and then turns off its box collider, so the trigger cannot fire again. In
 * the business case it pushes the Business panel and falls under gravity. Otherwise it may show a
 * psychological test question on its floating text, and it pushes the Happiness panel. ExitProblem
 * later hides the question and lets it fall.
 */
using System.Collections.Generic;
using UnityEngine;

public class NPCContorller : MonoBehaviour
{
    private Transform problemPanel;
    private TextMesh textMesh;
    private Rigidbody rigidbody;
    public bool isBusinessNPC;
    private void Awake()
    {
        rigidbody = transform.GetComponent<Rigidbody>();
        problemPanel = transform.Find("problem");
        // Requires a child named problem with a problemText child that holds a TextMesh.
        textMesh = problemPanel.Find("problemText").GetComponent<TextMesh>();
    }

    public void ExitProblem()
    {
        problemPanel.gameObject.SetActive(false);
        rigidbody.useGravity = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            DestoryME();
            if (isBusinessNPC)
            {
                UIManager.Instance.PushPanel(UIPanelType.Business);               
                textMesh.text = "多给我点，多给我点……啊！！！";
                rigidbody.useGravity = true;
            }
            else
            {               
                // Refreshes the personality list before scanning it; the first key whose value is
                // "N" picks the question, and the break keeps it to one.
                GameManager.Instance.DeserializePersonalityList();
                foreach (var item in GameManager.Instance.PersonalityList.Keys)
                {
                    if (GameManager.Instance.PersonalityList[item] == "N")
                    {
                        Dictionary<int, PsychologicalTestData> psychologicalTestDataList = JsonParse.ParsePsychologicalTestJson();                       
                        problemPanel.gameObject.SetActive(true);
                        textMesh.text = psychologicalTestDataList[item].question;
                        // The question stays up for 6 s, inside the 10 s before DestoryME removes
                        // the NPC.
                        Invoke("ExitProblem", 6f);
                        break;
                    }
                }
                UIManager.Instance.PushPanel(UIPanelType.Happiness);
            }
            transform.GetComponent<BoxCollider>().enabled = false;
        }
    }

    private void DestoryME()
    {
        Destroy(gameObject, 10f);
    }
}
