/*
 * Saves the user result on start unless TmpData's game-over flag is set, then always clears that
 * flag.
 */
using UnityEngine;

/// <summary>
/// リザルトを保存するだけ
/// </summary>
public class ResultSaver : MonoBehaviour
{
    void Start()
    {
        if (TmpData.Entity.IsStartingGameOver == false)
        {
            SingletonJsonData<UserData>.Entity.SaveResult();
        }
        TmpData.Entity.IsStartingGameOver = false;
    }
}
