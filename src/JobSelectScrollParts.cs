/*
 * One page of the job scroll: it plays the job's walking animation, scales the image by its
 * distance from the scroll center, and turns a tap on the image into opening the artifact window
 * for that job. Update tracks touch or a held left mouse button as a press, ignoring input while a
 * fade, the artifact or message window, or the reset collider is active. A tap counts only if it
 * starts and ends over the image and moves no more than 10 pixels.
 */
using UnityEngine;
using UnityEngine.UI;

public class JobSelectScrollParts : MonoBehaviour
{
	private int _no;
	public int No {
		get {
			return _no;
		}
	}

	private string _key;
	public string Key {
		get {
			return _key;
		}
	}

	#region Serialize variable

	[SerializeField]
	private GameObject _jobImage;

	#endregion

	public GameObject JobImage {
		get {
			return _jobImage;
		}
	}

	private bool _isPressing;
	private bool _isPressingJobImage;
	private Vector2 _tapStartPosition = Vector2.zero;

	public void Init(int no, string key, Transform parent)
	{
		_no = no;
		_key = key;
		name = _key;
		gameObject.SetActive(true);
		transform.SetParent(parent, false);

		var flipAnimation = _jobImage.GetComponent<FlipAnimation>();
		flipAnimation.Init("Walk", key + "_Bottom_NoWeapon_{0}", 1, 2);
		flipAnimation.Play();
	}

	private void PressDown()
	{
		_tapStartPosition = Input.mousePosition;
		_isPressing = true;
		_isPressingJobImage = IsPressingJobImage();
	}
	
	private void PressUp()
	{
		// The release point must be over the image as well as the starting point.
		_isPressingJobImage = _isPressingJobImage && IsPressingJobImage();
		
		if (_isPressingJobImage) {
			SingletonMonoBehaviour<SEManager>.Instance.PlaySE("SE_Button");
			SingletonMonoBehaviour<ArtifactWindow>.Instance.Show(Key);
		}

		_isPressing = false;
		_isPressingJobImage = false;
	}

	private bool IsPressingJobImage()
	{
		var rectTransform = JobImage.GetComponent<RectTransform>();
		// Size is sizeDelta times local scale, so the hit box follows the shrinking applied in
		// Update.
		var size = new Vector2 (rectTransform.sizeDelta.x * rectTransform.localScale.x, rectTransform.sizeDelta.y * rectTransform.localScale.y);
		var position = (Vector2)JobImage.transform.position;
		var inputPosition = (Vector2)Input.mousePosition;

		// Bounds reach a full scaled width and height on each side of the image position, so
		// padding 1 gives a box twice the size on each axis.
		const float padding = 1f;
		if (inputPosition.x > position.x + size.x * padding || inputPosition.x < position.x - size.x * padding) return false;
		if (inputPosition.y > position.y + size.y * padding || inputPosition.y < position.y - size.y * padding) return false;
		return true;
	}

	private void Update()
	{
		var posX = transform.localPosition.x + transform.parent.localPosition.x;
		// Scale falls linearly from 1 at the center to 0.5 at 200 units away, so 100 units gives
		// 0.75; anything farther stays at 0.5.
		var scale = 1 - 0.5f * Mathf.Min(1, (Mathf.Abs(posX) / 200));
		_jobImage.transform.SetLocalScale (scale, scale, scale);

		// Shrunken images move down by up to 40 units, so scale 0.75 gives -20.
		var posY = -80f * (1 - scale);
		_jobImage.transform.SetLocalPositionY(posY);

		if (SingletonMonoBehaviour<SceneNavigator>.Instance.IsFading
		    || SingletonMonoBehaviour<ArtifactWindow>.Instance.State != WindowState.Close
		    || SingletonMonoBehaviour<CommonMessageWindow>.Instance.State != WindowState.Close
			|| SingletonMonoBehaviour<JobLvResetWindow>.Instance.IsActiveCollider) {
			return;
		}

		// A press begins on the first frame with a touch or a held left button, and ends on the
		// first frame with neither.
		if (!_isPressing) {
			if (Input.touchCount > 0 || Input.GetMouseButton(0)) {
				PressDown();
			}
		} else if (Input.touchCount <= 0 && !Input.GetMouseButton(0)) {
			PressUp();
		}

		// Dragging more than 10 pixels cancels the tap, so a swipe never opens the window.
		if (_isPressingJobImage && Vector2.Distance(_tapStartPosition, Input.mousePosition) > 10) {
			_isPressingJobImage = false;
		}
	}
}
