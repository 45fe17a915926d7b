/*
 * Controls the player's charge-and-kick jump and the item bag. StorageJump starts a charge and
 * marks the first active target. Storageing grows the multiplier upForceMf each frame and moves
 * the mark along the targets as it grows. StartJumping pushes the player toward the marked target
 * with that multiplier, then the Insert coroutine ends the jump and shows the Die panel if Miss is
 * still true. Collected items stack under the Bag child; SellOut turns them into coins and DropOut
 * destroys them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class PlayerContorller : Singleton<PlayerContorller>
{
	//伸腿力度
	public float upForce = 400;
	//计量器
	public float upForceMf = 0.8f;
	[Header("属性")]

	public int power;
	//是否砸到得了东西
	public bool Miss;
	//检测之前的伸腿是否完成
	private bool CanUp = true;
	//是否检测碰撞
	public bool canCol = true;
	//进入蓄力
	public bool sliderActive;
	[Header("Target")]

	public TargetList targetList;

	//演示目标点
	private TargetEntity targetEntity;


	public CharacterStats playerData;
	//刚体
	Rigidbody playerRig;
	//动画器
	Animator playerAni;
	public BoxCollider sc;

	[Header("暂时弃用的")]
	public GameObject rewardEntity;

	//伸腿到碰撞目标物体保持一定的时间
	private float playerEffectTime = 0.2f;

	AnimatorStateInfo animatorInfo;

	List<AudioClip> playerAudio;

	AudioClip xuliAudio;

	Transform bag;
	public GameObject skinCamera;


	AudioSource audioSource;

	protected override void Awake()
    {
        base.Awake();
		playerData = transform.GetComponent<CharacterStats>();
    }
	
	// Start is called before the first frame update
	void Start()
	{
		bag = transform.Find("Bag");
		skinCamera = transform.Find("SkinCamera").gameObject;
		skinCamera.SetActive(false);
		playerRig = transform.GetComponent<Rigidbody>();
		playerRig.useGravity = false;
		playerAni = transform.GetComponent<Animator>();
		audioSource = transform.GetComponent<AudioSource>();
		playerAudio = new List<AudioClip>();


		// Builds the kick sound pool from talk1 to talk4.
		for (int i = 0; i < 4; i++)
		{
			playerAudio.Add(Resources.Load("Audios/talk" + (i + 1)) as AudioClip);
		}

		xuliAudio = Resources.Load("Audios/Storage" + 1) as AudioClip;
	}

	public void Rigister()
    {
		GameManager.Instance.RigisterPlayer(playerData);
		playerRig.useGravity = true;
		GameManager.Instance.DeserializeSkinPropertyList();
		int choseNumber = 1;
		// Assumes skin keys run from 1 to Count. The last key whose value is "C" wins, and 1 is
		// kept if none matches.
		for (int i = 1; i <= GameManager.Instance.skinPropertyList.Count; i++)
		{
			if (GameManager.Instance.skinPropertyList[i] == "C")
			{
				choseNumber = i;
			}
		}

		SkinPropertyData data = null;
		// Falls back to skin set 1 when the chosen id has no entry.
		if (!GameManager.Instance.skinPropertyDataList.TryGetValue(choseNumber, out data))
		{
			choseNumber = 1;
			GameManager.Instance.skinPropertyDataList.TryGetValue(choseNumber, out data);
		}

		// Entry i of the comma-separated list goes to child i: a nonzero id goes to SetToCount,
		// and 0 calls InitializedItems(true). Example: "3,0" sets child 0 to 3 and initialises
		// child 1.
		string[] ids = data.skinIDList.Split(',');

		for (int i = 0; i < ids.Length; i++)
		{
			int id = int.Parse(ids[i]);
			if (id != 0)
			{
				transform.GetChild(i).GetComponent<Customizable>().SetToCount(id);
			}
			else
			{
				transform.GetChild(i).GetComponent<Customizable>().InitializedItems(true);
			}

		}
	}

public void StartGame()
	{
		power = playerData.characterData.baseHappiness;
		playerAni.SetBool("isJumping", false);
		SaveManager.Instance.LoadPlayerData();
		// Places the player at the StartPoint object; PlayAgainGame skips this move and sets
		// isJumping to true instead of false.
		this.transform.position = GameObject.Find("StartPoint").transform.position;
	}

	public void PlayAgainGame()
	{
		power = playerData.characterData.baseHappiness;
		playerAni.SetBool("isJumping",true );
		SaveManager.Instance.LoadPlayerData();
	}

	/// <summary>
	/// 进入下一层
	/// </summary>
	public void PushNextLevel(Vector3 v)
	{
		// Advances the counter first, since LoadNextLevel builds the stage after this number;
		// stage 2 becomes 3 and GameScene4 is loaded as next.
		SceneController.Instance.temporaryStage +=1;
		SceneController.Instance.LoadNextLevel(SceneController.Instance.temporaryStage);
	}

	/// <summary>
	/// 蓄力开始
	/// </summary>
	public void StorageJump()
	{
		if (!canCol)
		{
			return;
		}
        sliderActive = true;
		audioSource.clip = xuliAudio;
		audioSource.Play();
		audioSource.volume = AudioManager.Instance.musicEffValue;
		// The mark starts on the first active target; Storageing moves it as the charge grows.
		targetEntity = targetList.targetsActivation[0];
		targetEntity.KeyMark();
	}

	/// <summary>
	/// 蓄力中
	/// </summary>
	public void Storageing()
	{
        // Growth stops once upForceMf passes 3, so the charge tops out near 3 plus one frame's
        // deltaTime.
        if (canCol && upForceMf <= 3)
        {
            upForceMf += Time.deltaTime;
            // With 2 targets the switch point is 1.5; with 3 the bands are up to 1, above 1 to 2,
            // and above 2. Example: a 1.2 charge marks target 0 of two but target 1 of three. Any
            // other count leaves the mark unchanged.
            if (targetList.targetsActivation.Count == 2)
            {
                
                if (upForceMf > 1.5 && upForceMf != 0)
                {
                    targetEntity = targetList.targetsActivation[1];
                    targetEntity.KeyMark();
                }
                else if (upForceMf != 0)
                {
                    targetEntity = targetList.targetsActivation[0];
                    targetEntity.KeyMark();
                }
            }
            else if (targetList.targetsActivation.Count == 3)
            {                
                if (upForceMf <= 1f && upForceMf != 0)
                {
                    targetEntity = targetList.targetsActivation[0];
                    targetEntity.KeyMark();
                }
                if (upForceMf > 1 && upForceMf <= 2f && upForceMf != 0)
                {
                    targetEntity = targetList.targetsActivation[1];
                    targetEntity.KeyMark();
                }
                if (upForceMf > 2 && upForceMf != 0)
                {
                    targetEntity = targetList.targetsActivation[2];
                    targetEntity.KeyMark();
                }
            }
        }
    }

	/// <summary>
	/// 伸腿
	/// </summary>
	public void StartJumping()
	{
		if (!canCol)
		{ 
			return; 
		}
		sliderActive = false;
		

		playerAni.SetBool("isJumping", true);

		if (CanUp)//满足CanUp可以伸腿
		{
			CanUp = false;
			Miss = true;
			// A higher charge plays JumpStart slower: at upForceMf 2 the speed is 0.5. The speed
			// is applied only if the animator is already in JumpStart at this moment.
			float animationSpeed = 1 / upForceMf;
			playerAni.SetTrigger("Jump");

			animatorInfo = playerAni.GetCurrentAnimatorStateInfo(0);//state info from animator
			if (animatorInfo.IsName("JumpStart"))
			{
				playerAni.speed = animationSpeed;
			}
			if (targetEntity == null)
			{
				Debug.LogError("targetEntity=null");
				return;
			}
			// Vertical force is upForce*upForceMf, and the forward force scales it by the target's
			// z/y offset. Example: upForce 400, upForceMf 1, target 2 up and 3 ahead gives (0,
			// 400, 600).
			float playerDirZ = targetEntity.transform.position.z - transform.position.z;
			float playerDirY = targetEntity.transform.position.y - transform.position.y;
			//计算分量
			float playerDirZF = playerDirZ / playerDirY * (upForce * upForceMf);
			playerRig.AddForce(new Vector3(0, upForce * upForceMf, playerDirZF));


			//播放伸腿点击音效
			if (playerAudio.Count!=0)
			{
				audioSource.clip = playerAudio[Random.Range(0, playerAudio.Count)];
				audioSource.Play();
				audioSource.volume = AudioManager.Instance.musicEffValue;
			}
			

			// Insert waits 0.5 s, triggers EndJump, waits another 0.4 s, then lets the player kick
			// again and checks for a miss.
			StartCoroutine(Insert());
			Invoke("Insert", 0.5f);
		}
		upForceMf = 0f;

		
	}

	private IEnumerator Insert()
	{
		yield return new WaitForSeconds(0.5f);
		playerAni.SetTrigger("EndJump");
		yield return new WaitForSeconds(playerEffectTime);
		yield return new WaitForSeconds(0.2f);
		CanUp = true;
		DiePD();
	}

	public void P_Rig()
	{
		// Freezes physics for 0.1 s by making the body kinematic, then S_Rig turns it back.
		playerRig.isKinematic = true;
		Invoke("S_Rig",0.1f);
	}
	public void S_Rig()
	{
		playerRig.isKinematic = false;
	}
	/// <summary>
	/// 判断失败
	/// </summary>
	private void DiePD()
	{
		if (Miss)
		{
			// On a miss the player stops and hangs without gravity until a revive turns gravity
			// back on.
			playerRig.velocity = Vector3.zero;
			playerRig.useGravity = false;
			UIManager.Instance.PushPanel(UIPanelType.Die);
		}
	}

	public void Beborn()
	{
		// Both revives restart from stage 1. Beborn destroys the bag items and sets canCol back
		// on. SellOutBeborn sells the items instead, and its Sell coroutine keeps canCol off for
		// the selling time.
		SceneController.Instance.temporaryStage = 1;
		DropOut();
		SceneController.Instance.StartGameLoadLevel(GameManager.Instance.playerStats);
		playerRig.useGravity = true;
		canCol = true;
	}
	public void SellOutBeborn()
	{
		SceneController.Instance.temporaryStage = 1;
		SceneController.Instance.StartGameLoadLevel(GameManager.Instance.playerStats);
		playerRig.useGravity = true;
		Debug.Log("SellOutBeborn");
		SellOut();
	}

	public void AddPropertyToPlayer(GameObject property,float rewardscale)
	{
		GameObject temporaryProperty;
		// The first item sits at the bag origin. Each later item spawns at child 0 of the last
		// item, so every item prefab needs a child 0 to serve as the next stacking point.
		if (bag.childCount == 0)
		{
			temporaryProperty = Instantiate(property, bag.position, Quaternion.identity);
			temporaryProperty.transform.eulerAngles = new Vector3(-90,0, 0);
			temporaryProperty.transform.SetParent(bag);
		}
		else
		{
			temporaryProperty = Instantiate(property, bag.GetChild(bag.childCount-1).GetChild(0).position, Quaternion.identity);
			temporaryProperty.transform.eulerAngles = new Vector3(-90, 0, 0);
			temporaryProperty.transform.SetParent(bag);
		}

		temporaryProperty.transform.localScale = new Vector3(rewardscale, rewardscale, rewardscale);
		// Removes the prefab's Rigidbody so the item follows the bag instead of being simulated.
		Destroy(temporaryProperty.GetComponent<Rigidbody>());
	}

	public void SellOut()
	{
		// Each item sells 0.2 s after the one before, starting at 0.7 s. Example: 3 items sell at
		// 0.7, 0.9 and 1.1 s, and Sell keeps canCol off for 1.1 s.
		float allTime = 0.5f;//等待金币全部飞出的时间
		for (int i = 0; i < bag.childCount; i++)
		{
			Debug.Log("SellOut");
			allTime += 0.2f;
			bag.GetChild(i).GetComponent<HighlandEntity>().SellOutSelf(allTime);
		}

		StartCoroutine(Sell(allTime));
	}

	public void DropOut()
	{
		// Each item destroys itself 0.1 s later, so the bag still has its children when this loop
		// ends.
		for (int i = 0; i < bag.childCount; i++)
		{
			bag.GetChild(i).GetComponent<HighlandEntity>().DestryMe();
		}
	}
	private IEnumerator Sell(float time)
	{
		canCol = false;
		yield return new WaitForSeconds(time);
		canCol = true;
	}
}
