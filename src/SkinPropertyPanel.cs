/*
 * Skin shop panel that pages through skin sets keyed 1..Count in GameManager.skinPropertyDataList,
 * alongside a state per key in GameManager.skinPropertyList: "N" must be bought, "Y" can be put on
 * for free, and "C" marks the one worn. The field selectCount is the cursor that NextSkin and
 * LastSkin move and BuySkin acts on. Every change of view previews a set on the player model by
 * splitting its skinIDList on commas and handing entry i to the Customizable on the player's i-th
 * child. On entering or resuming, the cursor jumps to the "C" key; on pausing or exiting, the "C"
 * set is put back on the player.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SkinPropertyPanel : BasePanel
{
    Button closeButton;
    Text skinName;
    Text coin;
    Button nextButton;
    Button lastButton;
    Button buyButton;
    Button closePanelButton;
     /// <summary>
     /// Current skin key; it starts at 1 and keeps its value between visits, so OnEnter reuses it
     /// when no key is marked "C".
     /// </summary>
     int selectCount=1;

    void Awake()
    {
        
        // Each lookup is by child name; a missing child makes Find return null and the
        // GetComponent call throw.
        closeButton= transform.Find("CloseButton").GetComponent<Button>();
        closeButton.onClick.AddListener(ClosePanel);
        
        skinName = transform.Find("skinName").GetComponent<Text>();
        nextButton = transform.Find("nextButton").GetComponent<Button>();
        nextButton.onClick.AddListener(NextSkin);

        lastButton= transform.Find("lastButton").GetComponent<Button>();
        lastButton.onClick.AddListener(LastSkin); 

        buyButton= transform.Find("buyButton").GetComponent<Button>();
        buyButton.onClick.AddListener(BuySkin);
        
        coin= transform.Find("Coin").GetComponent<Text>();

    }


    private void ClosePanel()
    {
        // Plays the exit sound, then asks UIManager to pop a panel.
        AudioManager.Instance.PlayUISound(mAudioType.UI, "Exit");
        UIManager.Instance.PopPanel();

    }


    /// <summary>
    /// Equips the skin at selectCount: an "N" skin is paid for if coins suffice, a "Y" skin is
    /// switched to for free, and a "C" skin is left as it is; the button label and coin text are
    /// then refreshed. Example: states {1:C, 2:N}, selectCount 2, price 50 and coins 80 give {1:Y,
    /// 2:C}, 30 coins and the wearing label.
    /// </summary>
    public void BuySkin()
    {
       // The branch choice below uses the in-memory state as it is now; the reload from storage
       // happens only inside the branches.
       string skinState= GameManager.Instance.skinPropertyList[selectCount];
       SkinPropertyData data = null;
        // When the cursor has no data, it falls back to key 1 and that key's data.
        if (!GameManager.Instance.skinPropertyDataList.TryGetValue(selectCount, out data))
        {
            selectCount = 1;
            GameManager.Instance.skinPropertyDataList.TryGetValue(selectCount, out data);
        }
        if(skinState == "N") {

            // Reloads the stored states so the edits below start from the saved copy;
            // SerializeSkinPropertyList then writes them back.
            GameManager.Instance.DeserializeSkinPropertyList();
            // Coins equal to the price are enough.
            if (PlayerContorller.Instance.playerData.characterData.coin >= data.price)
            {
                // Demotes whatever is marked "C" to "Y", so the selected key ends up the only "C"
                // among keys 1..Count.
                for (int i = 1; i <= GameManager.Instance.skinPropertyList.Count; i++)
                {
                    if (GameManager.Instance.skinPropertyList[i] == "C")
                    {
                        GameManager.Instance.skinPropertyList[i] = "Y";
                    }

                }
                GameManager.Instance.skinPropertyList[selectCount] ="C";
                GameManager.Instance.SerializeSkinPropertyList();
                // Deducts the price from the in-memory player data; nothing in this method saves
                // the coin total.
                PlayerContorller.Instance.playerData.characterData.coin -= data.price;
                AndroidADTest.Instance.showInterstitialAd2();
                

            }
            else
            {
                // With too few coins nothing changes, so the label refresh below shows the price
                // again.
                Debug.Log("购买失败，钱不够");
            }
       
        }
        // A separate if, not an else: skinState still holds the value read at the top, so a skin
        // that was just bought does not run this branch as well.
        if(skinState == "Y")
        {
            // Switching to an owned skin costs nothing; it takes the same demote-then-mark steps
            // as a purchase.
            GameManager.Instance.DeserializeSkinPropertyList();
            for (int i = 1; i <= GameManager.Instance.skinPropertyList.Count; i++)
            {
                if (GameManager.Instance.skinPropertyList[i] == "C")
                {
                    GameManager.Instance.skinPropertyList[i] = "Y";
                }

            }
            GameManager.Instance.skinPropertyList[selectCount] ="C";
            GameManager.Instance.SerializeSkinPropertyList();

       

        }
        // Re-reads the state so the label shows the outcome: "C" after a purchase or a switch,
        // still "N" after a failed purchase.
        skinState= GameManager.Instance.skinPropertyList[selectCount];
       

        if (skinState == "N")
        {
            buyButton.transform.GetChild(0).GetComponent<Text>().text = "购买"+ data.price;
        }
        if (skinState == "C")
        {
            buyButton.transform.GetChild(0).GetComponent<Text>().text = "穿戴中";
        }
        if (skinState == "Y")
        {
            buyButton.transform.GetChild(0).GetComponent<Text>().text = "穿戴";
        }
        coin.text = "你的金币：" + PlayerContorller.Instance.playerData.characterData.coin;
    }



    /// <summary>
    /// Moves the cursor forward and previews that skin without changing the stored states. Past the
    /// last key it wraps to 1: with 5 sets, 5 goes to 6, which has no data, so the cursor becomes
    /// 1.
    /// </summary>
    public void NextSkin()
    {
        selectCount++;
        SkinPropertyData data = null;
        if (!GameManager.Instance.skinPropertyDataList.TryGetValue(selectCount, out data))
        {
            selectCount = 1;
            GameManager.Instance.skinPropertyDataList.TryGetValue(selectCount, out data);
        }

        // Reloads states from storage so the label matches the saved state of the new key.
        GameManager.Instance.DeserializeSkinPropertyList();
        string skinState = GameManager.Instance.skinPropertyList[selectCount];
        if (skinState == "N")
        {
            buyButton.transform.GetChild(0).GetComponent<Text>().text = "购买" + data.price;
        }
        if (skinState == "C")
        {
            buyButton.transform.GetChild(0).GetComponent<Text>().text = "穿戴中";
        }
        if (skinState == "Y")
        {
            buyButton.transform.GetChild(0).GetComponent<Text>().text = "穿戴";
        }

        skinName.text = data.Name;
        // Entry i of the comma-separated list drives the player's child i, so the list must not be
        // longer than the number of children, and every entry must parse as an int. Example
        // "3,0,7": child 0 gets SetToCount(3), child 1 is reset with InitializedItems(true), child
        // 2 gets SetToCount(7).
        string[] ids = data.skinIDList.Split(',');
        for (int i = 0; i < ids.Length; i++)
        {
            int id = int.Parse(ids[i]);
            if (id != 0)
            {
                PlayerContorller.Instance.transform.GetChild(i).GetComponent<Customizable>().SetToCount(id);
            }
            else
            {
                PlayerContorller.Instance.transform.GetChild(i).GetComponent<Customizable>().InitializedItems(true);
            }
        }
    }

    /// <summary>
    /// Steps back one key. When that key has no data, it wraps to the last key, Count, since the
    /// keys run 1..Count.
    /// </summary>
    public void LastSkin()
    {
        selectCount--;
        SkinPropertyData data = null;
        if (!GameManager.Instance.skinPropertyDataList.TryGetValue(selectCount, out data))
        {
            // Example: with 5 sets, stepping back from 1 tries 0, finds no data and lands on 5.
            selectCount = GameManager.Instance.skinPropertyDataList.Count;
            GameManager.Instance.skinPropertyDataList.TryGetValue(selectCount, out data);
        }

        // As in NextSkin, only the preview and the label change here; the stored states are
        // untouched.
        GameManager.Instance.DeserializeSkinPropertyList();
        string skinState = GameManager.Instance.skinPropertyList[selectCount];
        if (skinState == "N")
        {
            buyButton.transform.GetChild(0).GetComponent<Text>().text = "购买" + data.price;
        }
        if (skinState == "C")
        {
            buyButton.transform.GetChild(0).GetComponent<Text>().text = "穿戴中";
        }
        if (skinState == "Y")
        {
            buyButton.transform.GetChild(0).GetComponent<Text>().text = "穿戴";
        }

        skinName.text = data.Name;
        // Same ID-to-child mapping as in NextSkin.
        string[] ids = data.skinIDList.Split(',');
        for (int i = 0; i < ids.Length; i++)
        {
            int id = int.Parse(ids[i]);
            if (id != 0)
            {
                PlayerContorller.Instance.transform.GetChild(i).GetComponent<Customizable>().SetToCount(id);
            }
            else
            {
                PlayerContorller.Instance.transform.GetChild(i).GetComponent<Customizable>().InitializedItems(true);
            }
        }
    }

    /// <summary>
    /// Shows the panel, reloads the stored states and the coin total, turns on the skin camera,
    /// then points the cursor at the "C" key and previews its set.
    /// </summary>
    public override void OnEnter()
    {
        base.OnEnter();
        EnterAnimation();
        GameManager.Instance.DeserializeSkinPropertyList();
        coin.text = "你的金币："+PlayerContorller.Instance.playerData.characterData.coin;
        PlayerContorller.Instance.skinCamera.SetActive(true);
        // There is no break: if several keys are "C", the last one wins; if none is, selectCount
        // keeps its earlier value and the label keeps its earlier text.
        for (int i = 1; i <= GameManager.Instance.skinPropertyList.Count; i++)
        {
            if (GameManager.Instance.skinPropertyList[i] == "C")
            {
                selectCount = i;
                buyButton.transform.GetChild(0).GetComponent<Text>().text = "穿戴中";
            }
        }
        SkinPropertyData data = null;
        // A cursor left on a key with no data falls back to key 1.
        if (!GameManager.Instance.skinPropertyDataList.TryGetValue(selectCount, out data))
        {
            selectCount = 1;
            GameManager.Instance.skinPropertyDataList.TryGetValue(selectCount, out data);
        }
        skinName.text = data.Name;
        string[] ids = data.skinIDList.Split(',');
        for (int i = 0; i < ids.Length; i++)
        {
            int id = int.Parse(ids[i]);
            if (id != 0)
            {
                PlayerContorller.Instance.transform.GetChild(i).GetComponent<Customizable>().SetToCount(id);
            }
            else
            {
                PlayerContorller.Instance.transform.GetChild(i).GetComponent<Customizable>().InitializedItems(true);
            }
        }
    }

    /// <summary>
    /// Hides the panel and the skin camera and puts the worn ("C") set back on the player,
    /// replacing any preview left by NextSkin or LastSkin.
    /// </summary>
    public override void OnPause()
    {
        base.OnPause();
        HideAnimation();
        PlayerContorller.Instance.skinCamera.SetActive(false);
        // Every "C" key is applied in turn, so with several of them the last one applied stays on
        // the player.
        foreach (int i in GameManager.Instance.skinPropertyList.Keys)
        {
            if (GameManager.Instance.skinPropertyList[i] == "C")
            {
                SkinPropertyData data = null;
                // If a "C" key has no data, key 1's set is applied instead and the cursor also
                // moves to 1.
                if (!GameManager.Instance.skinPropertyDataList.TryGetValue(i, out data))
                {
                    selectCount = 1;
                    GameManager.Instance.skinPropertyDataList.TryGetValue(selectCount, out data);
                }
                string[] ids = data.skinIDList.Split(',');
                for (int j = 0; j < ids.Length; j++)
                {
                    int id = int.Parse(ids[j]);
                    if (id != 0)
                    {
                        PlayerContorller.Instance.transform.GetChild(j).GetComponent<Customizable>().SetToCount(id);
                    }
                    else
                    {
                        PlayerContorller.Instance.transform.GetChild(j).GetComponent<Customizable>().InitializedItems(true);
                    }
                }
            }
        }

    }
    /// <summary>
    /// Same as OnEnter, except the states are not reloaded from storage, so the in-memory states
    /// are used.
    /// </summary>
    public override void OnResume()
    {
        base.OnResume();
        EnterAnimation();
        coin.text = "你的金币：" + PlayerContorller.Instance.playerData.characterData.coin;
        PlayerContorller.Instance.skinCamera.SetActive(true);
        for(int i = 1; i <= GameManager.Instance.skinPropertyList.Count; i++)
        {
            if (GameManager.Instance.skinPropertyList[i] == "C")
            {
                selectCount = i;
                buyButton.transform.GetChild(0).GetComponent<Text>().text = "穿戴中";
            }
        }
        SkinPropertyData data = null;
        if (!GameManager.Instance.skinPropertyDataList.TryGetValue(selectCount, out data))
        {
            selectCount = 1;
            GameManager.Instance.skinPropertyDataList.TryGetValue(selectCount, out data);
        }
        skinName.text = data.Name;
        string[] ids = data.skinIDList.Split(',');
        for (int i = 0; i < ids.Length; i++)
        {
            int id = int.Parse(ids[i]);
            if (id != 0)
            {
                PlayerContorller.Instance.transform.GetChild(i).GetComponent<Customizable>().SetToCount(id);
            }
            else
            {
                PlayerContorller.Instance.transform.GetChild(i).GetComponent<Customizable>().InitializedItems(true);
            }
        }
    }

    /// <summary>
    /// Same restoring steps as OnPause, run on exit.
    /// </summary>
    public override void OnExit()
    {
        base.OnExit();
        HideAnimation();
        PlayerContorller.Instance.skinCamera.SetActive(false);
        foreach (int i in GameManager.Instance.skinPropertyList.Keys)
        {
            if (GameManager.Instance.skinPropertyList[i] == "C")
            {
                SkinPropertyData data = null;
                if (!GameManager.Instance.skinPropertyDataList.TryGetValue(i, out data))
                {
                    selectCount = 1;
                    GameManager.Instance.skinPropertyDataList.TryGetValue(selectCount, out data);
                }
                string[] ids = data.skinIDList.Split(',');
                for (int j = 0; j < ids.Length; j++)
                {
                    int id = int.Parse(ids[j]);
                    if (id != 0)
                    {
                        PlayerContorller.Instance.transform.GetChild(j).GetComponent<Customizable>().SetToCount(id);
                    }
                    else
                    {
                        PlayerContorller.Instance.transform.GetChild(j).GetComponent<Customizable>().InitializedItems(true);
                    }
                }
            }
        }

    }

    /// <summary>
    /// Entering and hiding are immediate activation toggles, not tweens.
    /// </summary>
    private void EnterAnimation()
    {
        gameObject.SetActive(true);
    }

    private void HideAnimation()
    {
        gameObject.SetActive(false);
    }
}
