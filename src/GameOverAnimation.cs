using System;
using DG.Tweening;
using UnityEngine;

public class GameOverAnimation : IDialogAnimation
{
	private DialogBasic mTarget;

	public GameOverAnimation (DialogBasic _target)
	{
		mTarget = _target;
	}

	/// <summary>
	/// Show the specified _onShowComplete.
	/// </summary>
	public void Show (Action _onShowComplete)
	{
		// Positions are computed from UIRoot on each call, so a resolution change between show and
		// hide is picked up.
		mTarget.transform.localPosition = hidePosV3;

		mTarget.transform.DOLocalMove (showPosV3, 0.5f).SetEase (Ease.OutBack).OnComplete (() => {
			_onShowComplete ();
		});
	}

	/// <summary>
	/// Hide the specified _onHideComplete.
	/// </summary>
	public void Hide (Action _onHideComplete)
	{
		mTarget.transform.DOLocalMove (hidePosV3, 0.5f).SetEase (Ease.InBack).OnComplete (() => {
			_onHideComplete ();
		});
	}

	public DialogBasic target {
		set {
			mTarget = value;
		}
	}

	/// <summary>
	/// Gets the show position V3.
	/// </summary>
	/// <value>The show position v3.</value>
	private Vector3 showPosV3 {
		get {
			UIRoot _root = CECacaheFind.instance.GetCompoentInGameObject<UIRoot> ("UI Root");
			// Offsets by half the root size, e.g. manualWidth 640 and activeHeight 1136 give
			// (-320, -568).
			return new Vector3 (-_root.manualWidth / 2, -_root.activeHeight / 2, 0);
		}
	}

	/// <summary>
	/// Gets the hide position V3.
	/// </summary>
	/// <value>The hide position v3.</value>
	private Vector3 hidePosV3 {
		get {
			UIRoot _root = CECacaheFind.instance.GetCompoentInGameObject<UIRoot> ("UI Root");
			// Parks the dialog 100 units above the full active height, e.g. 1136 gives y = 1236,
			// so it is off screen.
			return new Vector3 (-_root.manualWidth / 2, _root.activeHeight + 100, 0);
		}
	}
}
