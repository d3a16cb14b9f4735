using UnityEngine;
using DG.Tweening;
using CopyEngine;

/// <summary>
/// The settings dialog; its close button closes it.
/// </summary>
public class SettingDialog : DialogBasic
{
	public void OnClickCloseBtn ()
	{
		Close ();
	}
}
