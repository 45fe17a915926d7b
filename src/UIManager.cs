using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes each panel once from the prefab that UIPanelType.json names, under "Canvas", and keeps the
/// stack of open panels: the top one is the one in use.
/// </summary>
public class UIManager : Singleton<UIManager>
{
    [Serializable]
    class UIPanelTypeJson
    {
        public List<UIPanelInfo> infoList;
    }

    private Transform canvasTransform;
    private Dictionary<UIPanelType, string> panelPathDict = new Dictionary<UIPanelType, string>();
    private Dictionary<UIPanelType, BasePanel> panelDict = new Dictionary<UIPanelType, BasePanel>();
    private Stack<BasePanel> panelStack = new Stack<BasePanel>();
    private MessagePanel msgPanel;

    protected override void Awake()
    {
        base.Awake();
        TextAsset ta = Resources.Load<TextAsset>("UIPanelType");
        foreach (UIPanelInfo info in JsonUtility.FromJson<UIPanelTypeJson>(ta.text).infoList)
        {
            panelPathDict.Add(info.panelType, info.path);
        }
    }

    /// <summary>
    /// Pauses the panel on top and enters the new one above it.
    /// </summary>
    public void PushPanel(UIPanelType panelType)
    {
        if (panelStack.Count > 0)
        {
            panelStack.Peek().OnPause();
        }
        BasePanel panel = GetPanel(panelType);
        panel.OnEnter();
        panelStack.Push(panel);
    }

    /// <summary>
    /// Exits the panel on top and resumes the one below it.
    /// </summary>
    public void PopPanel()
    {
        if (panelStack.Count == 0) return;
        panelStack.Pop().OnExit();
        if (panelStack.Count > 0)
        {
            panelStack.Peek().OnResume();
        }
    }

    public void InjectMsgPanel(MessagePanel msgPanel)
    {
        this.msgPanel = msgPanel;
    }

    private BasePanel GetPanel(UIPanelType panelType)
    {
        BasePanel panel;
        if (!panelDict.TryGetValue(panelType, out panel))
        {
            if (canvasTransform == null)
            {
                canvasTransform = GameObject.Find("Canvas").transform;
            }
            GameObject instPanel = Instantiate(Resources.Load(panelPathDict[panelType]) as GameObject);
            instPanel.transform.SetParent(canvasTransform, false);
            panel = instPanel.GetComponent<BasePanel>();
            panel.uiMng = this;
            panelDict.Add(panelType, panel);
        }
        return panel;
    }
}
