/*
 * Opens the settings dialog when this object is clicked.
 */
using UnityEngine;

public class SettingBtn : MonoBehaviour
{
	
	void OnClick ()
	{
		DialogUtils.PopSettingDialog();
	}
}
