/*
 * Level-up banner that stays hidden until Play restarts its position tween from the start and its
 * flashing with the serialized time and count.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUpImage : SingletonMonoBehaviour<LevelUpImage>
{
	private Image _image;
	private TweenPosition _tweenPostion;
	private FlashingAnimation _flashingAnimation;

	#region Serialize variable

	[SerializeField]
	private float _flashingTime;

	[SerializeField]
	private int _flashingCount;

	#endregion

	protected override void Init()
	{
		base.Init();

		_image = GetComponent<Image>();
		_tweenPostion = GetComponent<TweenPosition>();
		_flashingAnimation = GetComponent<FlashingAnimation>();

		_image.enabled = false;
		_tweenPostion.enabled = false;
		_flashingAnimation.enabled = false;
	}

	public void Play()
	{
		// Placed at the tween's start before being enabled, so it never shows at its previous
		// position.
		transform.localPosition = _tweenPostion.from;
		_image.enabled = true;
		_tweenPostion.enabled = true;
		_flashingAnimation.enabled = true;
		_tweenPostion.ResetToBeginning();
		_flashingAnimation.Play(_flashingTime, _flashingCount);
	}
}
