/*
 * Title panel. The start button pushes the Game panel and calls PlayerContorller.Rigister; the
 * settings button pushes SetGame. The start label blinks through DOTween on an Update timer, and
 * OnEnter hides the tips child 2.5 s later.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class StartPanel : BasePanel
{
    Button newGameButton;
 
    Button SetGameButton;
    // Start is called before the first frame update
    void Start()
    {
        newGameButton = transform.Find("newGameButton").GetComponent<Button>();
        newGameButton.onClick.AddListener(StartGame);
        // Runs after newGameButton is assigned, since DisplayHide reads it.
        DisplayHide();

      
        SetGameButton = transform.Find("SetGameButton").GetComponent<Button>();
        SetGameButton.onClick.AddListener(SetGame);
    }

    private void StartGame()
    {
        AudioManager.Instance.PlayUISound(mAudioType.UI, "Join");
        UIManager.Instance.PushPanel(UIPanelType.Game);
        PlayerContorller.Instance.Rigister();
    }

    
    private void SetGame()
    {
        AudioManager.Instance.PlayUISound(mAudioType.UI, "Join");
        UIManager.Instance.PushPanel(UIPanelType.SetGame);
    }
    // Update is called once per frame
    float cd= 1.5f;
    private void Update()
    {
        cd -=Time.deltaTime;
        if (cd <= 0)
        {
            // Reset to 2 rather than added to, so any overshoot from a long frame is dropped.
            cd = 2;
            DisplayHide();
        }
      
    }

    private void DisplayHide()
    {
        // Fades out over 0.5 s and back in over 0.3 s; the 0.8 s blink fits inside the 2 s period.
        newGameButton.transform.GetChild(0).GetComponent<Text>().DOFade(0, 0.5f).OnComplete(()=> {
            newGameButton.transform.GetChild(0).GetComponent<Text>().DOFade(1, 0.3f);
        });


    }
    private void HideTipsPanel()
    {
        transform.Find("TipsPanel").gameObject.SetActive(false);
    }

    public override void OnEnter()
    {
        base.OnEnter();
        EnterAnimation();
        // Invoke finds the method by name, so renaming HideTipsPanel breaks this without a compile
        // error.
        Invoke("HideTipsPanel", 2.5f);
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
    }

    public override void OnExit()
    {
        base.OnExit();
        HideAnimation();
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
