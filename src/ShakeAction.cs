/*
 * Jolts an object briefly along the line toward its attacker with an iTween shake, then snaps it
 * back to its recorded start. Begin reuses or adds the component, and Play starts the tween. The
 * tween's completion message, or an early StopIfneeded, restores the position and disables the
 * component.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShakeAction : MonoBehaviour
{
    private Vector3 _shakeStartPostion;
    private bool _isShaking;

    private void OnCompleteShake()
    {
        _isShaking = false;
        // Stops every tween on the object before the position is reset.
        iTween.Stop(gameObject);
        transform.position = _shakeStartPostion;
        enabled = false;

        // For a player, the camera is refreshed so it follows the restored position.
        if (GetComponent<Player>() != null)
        {
            CameraController.Instance.UpdatePostion();
        }
    }

    public void Play(Vector3 attackerPostion)
    {
        enabled = true;

        // The direction points from this object to the attacker. An attacker straight to the left
        // gives x -0.04 and y 0 after the 0.04 scale.
        var shakeDir = (attackerPostion - transform.position).normalized;
        float amount = 0.16f;

        // This evaluates to 0.0375 seconds.
        float time = 3f / 4f * 1f / 20f;

        // A shake begun during another keeps the first start, not the displaced position.
        if (!_isShaking) { _shakeStartPostion = transform.position; }
        #pragma warning disable 0618     
        float moveAmount = amount * 0.25f;
        iTween.ShakePosition(gameObject, iTween.Hash("x", shakeDir.x * moveAmount,
                                                     "y", shakeDir.y * moveAmount,
                                                     "time", time,                                                   
                                                     "oncomplete", "OnCompleteShake"));
        #pragma warning restore 0618
        _isShaking = true;
    }

    public void StopIfneeded()
    {
        if (_isShaking)
        {
            OnCompleteShake();
        }
    }

    public static void Begin(GameObject target, Vector3 attackerPostion)
    {
        var action = target.GetComponent<ShakeAction>();
        if (action == null)
        {
            action = target.AddComponent<ShakeAction>();
        }
        action.Play(attackerPostion);
    }

    public static void StopIfneeded(GameObject target)
    {
        if(target.GetComponent<ShakeAction>() == null)
        {
            return;
        }
        target.GetComponent<ShakeAction>().StopIfneeded();
    }
}
