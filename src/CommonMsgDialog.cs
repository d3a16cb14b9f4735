/*
 * A generic confirm or cancel dialog. SetInitData fills the label from a localization key and
 * stores two callbacks, and each button runs its callback, if one is set, before closing.
 */
using System;
using UnityEngine;

public class CommonMsgDialog : DialogBasic
{
	public UILabel msgLable;

	private Action mOnConfirmCallback;

	private Action mOnCancelCallback;

	public void SetInitData (Action _onConfirm, Action _onCancel, string _msgKey)
	{
		msgLable.text = Localization.Get (_msgKey);

		mOnConfirmCallback = _onConfirm;
		mOnCancelCallback = _onCancel;
	}

	public void OnClickOkBtn ()
	{
		if (mOnConfirmCallback != null) {
			mOnConfirmCallback ();
		}

		Close ();
	}

	public void OnClickCancelBtn ()
	{
		if (mOnCancelCallback != null) {
			mOnCancelCallback ();
		}

		Close ();
	}

	protected override void OnHide ()
	{
		// Clearing both callbacks on hide drops this dialog's hold on the caller's code once it
		// closes.
		mOnConfirmCallback = null;
		mOnCancelCallback = null;
	}
}
