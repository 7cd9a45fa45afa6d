/*
 * On Awake, applies the current font and letter spacing to this object's text and, if _isAdjust is
 * set, shifts it up or down by the font's offset.
 */
using UnityEngine;

public class FontLocalizar : MonoBehaviour
{
    [SerializeField]
    private bool _isAdjust;
    private void Awake()
    {
        GetComponent<UnityEngine.UI.Text>().font = FontUtility.CurrentFont;
        GetComponent<UnityEngine.UI.LetterSpacing>().spacing = FontUtility.CurrentSpacing;
        
        if(_isAdjust)
        {
        transform.AddLoacalPositionY(FontUtility.CurrentDiff);
        }
    }
}
