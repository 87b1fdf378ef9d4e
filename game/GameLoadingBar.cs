/*
 * Shows a loading screen while GameManager loads the game. A transition overlay fills in, and the
 * bar fills by elapsed time against a five-second scale. At 90% the bar tweens to full while an
 * icon spins; then the overlay empties, the bar shrinks away and the holder is destroyed. The
 * startAmount field is shared by the opening, finishing and closing tweens.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GameLoadingBar : MonoBehaviour
{
	[SerializeField] private GameObject loadingHolder;

	[SerializeField] private Image fillImage;
	[SerializeField] private Image transitionImage;
	[SerializeField] private Image fillBarImage;

	[SerializeField] private Transform rotateImage;

	private float startAmount;
	private float fillAmount;
	private float targetFillAmount;
	private bool fillLoading;

	private float rotation;
	private float targetRotation;

	private float maxWaitTime => 5f;
	private float passedTime;

	private float barLimit = 0.9f;

	private void Start()
	{
		StartLoadingBar();
		GameManager.Instance.LoadGame();
	}

	private void Update()
	{
		if (fillLoading) FillLoadingBar();
	}

	public void FillLoadingBar()
	{
		passedTime += Time.deltaTime;

		// After 4.5 seconds, 4.5 / 5 = 0.9, the point at which the bar finishes.
		fillAmount = passedTime / maxWaitTime;

		// targetFillAmount only grows, so the bar never moves backward.
		if (fillLoading && fillAmount > targetFillAmount)
		{
			targetFillAmount = fillAmount;
		}
		fillImage.fillAmount = targetFillAmount;

		if (fillImage.fillAmount >= barLimit)
		{
			rotateImage.DOKill();
			fillImage.DOKill();
			transitionImage.DOKill();
			fillBarImage.DOKill();
			
			// Clearing the flag stops Update from calling this method, so the finishing tweens
			// start only once.
			fillLoading = false;
			DOTween.To(() => startAmount,
				x => startAmount = x,
				1,
				1f).SetEase(Ease.InOutSine)
				.OnUpdate(() => fillImage.fillAmount = startAmount)
				.OnStart(RotateLoading)
				.OnComplete(Transition);
		}
	}

	private float GetRotation() 
	{
		return rotation;
	}

	private void SetRotation(float value) 
	{
		rotation = value;
	}

	private void RotateLoading()
	{	
		var initDelta = 140f;
		var mediumDelta = 960f;
		var lastDelta = 1200f;
		
		// Over one second the rotation goes to 960 at 0s, to 140 at 0.2s, to 960 at 0.7s and to
		// 1200 at 0.8s; only the second and fourth tweens write the image's z angle, so the other
		// two take effect only through the values those two start from.
		DOTween.To(() => rotation, 
				x => rotation = x, 
				mediumDelta, 
				.2f)
			.SetEase(Ease.OutSine);
		
		DOTween.To(() => rotation, 
				x => rotation = x, 
				initDelta, 
				.5f)
			.OnUpdate(() => rotateImage.eulerAngles = new Vector3(rotateImage.eulerAngles.x, rotateImage.eulerAngles.y, rotation))
			.SetDelay(.2f)
			.SetEase(Ease.OutSine);
		
		DOTween.To(() => rotation, 
				x => rotation = x, 
				mediumDelta, 
				.1f)
			.SetDelay(.7f)
			.SetEase(Ease.InSine);
		
		DOTween.To(() => rotation , 
				x => rotation = x, 
				lastDelta, 
				.2f)
			.OnUpdate(() => rotateImage.eulerAngles = new Vector3(rotateImage.eulerAngles.x, rotateImage.eulerAngles.y, rotation))
			.SetDelay(.8f)
			.SetEase(Ease.InSine);
	}

	private void Transition()
	{
		DOTween.To(() => startAmount,
			x => startAmount = x,
			0,
			.2f).SetEase(Ease.InSine)
				.SetDelay(.8f)
			.OnUpdate(() => transitionImage.fillAmount = startAmount);

		// The bar collapses horizontally from 0.3s, before the holder is destroyed at 1s.
		fillImage.transform.parent.DOScaleX(0, .25f)
			.SetEase(Ease.InSine)
			.SetDelay(.3f);

		Destroy(loadingHolder, 1f);
	}
	
	private void StartLoadingBar()
	{
		fillLoading = true;
		DOTween.To(() => startAmount,
					x => startAmount = x,
					1,
					.2f).SetEase(Ease.InSine)
					.SetDelay(.5f)
					.OnUpdate(() => transitionImage.fillAmount = startAmount);
	}
}
