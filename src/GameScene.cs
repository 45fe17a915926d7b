/*
 * Holds a single public new-game flag and has no behaviour.
 */
using UnityEngine;

public class GameScene : MonoBehaviour
{

    //是否新游戏
    public bool isNewGame;
    
}
