/*
 * Builds the pay channel's executer once, on first use, and starts its initialization.
 * isCanPurchase stays false until that initialization calls back. PurchaseItem turns the
 * executer's success flag into a call of exactly one of its two callbacks.
 */
using System;

/// <summary>
/// In-app purchases through the Bmob pay channel.
/// </summary>
public class IAPManger {
	private static IAPManger mInstance;

	public IAPExecuter executer;
	public bool isCanPurchase;

	public static IAPManger instance {
		get {
			if(mInstance == null) {
				mInstance = new IAPManger();
				mInstance.executer = new BmobIAP();
				mInstance.executer.Initialize(() => mInstance.isCanPurchase = true);
			}
			return mInstance;
		}
	}

	public int GetAvailableType() {
		return executer.GetAvailableType();
	}

	public void PurchaseItem(string _productID, int _payType, Action _onComplete, Action _onFailed) {
		executer.PurchaseItem(_productID, _payType, isSuccess => {
			if(isSuccess) {
				_onComplete();
			} else {
				_onFailed();
			}
		});
	}
}
