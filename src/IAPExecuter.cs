using System;

/// <summary>
/// 此接口是用来定义第三方支付通道
/// </summary>
public interface IAPExecuter
{

	/// <summary>
	/// 当支付模块接入到我们的游戏里面的时候调用此方法来初始化第三方支付
	/// </summary>
	/// <param name="_initCompleteCallback">Initializsation complete callback.</param>
	void Initialize(Action _initCompleteCallback);




	/// <summary>
	/// 发起请求派对第三方的支付平台
	/// </summary>
	/// <param name="_productID">Product I.</param>
	/// <param name="_payType">Pay type.0开始</param>
	/// <param name="_onPurchaseCompleteCallback">On purchase complete callback.</param>
	void PurchaseItem(string _productID,int _payType , Action<bool> _onPurchaseCompleteCallback);


	/// <summary>
	/// Returns the pay type as an int; PurchaseItem numbers pay types from 0.
	/// </summary>
	int GetAvailableType();


}
