/*
 * A target in a TargetList that the player scores on when a "topPoint" collider enters it. It
 * starts hidden and grows in from zero scale; the Start-type target activates itself, while the
 * others wait for TargetList.PushNewTarget. On a hit it grades the squared distance into three
 * tiers and pays coins and happiness from the HighlandEntity recorded by an earlier "Highland"
 * trigger. It then adds a property to the player, spawns a bracket, plays a sound, saves and
 * exits. Finally it asks the list for the next target, or the player for the next level.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class TargetEntity : MonoBehaviour
{
    public TargetEntityEnum targetEntityEnum;
    public GameObject rewardText; //获取Hit文本
    /// <summary>
    /// Set in Next so that a second topPoint contact on this target is ignored.
    /// </summary>
    private bool isDie = false;
    public MeshRenderer mainMark;
    public bool isNextLevelPoint = false;
    public HighlandEntity highlandEntity;
    public TargetList targetList;
    void Awake()
    {
        // Hidden until ActivationThis; the parent must carry a TargetList.
        GetComponent<MeshRenderer>().enabled = false;
        targetList = transform.parent.GetComponent<TargetList>();
    }

    void Start()
    {
        // The inspector scale is saved before zeroing so that the 0.5-second tween grows back to
        // it.
        Vector3 scale = this.transform.localScale;
        transform.localScale = Vector3.zero;
        transform.DOScale(scale, 0.5f);
        if (targetEntityEnum == TargetEntityEnum.Start)
        {
            // Drops the first entry of targetsAll, which TargetList filled from its children in
            // Awake, so the list's indexes start after this target.
            transform.parent.GetComponent<TargetList>().targetsAll.RemoveAt(0);
            ActivationThis();
        }
    }

    public void ActivationThis()
    {
        RegisterTargetEntity();
        GetComponent<MeshRenderer>().enabled = true;
        GetComponent<BoxCollider>().enabled = true;
    }

    public void ExitThis()
    {
        RemoveTargetEntity();
        GetComponent<MeshRenderer>().enabled = false;
        GetComponent<BoxCollider>().enabled = false;
        mainMark.enabled = false;
        transform.GetComponent<Renderer>().material.DOFade(0, 1.5f);
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "topPoint" && !isDie)
        {
            // The squared distance to the contact is compared directly with localScale.x in Next,
            // so a scale x of 2 gives a bullseye at up to 0.7 and a hit at up to 2.
            float dis = (transform.position - other.transform.position).sqrMagnitude;
            // x is fixed at -7.4 and y sits 0.3 below the contact; the bracket and the next level
            // both use this point.
            Vector3 pos = new Vector3(-7.4f, other.transform.position.y - 0.3f, other.transform.position.z);
            // Next runs first and calls ExitThis, which removes this target from targetsActivation
            // before PushNewTarget walks that list.
            Next(pos, dis);
            if (!isNextLevelPoint)
            {
                if (targetEntityEnum == TargetEntityEnum.End || targetEntityEnum == TargetEntityEnum.Start)
                {
                    // listCount + 1 makes PushNewTarget activate exactly one more target and mark
                    // it End.
                    targetList.PushNewTarget(targetList.listCount + 1);
                }
            }
            else
            {
                // A next-level point hands the position to the player instead of pushing another
                // target.
                PlayerContorller.Instance.PushNextLevel(pos);
            }
        }
        //如果检测到是高点，则获取该Entity
        if (other.tag == "Highland")
        {
            // Stored for the reward in Next; if no Highland trigger was seen first, Next logs a
            // message and pays zero coins.
            highlandEntity = other.GetComponent<HighlandEntity>();
            Debug.Log("Highland");
        }
    }

    private void Next(Vector3 pos, float dis)
    {
        isDie = true;
        CameraFollow.Instance.shake = 0.2f;
        PlayerContorller.Instance.Miss = false;
        rewardText.SetActive(true);
        Debug.Log("TargetEntityDIS:" + dis);
        // rate scales coins and happiness, and rewardScale sizes the item put in the bag. The three
        // tiers are bullseye 2/10, hit 1/8 and edge 0.5/5.
        float rate = 1;
        float rewardScale = 1;
        if (dis <= transform.localScale.x * 0.35f)
        {
            rate = 2;//得到金币的倍率
            rewardScale = 10;
            PlayerContorller.Instance.Miss = false;
            Debug.LogError("命中靶心");
            rewardText.transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 0.2f).OnComplete(() =>
            {
                rewardText.transform.DOScale(Vector3.zero, 0.8f);
            });
            rewardText.transform.GetComponent<Renderer>().material.DOFade(1, 0.4f).OnComplete(() =>
            {
                rewardText.transform.GetComponent<Renderer>().material.DOFade(0, 0.5f);
            });
            int coins = 0;
            if (highlandEntity != null)
            {
                coins = (int)((highlandEntity.coinReword + PlayerContorller.Instance.playerData.characterData.coinAdd) * rate);
                PlayerContorller.Instance.playerData.characterData.coin += coins;
                PlayerContorller.Instance.playerData.characterData.UpdateHappiness((int)(highlandEntity.happinessReword * rate));
                PlayerContorller.Instance.AddPropertyToPlayer(highlandEntity.gameObject, rewardScale);
            }
            else
            {
                Debug.Log("错误：highlandEntity不存在");
            }
            rewardText.GetComponent<TextMesh>().text = "完美！+" + coins;
        }
        else if (dis <= transform.localScale.x)
        {
            rate = 1;
            rewardScale = 8;
            PlayerContorller.Instance.Miss = false;
            Debug.LogError("成功命中");
            rewardText.GetComponent<TextMesh>().color = new Color(132.0f / 255.0f, 229.0f / 255.0f, 156.0f / 255.0f);
            rewardText.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0.2f).OnComplete(() =>
            {
                rewardText.transform.DOScale(Vector3.zero, 0.8f);
            });
            rewardText.transform.GetComponent<Renderer>().material.DOFade(1, 0.4f).OnComplete(() =>
            {
                rewardText.transform.GetComponent<Renderer>().material.DOFade(0, 0.3f);
            });
            int coins = 0;
            if (highlandEntity != null)
            {
                coins = (int)((highlandEntity.coinReword + PlayerContorller.Instance.playerData.characterData.coinAdd) * rate);
                PlayerContorller.Instance.playerData.characterData.coin += coins;
                PlayerContorller.Instance.playerData.characterData.UpdateHappiness((int)(highlandEntity.happinessReword * rate));
                PlayerContorller.Instance.AddPropertyToPlayer(highlandEntity.gameObject, rewardScale);
            }
            else
            {
                Debug.Log("错误：highlandEntity不存在");
            }
            rewardText.GetComponent<TextMesh>().text = "精准！+" + coins;
        }
        else
        {
            rate = 0.5f;
            rewardScale = 5;
            PlayerContorller.Instance.Miss = false;
            Debug.LogError("危险命中");
            rewardText.GetComponent<TextMesh>().color = new Color(0, 229.0f / 255.0f, 156.0f / 255.0f);
            rewardText.transform.DOScale(new Vector3(0.05f, 0.05f, 0.05f), 0.2f).OnComplete(() =>
            {
                rewardText.transform.DOScale(Vector3.zero, 0.8f);
            });
            rewardText.transform.GetComponent<Renderer>().material.DOFade(1, 0.4f).OnComplete(() =>
            {
                rewardText.transform.GetComponent<Renderer>().material.DOFade(0, 0.3f);
            });
            int coins = 0;
            if (highlandEntity != null)
            {
                // Coins are truncated after scaling, so (10 coinReword + 3 coinAdd) × 0.5 = 6.5
                // gives 6; happiness is truncated the same way.
                coins = (int)((highlandEntity.coinReword + PlayerContorller.Instance.playerData.characterData.coinAdd) * rate);
                PlayerContorller.Instance.playerData.characterData.coin += coins;
                PlayerContorller.Instance.playerData.characterData.UpdateHappiness((int)(highlandEntity.happinessReword * rate));
                PlayerContorller.Instance.AddPropertyToPlayer(highlandEntity.gameObject, rewardScale);
            }
            else
            {
                Debug.Log("错误：highlandEntity不存在");
            }
            rewardText.GetComponent<TextMesh>().text = "危险！+" + coins;
        }
        PlayerContorller.Instance.P_Rig();
        GameObject bracket = Instantiate(Resources.Load("Prefabs/Bracket")as GameObject, pos, Quaternion.identity);
        bracket.transform.SetParent(SceneController.Instance.gameRefList);
        // The integer Random.Range picks "Fracture1" or "Fracture2".
        AudioManager.Instance.PlayProSound(mAudioType.Pro, "Fracture"+Random.Range(1,3));
        // Saving comes after the coins, happiness and property are applied in the tier branches.
        SaveManager.Instance.SavePlayerData();
        // ExitThis comes last, so the target is still registered while the rewards are handled.
        ExitThis();
    }

    public void KeyMark()
    {
        // Turns off the mark on every registered target, then shows this one's, so only it stays
        // marked.
        for (int i = 0; i < targetList.targetsActivation.Count; i++)
        {
            targetList.targetsActivation[i].mainMark.enabled = false;
        }
        mainMark.enabled = true;
    }

    public void RegisterTargetEntity()
    {
        // Registered targets are the ones PushNewTarget exits and KeyMark unmarks.
        targetList.targetsActivation.Add(this);
    }
    public void RemoveTargetEntity()
    {
        targetList.targetsActivation.Remove(this);
    }
}
