/*
 * Quit confirmation: OK quits the application, and Cancel closes the dialog and runs the stored
 * callback.
 */
using UnityEngine;
using System;

public class QuitDialog : DialogBasic {
	private Action mOnCacnel;
	public void SetCancelCallback(Action _onCancel){
		this.mOnCacnel = _onCancel;
	}
	/// <summary>
	/// SetCancelCallback must have been called before this runs.
	/// </summary>
	public void OnClickCancelBtn(){
		this.Close ();
		this.mOnCacnel ();
	}
	public void OnClickOkBtn(){
		Application.Quit (); 
	}
}
