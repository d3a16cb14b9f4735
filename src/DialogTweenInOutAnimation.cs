/*
 * Slides the target dialog in from 1000 units above its parent's origin down to the origin over
 * half a second with an overshooting ease, slides it back up the same distance to hide it, and
 * calls the given callback when each tween completes.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class DialogTweenInOutAnimation : IDialogAnimation
{
	private DialogBasic mTarget;

	public DialogTweenInOutAnimation (DialogBasic _target)
	{
		mTarget = _target;
	}

	/// <summary>
	/// Show the specified _onShowComplete.
	/// </summary>
	public void Show (Action _onShowComplete)
	{
		mTarget.transform.localPosition = new Vector3 (0, 1000, 0);

		mTarget.transform.DOLocalMoveY (0, 0.5f).SetEase (Ease.OutBack).OnComplete (() => {
			_onShowComplete ();
		});
	}

	/// <summary>
	/// Hide the specified _onHideComplete.
	/// </summary>
	public void Hide (Action _onHideComplete)
	{
		mTarget.transform.DOLocalMoveY (1000, 0.5f).SetEase (Ease.InBack).OnComplete (() => {
			_onHideComplete ();
		});
	}

	public DialogBasic target {
		set {
			mTarget = value;
		}
	}
}
