/*
 * Runs the show and hide sequences for the game-finish overlay as coroutines through
 * CEGenerate.StartCoroutine, because this class is not a MonoBehaviour and cannot start them
 * itself. Showing sizes the overlay and both door widgets to the CenterArea widget, slides the
 * doors from ±390 on x to 0, then fades four parts in one after another. Hiding fades the same
 * parts out in reverse order and slides the doors back out. Both sequences read the overlay set
 * through target.
 */
using System;
using System.Collections;
using CopyEngine;
using DG.Tweening;
using UnityEngine;

public class GameFinishAnimation : IDialogAnimation
{
	private static Vector3 LEFT_DOOR_HIDE_POS = new Vector3 (-390, 0);
	private static Vector3 RIGHT_DOOR_HIDE_POS = new Vector3 (390, 0);

	private const float ALPHA_TWEEN_TIMTE = 0.3f;
	private const float TWEEN_START_GAP = 0.2f;

	private GameFinishOverlay mTarget;

	public GameFinishAnimation ()
	{
	}

	/// <summary>
	/// Show the specified _onShowComplete.
	/// </summary>
	public void Show (Action _onShowComplete)
	{
		CEGenerate.StartCoroutine (DoShow (_onShowComplete));
	}

	private IEnumerator DoShow (Action _onShowComplete)
	{
		UIWidget targetContainer = mTarget.GetComponent<UIWidget> ();
		UIWidget centerArea = CECacaheFind.instance.GetCompoentInGameObject<UIWidget> ("UI Root/MiddlePanel/CenterArea");
		targetContainer.width = centerArea.width;
		targetContainer.height = centerArea.height;

		mTarget.leftDoor.height = centerArea.height;
		mTarget.rightDoor.height = centerArea.height;
		targetContainer.transform.localPosition = centerArea.transform.localPosition;

		mTarget.leftDoor.transform.localPosition = LEFT_DOOR_HIDE_POS;
		mTarget.leftDoor.transform.DOLocalMoveX (0, ALPHA_TWEEN_TIMTE);

		mTarget.rightDoor.transform.localPosition = RIGHT_DOOR_HIDE_POS;
		mTarget.rightDoor.transform.DOLocalMoveX (0, ALPHA_TWEEN_TIMTE);

		mTarget.resultPanelBackBg.alpha = 0;
		mTarget.resultPanelCenterBg.alpha = 0;
		mTarget.resultPanelOkBtn.alpha = 0;
		mTarget.rewardItemView.alpha = 0;

		// Waiting the full 0.3 s lets the doors finish moving before the first fade. Each later
		// fade starts 0.2 s after the previous one, so neighbouring fades overlap by 0.1 s.
		yield return new WaitForSeconds (ALPHA_TWEEN_TIMTE);

		mTarget.resultPanelBackBg.DONguiAlpha (1, ALPHA_TWEEN_TIMTE);

		yield return new WaitForSeconds (TWEEN_START_GAP);

		mTarget.rewardItemView.DONguiAlpha (1, ALPHA_TWEEN_TIMTE);

		yield return new WaitForSeconds (TWEEN_START_GAP);

		mTarget.resultPanelCenterBg.DONguiAlpha (1, ALPHA_TWEEN_TIMTE);

		yield return new WaitForSeconds (TWEEN_START_GAP);

		mTarget.resultPanelOkBtn.DONguiAlpha (1, ALPHA_TWEEN_TIMTE);

		yield return new WaitForSeconds (TWEEN_START_GAP);

		// Timing example: this callback fires at 0.3 + 4 × 0.2 = 1.1 s, while the button fade that
		// started at 0.9 s runs until 1.2 s.
		_onShowComplete ();
	}

	/// <summary>
	/// Hide the specified _onHideComplete.
	/// </summary>
	public void Hide (Action _onHideComplete)
	{
		CEGenerate.StartCoroutine (DoHide (_onHideComplete));
	}

	private IEnumerator DoHide (Action _onHideComplete)
	{
		mTarget.resultPanelOkBtn.DONguiAlpha (0, ALPHA_TWEEN_TIMTE);

		yield return new WaitForSeconds (TWEEN_START_GAP);

		mTarget.resultPanelCenterBg.DONguiAlpha (0, ALPHA_TWEEN_TIMTE);

		yield return new WaitForSeconds (TWEEN_START_GAP);

		mTarget.rewardItemView.DONguiAlpha (0, ALPHA_TWEEN_TIMTE);

		yield return new WaitForSeconds (TWEEN_START_GAP);

		mTarget.resultPanelBackBg.DONguiAlpha (0, ALPHA_TWEEN_TIMTE);

		yield return new WaitForSeconds (TWEEN_START_GAP);

		mTarget.leftDoor.transform.DOLocalMove (LEFT_DOOR_HIDE_POS, ALPHA_TWEEN_TIMTE);
		mTarget.rightDoor.transform.DOLocalMove (RIGHT_DOOR_HIDE_POS, ALPHA_TWEEN_TIMTE);

		// The hide callback runs as soon as the door tweens start, about 0.8 s into the hide, not
		// when those tweens end.
		_onHideComplete ();
	}

	public DialogBasic target {
		set {
			mTarget = (GameFinishOverlay)value;
		}
	}
}
