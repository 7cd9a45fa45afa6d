using UnityEngine;

/// <summary>
/// ダンジョンシーン内で使うウィンドウ
/// </summary>
public class DungeonWindow<T> : SingletonWindow<T> where T : MonoBehaviourWithInit
{
    // 左ボタン
    [SerializeField]
    protected DungeonWindowButtonAssistant _leftButton;
    // 右ボタン
    [SerializeField]
    protected DungeonWindowButtonAssistant _rightButton;
}
