/*
 * Sets the attached camera's orthographic size on Awake, also in edit mode, from a fixed width of
 * 640 and the screen's aspect ratio.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CameraAdjustInPixel : MonoBehaviour
{
    [SerializeField]
    private float _displayArea = 512f;
    [SerializeField]
    private float _referencePixelsPerUnit = 100f;
    void Awake()
    {
        UpdateSize();
    }
    
    private void UpdateSize()
    {
        Vector2 size = new Vector2(Screen.width, Screen.height);

        size.x = 640;
        size.y = size.x * Screen.height / Screen.width;

        var scale = (int)(size.x / _displayArea);

        // Example: a 1280x720 screen gives size.y 360 and scale 1 (640/512 truncated), so the size
        // is 360/100/2*0.25 = 0.45.
        GetComponent<Camera>().orthographicSize = (size.y /_referencePixelsPerUnit) / (scale * 2f)*0.25f;
        
    }
}
