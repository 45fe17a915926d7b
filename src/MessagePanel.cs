/*
 * Shows a short text message that fades in, moves in front of its sibling panels and fades out
 * after showTime seconds. ShowMessageSync only stores the text, and Update shows it on the next
 * frame, then clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessagePanel : BasePanel
{
    private Text text;
    private float showTime = 1;
    private string message;
    // Use this for initialization

    private void Update()
    {
        if (message != null)
        {
            ShowMessage(message);
            message = null;
        }
    }

    public override void OnEnter()
    {
        base.OnEnter();
        text = transform.GetChild(0).GetComponent<Text>();
        text.enabled = false;
        // text is assigned only here, so ShowMessage must not run before OnEnter.
        uiMng.InjectMsgPanel(this);
    }

    public void ShowMessageSync(string msg)
    {        
        message = msg;

    }
    public void ShowMessage(string msg)
    {
        text.CrossFadeAlpha(1.0f, 0.2f, false);
        text.text = msg;
        text.enabled = true;
        // Moving to the last sibling index draws the message over the other panels under the same
        // parent.
        int sibling = transform.parent.childCount-1;
        transform.SetSiblingIndex(sibling);
        // Cancelling the pending Hide restarts the one-second timer, so each new message stays
        // fully visible for the whole showTime.
        CancelInvoke("Hide");
        Invoke("Hide", showTime);
    }

    private void Hide()
    {
        text.CrossFadeAlpha(0, 1, false);
    }
}
