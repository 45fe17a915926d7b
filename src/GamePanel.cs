/*
 * Drives the main in-game HUD. Start finds each child widget by path and wires three menu buttons
 * and a press-and-hold area. FixedUpdate then copies PlayerContorller state into the charge
 * slider, collision mark, coin, height and happiness widgets on every physics step. Pressing the
 * hold area starts a jump charge, holding it keeps charging, and releasing it launches the jump.
 * Each menu button plays the Join sound and pushes the Property, Happiness or Skin panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class GamePanel : BasePanel
{
    private Button skinButton;
    private Button propertyButton;
    private Button happinessButton;//幸福压力按钮
    private Slider slider;
    private EventTrigger eventTrigger;

    private ButtonPress buttonPress;
    private GameObject colMark;
    private Text coinText;
    private Text happinessText;
    private Slider happinessLevelSlider;
    private Text hight;
    
    private Vector3 coinTextV;

    void Start()
    {
        coinText = transform.Find("PropertyView").Find("Coin").Find("CoinText").GetComponent<Text>();
        happinessText = transform.Find("HappinessView").Find("HappinessT").Find("countText").GetComponent<Text>();
        happinessLevelSlider= transform.Find("HappinessView").Find("HappinessLevelT").GetComponent<Slider>();
        hight = transform.Find("Hight").Find("HightText").GetComponent<Text>();//海拔文本
        // The coin text's resting scale is saved so each pulse tween settles back to this size,
        // not to a size reached mid-pulse.
        coinTextV = coinText.transform.localScale;

        colMark = transform.Find("ColMarkPanel").gameObject;

        slider = transform.Find("Slider").GetComponent<Slider>();
        skinButton = transform.Find("Skin").GetComponent<Button>();
        skinButton.onClick.AddListener(PushSkin);

        propertyButton = transform.Find("Property").GetComponent<Button>();
        propertyButton.onClick.AddListener(PushProperty);

        happinessButton = transform.Find("Answer").GetComponent<Button>();
        happinessButton.onClick.AddListener(PushHappiness);

        buttonPress = transform.Find("ButtonPress").GetComponent<ButtonPress>();
        // PointerDown and PointerUp on the ButtonPress object reach PDown and PUp through
        // EventTrigger entries that addTriggersListener builds.
        addTriggersListener(buttonPress.gameObject, EventTriggerType.PointerUp, PUp);
        addTriggersListener(buttonPress.gameObject, EventTriggerType.PointerDown, PDown);

    }

    private void FixedUpdate()
    {
        slider.gameObject.SetActive(PlayerContorller.Instance.sliderActive);
        slider.value = PlayerContorller.Instance.upForceMf;
        // Storageing is called once per physics step for as long as isPressed stays true.
        if (buttonPress.isPressed)
        {
            PlayerContorller.Instance.Storageing();
        }

        colMark.SetActive(!PlayerContorller.Instance.canCol);


        // The shown text is parsed back to a number and compared with the coin total. Only a
        // change rewrites the text and plays the pulse, which scales to 1.2 times the current size
        // over 0.2 s and back to the saved size over 0.1 s.
        if (long.Parse(coinText.text)!= PlayerContorller.Instance.playerData.characterData.coin)//不相等的时候在发生大小改变
        {
            coinText.text = PlayerContorller.Instance.playerData.characterData.coin.ToString();
            coinText.transform.DOScale(coinText.transform.localScale*1.2f,0.2f).OnComplete(delegate ()
            {
                coinText.transform.DOScale(coinTextV, 0.1f);
            });
        }
        // Height is the player's world y truncated toward zero, so a y of 70.9 shows 70.
        hight.text = ((int)(PlayerContorller.Instance.transform.position.y)).ToString();
        happinessText.text = PlayerContorller.Instance.playerData.characterData.currentHappinessLevel.ToString();
        // maxValue is set before value, so the new fill is clamped against the current limit.
        happinessLevelSlider.maxValue = PlayerContorller.Instance.playerData.characterData.baseHappiness;
        happinessLevelSlider.value = PlayerContorller.Instance.playerData.characterData.currentHappiness;


    }


    //压入商业界面
    private void PushProperty()
    {
        AudioManager.Instance.PlayUISound(mAudioType.UI, "Join");
        UIManager.Instance.PushPanel(UIPanelType.Property);


    }
    //压入幸福测试界面
    private void PushHappiness() {
        AudioManager.Instance.PlayUISound(mAudioType.UI, "Join");
        UIManager.Instance.PushPanel(UIPanelType.Happiness);
    }
    //压入皮肤界面
    private void PushSkin()
    {
        AudioManager.Instance.PlayUISound(mAudioType.UI, "Join");
        UIManager.Instance.PushPanel(UIPanelType.Skin);
    }

    public override void OnEnter()
    {
        base.OnEnter();
        EnterAnimation();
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

    /// <summary>
    /// Wraps handler in a UnityAction and appends a new EventTrigger entry for the given event
    /// type. It adds an EventTrigger to obj when the lookup finds none. Every call adds another
    /// entry, so two calls for one type run both handlers.
    /// </summary>
    void addTriggersListener(GameObject obj, EventTriggerType eventTriggerType, PointerHandler handler)
    {
        EventTrigger trigger = GetComponent<EventTrigger>();			// 获取该游戏对象上是否有EventTrigger脚本 
        if (trigger == null)
        {
            trigger = obj.AddComponent<EventTrigger>();      // 为该游戏对象添加 EventTrigger 脚本
        }

        if (trigger.triggers.Count == 0)			// 如果 EventTrigger 脚本上没有添加事件 
        {
            trigger.triggers = new List<EventTrigger.Entry>();
        }
        UnityEngine.Events.UnityAction<BaseEventData> action = new UnityEngine.Events.UnityAction<BaseEventData>(handler);

        EventTrigger.Entry entry = new EventTrigger.Entry();	// 创建 Entry 
        entry.eventID = eventTriggerType;		// 设置事件类型 
        entry.callback.AddListener(action);// 添加实现该事件的处理函数 
        trigger.triggers.Add(entry);	// 添加该监听事件 

    }

    // 处理 鼠标按下触发的事件 
    private void PDown(BaseEventData pd)
    {
        PlayerContorller.Instance.StorageJump();

        Debug.Log("PDown");// 输出结果 
    }

    // 处理 鼠标抬起触发的事件 
    private void PUp(BaseEventData pd)
    {
        PlayerContorller.Instance.StartJumping();

        Debug.Log("PUp");// 输出结果 
    }

    delegate void PointerHandler(BaseEventData pd);
}
