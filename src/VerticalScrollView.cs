/*
 * Adjusts a vertical scroll frame and its content RectTransform: SetContentSize changes the
 * content height, and ResetPosition offsets the frame from a base height, and the content inside
 * it, by half the size difference.
 */
using UnityEngine;

public class VerticalScrollView : MonoBehaviour
{

    [SerializeField]
    protected RectTransform _content;

    protected virtual void ResetPosition(float basePosY)
    {
        var baseTransform = GetComponent<RectTransform>();

        float frameSize = baseTransform.sizeDelta.y;
        float contentSize = _content.sizeDelta.y;

        // Example: a 300-high frame with 500-high content gives 100, so the frame sits at
        // basePosY+100 and the content at -100 inside it.
        var moveRange = (contentSize-frameSize)*0.5f;

        Vector2 pos = baseTransform.anchoredPosition;
        pos.y = basePosY + moveRange;
        baseTransform.anchoredPosition = pos;

        _content.anchoredPosition = new Vector2(0f,-moveRange);
    }

    protected virtual void SetContentSize(float size)
    {
        var sizeDeltaValue = _content.sizeDelta;
        sizeDeltaValue.y = size;

        _content.sizeDelta = sizeDeltaValue;
    }
}
