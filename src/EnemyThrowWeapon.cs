/*
 * Animates a thrown enemy weapon along a straight line from this object's position to a target,
 * then runs a callback and destroys itself. Play sets the endpoints and timing, picks a sprite
 * from the enemy key and orients it by direction, then raises the playing flag. Update does
 * nothing until that flag is set, and then interpolates each frame until no time remains.
 */
using UnityEngine;

public class EnemyThrowWeapon : MonoBehaviour
{
    private System.Action _callBack;

    private Vector3 _startPosition;

    private Vector3 _targetPostion;

    private float _moveTime;

    private float _moveLimit;

    private bool _isPlaying;

    /// <summary>
    /// 武器を投げるアニメーション
    /// </summary>
    public void Play(string enemyKey, Vector3 targetPosition, DirectionType targetDirection, System.Action callBack)
    {
        _isPlaying = true;
        _callBack = callBack;

        _startPosition = transform.position;
        _targetPostion = targetPosition;
        // Duration scales with distance at half a second per world unit, so a target 4 units away
        // takes 2 seconds.
        _moveTime = Vector3.Distance(_startPosition, _targetPostion) * 0.5f;
        _moveLimit = _moveTime;

        //自分の見た目に合わせて
        if (enemyKey == "Kobold" || enemyKey == "Skeleton")
        {
            GetComponent<SpriteRenderer>().sprite = SingletonMonoBehaviour<SpriteManager>.Instance.GetSprite("KoboldDagger");
        }
        else if (enemyKey == "Wizard")
        {
            GetComponent<SpriteRenderer>().sprite = SingletonMonoBehaviour<SpriteManager>.Instance.GetSprite("WizardMagic");
        }
        else if (enemyKey == "Minotaur")
        {
            GetComponent<SpriteRenderer>().sprite = SingletonMonoBehaviour<SpriteManager>.Instance.GetSprite("MinotaurAx");
        }
        else if (enemyKey.Contains("Dragon"))
        {
            GetComponent<SpriteRenderer>().sprite = SingletonMonoBehaviour<SpriteManager>.Instance.GetSprite("DragonFire");
        }
        else if (enemyKey == "Borudofu")
        {
            GetComponent<SpriteRenderer>().sprite = SingletonMonoBehaviour<SpriteManager>.Instance.GetSprite("BorudofuWeapon");
        }
        else
        {
            Debug.LogWarning(enemyKey + " : の武器の画像がありません！");
        }

        //オブジェクトに合わせて
        if (targetDirection == DirectionType.Left || targetDirection == DirectionType.Bottom)
        {
            GetComponent<SpriteRenderer>().flipX = true;
        }
        if (targetDirection == DirectionType.Top || targetDirection == DirectionType.Bottom)
        {
            transform.SetLocalEulerAngleZ(90);
        }
    }

    private void Update()
    {
        if (!_isPlaying)
        {
            return;
        }

        // Clamped at zero, so the last frame uses rate 1 and lands exactly on the target even if
        // deltaTime overshoots.
        _moveLimit = Mathf.Max(0, _moveLimit - Time.deltaTime);
        // With a 2 second move and 0.5 seconds left, rate is 0.75, placing the weapon three
        // quarters of the way along.
        float rate = (_moveTime - _moveLimit) / _moveTime;
        transform.position = _startPosition * (1f - rate) + _targetPostion * rate;

        if (_moveLimit > 0f)
        {
            return;
        }

        // The flag is cleared before the callback so that no later frame moves the object or calls
        // back again.
        _isPlaying = false;
        _callBack.Invoke();
        Destroy(this.gameObject);
    }
}
