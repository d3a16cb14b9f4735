using UnityEngine;
using DG.Tweening;
using CopyEngine;

/// <summary>
/// The settings dialog; its close button handler is empty.
/// </summary>
public class SettingDialog : DialogBasic
{
	public void OnClickCloseBtn ()
	{
	}
}
