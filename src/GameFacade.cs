using UnityEngine;

public class GameFacade : MonoBehaviour
{
    public static GameFacade _instance;
    public static GameFacade Instance
    {
        get { return _instance; }
    }
    // Use this for initialization
    void Awake()
    {
        _instance = this;
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// Builds what the scene holds, then opens the message panel and the title screen.
    /// </summary>
    void Start()
    {
        new GameObject("Canvas");
        new GameObject("UIManager").AddComponent<UIManager>();
        new GameObject("GameManager").AddComponent<GameManager>();
        new GameObject("SaveManager").AddComponent<SaveManager>();
        new GameObject("AndroidADTest").AddComponent<AndroidADTest>();

        // SceneController's Awake needs its fader prefab and chunk parent, so they are set first.
        GameObject sceneController = new GameObject("SceneController");
        sceneController.SetActive(false);
        SceneController controller = sceneController.AddComponent<SceneController>();
        controller.sceneFaderPrefabs = Resources.Load<SceneFader>("Prefabs/SceneFader");
        controller.gameRefList = new GameObject("GameRefList").transform;
        sceneController.SetActive(true);

        GameObject player = Instantiate(Resources.Load<GameObject>("Prefabs/Player"));
        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.transform.position = new Vector3(0, 1, -10);
        mainCamera.AddComponent<CameraFollow>().target = player.transform;
        new GameObject("AudioManager").AddComponent<AudioManager>();

        UIManager.Instance.PushPanel(UIPanelType.Message);
        UIManager.Instance.PushPanel(UIPanelType.Start);
    }

}
