/*
 * Keeps the dungeon camera on the player each frame in LateUpdate, copying only x and y so the
 * camera keeps its own depth. Shake pauses the follow: it stops any running tween, snaps to the
 * player, sets the flag and starts an iTween shake, whose completion callback clears the flag and
 * snaps back.
 */
using UnityEngine;

/// <summary>
/// ダンジョンのカメラ。プレイヤーを追いかける
/// </summary>
public class CameraController : SingletonMonoBehaviour<CameraController>
{
    // 揺れているか（揺れている間は追いかけない）
    private bool _isShaking;

    private void LateUpdate()
    {
        // While iTween moves the camera, following would overwrite the shake offset every frame.
        if (_isShaking)
        {
            return;
        }

        UpdatePostion();
    }

    /// <summary>
    /// プレイヤーの位置に合わせる（奥行きはそのまま）
    /// </summary>
    public void UpdatePostion()
    {
        Player player = SingletonMonoBehaviour<MapManager>.Instance.CharacterChunk.Player;
        // No player on the floor leaves the camera where it is.
        if (player == null)
        {
            return;
        }

        Vector3 position = player.transform.position;
        transform.position = new Vector3(position.x, position.y, transform.position.z);
    }

    /// <summary>
    /// 画面を揺らす
    /// </summary>
    public void Shake(Vector2 amount, float time)
    {
        // Stops a shake already running so two tweens do not fight; the snap that follows gives
        // the new shake a centred start.
        iTween.Stop(gameObject);
        UpdatePostion();
        _isShaking = true;
        iTween.ShakePosition(gameObject, iTween.Hash("x", amount.x,
                                                     "y", amount.y,
                                                     "time", time,
                                                     "oncomplete", "OnCompleteShake"));
    }

    /// <summary>
    /// Named in the oncomplete entry, so iTween calls it by name when the shake ends; renaming it
    /// leaves the follow switched off.
    /// </summary>
    private void OnCompleteShake()
    {
        _isShaking = false;
        iTween.Stop(gameObject);
        UpdatePostion();
    }
}
