/*
 * Runs in-app purchases through methods on the current Android Unity activity, which each call
 * fetches fresh from UnityPlayer.currentActivity. Initialize asks the activity to set up and then
 * signals completion at once, without waiting for any reply. PurchaseItem first asks the activity
 * whether a plugin must be installed. If not, it stores the caller's callback and starts the
 * purchase, and the outcome later arrives as a string in OnReceiveBmobPurchaseResult.
 */
using System;
using UnityEngine;

public class BmobIAP : IAPExecuter
{
    /// <summary>
    /// Only PurchaseItem sets this, so a newer purchase replaces the callback of an earlier one
    /// that is still pending.
    /// </summary>
    private Action<bool> mOnPurchaseCompleteCallback;

    public void Initialize(Action _initCompleteCallback)
    {
        using (AndroidJavaClass _unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject _currentActivity = _unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                _currentActivity.Call("BmobInit");
            }
        }
        _initCompleteCallback();
    }

    public void PurchaseItem(string _productID, int _payType, Action<bool> _onPurchaseCompleteCallback)
    {
        // When the plugin is missing, the caller gets false right away and the install dialog is
        // shown; the stored callback is left unchanged.
        if(this.IsNeedInstallPlugin())
        {
            _onPurchaseCompleteCallback(false);
            DialogUtils.PopBmobInstallPluginDialog();
            return;
        }

        mOnPurchaseCompleteCallback = _onPurchaseCompleteCallback;
        
        using (AndroidJavaClass _unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject _currentActivity = _unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Alipay passes true and WeChat false as the second argument; any other pay type
                // starts no purchase, so the callback is never invoked.
                if(_payType == GlobalConfig.IAP_PAY_TYPE_ALIPAY)
                {
                    _currentActivity.Call("BmobPurchaseItem", _productID, true);
                }
                else if(_payType == GlobalConfig.IAP_PAY_TYPE_WECHAT)
                {
                    _currentActivity.Call("BmobPurchaseItem", _productID, false);
                }
            }
        }
    }

    public void OnReceiveBmobPurchaseResult(string result)
    {
        // Only the exact string "1" counts as success; anything else, including null, reports
        // false.
        mOnPurchaseCompleteCallback(result == "1" ? true : false);
    }

    public int GetAvailableType()
    {
        return GlobalConfig.IAP_AVAILABLE_MULTIPLE_CHOICE;
    }

    private bool IsNeedInstallPlugin()
    {
        using (AndroidJavaClass _unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject _currentActivity = _unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                return _currentActivity.Call<bool>("BmobIsNeedInstallPlugin");
            }
        }
    }
}
