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

}
