/*
 * Shows a damage number as text, plays its TypefaceAnimator, and destroys the object 0.3 seconds
 * after the animation reports completion.
 */
using UnityEngine;
using UnityEngine.UI;

public class DamageText : MonoBehaviour
{
    /// <summary>
    /// 再生する
    /// </summary>
    public void Play(int damage)
    {
        GetComponent<Text>().text = damage.ToString();
        GetComponent<TypefaceAnimator>().onComplete.AddListener(delegate
        {
            // Add関数だと位置がずれる
            StartCoroutine(this.DelayMethod(0.3f, Destroy, gameObject));
        });
        GetComponent<TypefaceAnimator>().Play();
    }
}
