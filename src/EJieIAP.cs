/*
 * Drives purchases through functions of the native library sfunityoffline, passing the current
 * Android activity's raw object to each call. Initialize registers a listener by GameObject and
 * method name, and the init result comes back to OnReceiveEjieInitResult, which runs the stored
 * init callback only on success. PurchaseItem maps the product ID to an item string, stores the
 * completion callback and calls pay. OnReceiveEJiePayResult then reads the JSON result field and
 * invokes that callback.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using System;

public class EJieIAP : IAPExecuter
{
	/// <summary>
	/// Name of the GameObject that the native calls are given as the target for their result
	/// messages.
	/// </summary>
	const string BINDING_GO_PATH = "CodeHolder";
	
	Action<bool> mOnPurchaseCompleteCallback;
	Action mInitCompleteCallback;
	
	[DllImport("sfunityoffline")]
	private static extern void onInit(IntPtr context);
	
	[DllImport("sfunityoffline")]
	private static extern void onInit_listener(IntPtr context, string gameObject, string listener);
	
	[DllImport("sfunityoffline")]
	private static extern void onExit(IntPtr context);
	
	[DllImport("sfunityoffline")]
	private static extern void pay(IntPtr context, string id, string gameObject, string runtimeScriptMethod);
	
	public void Initialize(Action _initCompleteCallback)
    {
		mInitCompleteCallback = _initCompleteCallback;
		using (AndroidJavaClass _unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject _currentActivity = _unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                onInit(_currentActivity.GetRawObject());
				onInit_listener(_currentActivity.GetRawObject(), BINDING_GO_PATH, "OnReceiveEjieInitResult");
            }
        }
    }

    public int GetAvailableType()
    {
        return GlobalConfig.IAP_AVAILABLE_MULTIPLE_CHOICE;
    }

    public void OnReceiveEjieInitResult(string result)
    {
        SFJSONObject _JSONObj = new SFJSONObject(result);
        string _tag = (string)_JSONObj.get("tag");
        // For any tag other than success, the init callback is never called.
        if(_tag.Equals("success"))
        {
            mInitCompleteCallback();
        }
    }
	
	//SDK支付
	public void PurchaseItem(string _productID, int _payType, Action<bool> _onPurchaseCompleteCallback)
    {
        mOnPurchaseCompleteCallback = _onPurchaseCompleteCallback;
		// Product IDs other than the two known ones are sent to pay as the literal string "null".
		string id = "null";
		
		if(_productID == "minovan.project.b.15000coins")
		{
			id = "0";
		}
		else if(_productID == "minovan.project.b.infinite_stamina")
		{
			id = "1";
		}
		using (AndroidJavaClass _unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject _currentActivity = _unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                pay(_currentActivity.GetRawObject(), id, BINDING_GO_PATH, "OnReceiveEJiePayResult");
            }
        }
    }

	public void OnReceiveEJiePayResult(string result)
	{
		SFJSONObject _JSONObj = new SFJSONObject(result);
	    string _resultBody = (string)_JSONObj.get("result");
		
		// Result "0" means success and "1" or "2" report failure; any other value leaves the
		// callback uncalled.
		if("0" == _resultBody) 
		{
			mOnPurchaseCompleteCallback(true);
        } 
		else if ("1" == _resultBody) 
		{
			mOnPurchaseCompleteCallback(false);
        } 
		else if ("2" == _resultBody)
		{
			mOnPurchaseCompleteCallback(false);
        } 
    }

}
