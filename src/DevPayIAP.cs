/*
 * Purchase executer that completes initialization at once and reports every purchase as successful
 * right after logging its product ID and pay type, with no payment service involved.
 */
using System;
using UnityEngine;

public class DevPayIAP : IAPExecuter
{
    public void Initialize(Action _initCompleteCallback)
    {
        _initCompleteCallback();
    }

    public void PurchaseItem(string _productID, int _payType, Action<bool> _onPurchaseCompleteCallback)
    {
        Debug.Log("Purchase Item : " + _productID + " with payType: " + _payType);
        _onPurchaseCompleteCallback(true);
    }

    public int GetAvailableType()
    {
        return GlobalConfig.IAP_AVAILABLE_MULTIPLE_CHOICE;
    }
}
