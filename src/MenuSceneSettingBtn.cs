/*
 * Opens the settings dialog when this object is clicked.
 */
using UnityEngine;

public class MenuSceneSettingBtn : MonoBehaviour
{
	
	void OnClick ()
	{
		DialogUtils.PopSettingDialog();
	}
}
