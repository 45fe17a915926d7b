/*
 * Keeps a three-slot window of stage prefabs (last, current and next) under gameRefList. Each
 * prefab is loaded from Resources as GameScene plus a stage number. StartGameLoadLevel rebuilds
 * the window for temporaryStage and hands the current stage's TargetList to the player.
 * LoadNextLevel shifts the window up by one stage. Each next stage is placed at child 0 of the
 * current stage's last child, so the stages stack end to end.
 */
using UnityEngine;

public class SceneController : Singleton<SceneController>
{
    //过场
    public SceneFader sceneFaderPrefabs;

    public Transform lastScene;
    public Transform currentScene;
    public Transform nextScene;

    public Transform gameRefList;

    public int temporaryStage = 1;


    SceneFader fade;
    protected override void Awake()
    {
        base.Awake();
		fade = Instantiate(sceneFaderPrefabs);
		DontDestroyOnLoad(this);

    }

    /// <summary>
    /// 开始游戏关卡
    /// </summary>
    public void StartGameLoadLevel(CharacterStats playerdata)
    {
        // Saves before tearing down; the StartGame call at the end then reloads the data through
        // SaveManager.
        SaveManager.Instance.SavePlayerData();

        if (currentScene!=null)
        {
			Debug.Log("执行了删除currentScene");
			Destroy(currentScene.gameObject);
			Destroy(nextScene.gameObject);
			if (gameRefList.childCount>0)
            {
                for (int i = 0; i < gameRefList.childCount; i++)
                {
					Destroy(gameRefList.GetChild(i).gameObject);
				}
            }
			lastScene = null;
		}

		

		// The current stage sits at the character's Hight on the y axis. Example: temporaryStage 1
		// loads GameScene1 as current and GameScene2 as next.
		currentScene = Instantiate(Resources.Load("GameScene/GameScene" + temporaryStage) as GameObject,
				new Vector3(0, playerdata.characterData.Hight, 0), Quaternion.identity, gameRefList).transform;
		PlayerContorller.Instance.targetList = currentScene.Find("TargetList").GetComponent<TargetList>();

		nextScene = Instantiate(Resources.Load("GameScene/GameScene" + (temporaryStage + 1)) as GameObject,
		currentScene.GetChild(currentScene.childCount-1).GetChild(0).position, Quaternion.identity, gameRefList).transform;

		if (playerdata.characterData.stage>1&&lastScene==null)
        {
			// For a character stage above 1, the previous stage is placed so that its end point
			// meets the current stage's origin. If its end lies 10 above its own origin and the
			// current stage is at y 50, it goes at y 40.
			lastScene = Instantiate(Resources.Load("GameScene/GameScene" + (temporaryStage - 1)) as GameObject,
			Vector3.zero, Quaternion.identity, gameRefList).transform;
			Vector3 endOffset= lastScene.GetChild(lastScene.childCount - 1).GetChild(0).position - lastScene.position;
			lastScene.position=new Vector3(0, currentScene.position.y - endOffset.y, 0);
		}
		
		PlayerContorller.Instance.StartGame();
	}

	/// <summary>
	/// 加载下一层
	/// </summary>
	public void LoadNextLevel(int stage)
    {
		// Example: moving to stage 3 destroys the old last stage, shifts stage 2 to last and stage
		// 3 to current, and loads GameScene4 as next.
		if (lastScene!=null) Destroy(lastScene.gameObject);
		lastScene = currentScene;
		currentScene = nextScene;
		nextScene = Instantiate(Resources.Load("GameScene/GameScene" + (stage + 1)) as GameObject,
			currentScene.GetChild(currentScene.childCount - 1).GetChild(0).position, Quaternion.identity, gameRefList).transform;

		PlayerContorller.Instance.targetList = currentScene.Find("TargetList").GetComponent<TargetList>();


	}

}
