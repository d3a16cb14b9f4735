using UnityEngine;

public class BmobInstallPluginDialog : DialogBasic
{
	public void OnClickCancelBtn ()
	{
		Close ();
	}

	public void OnClickOkBtn ()
	{
		Close ();

		#if UNITY_ANDROID
		using (AndroidJavaClass _javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject _currentActivity = _javaClass.GetStatic<AndroidJavaObject> ("currentActivity")) {
				_currentActivity.Call ("BmobInstallPlugin");
			}
		}
		#endif
	}
}
