/*
 * Payment-method dialog for one product. purchaseItemID selects the price text key, the Ali and
 * WeChat buttons start a purchase through IAPManger, and a completed purchase grants the product
 * and saves before closing.
 */
using UnityEngine;

public class PayChoiceDialog : DialogBasic {
	public UILabel itemPriceTF;
	public UILabel attentionTF;
	public UIWidget aliPayBtn;
	public UIWidget weChatPayBtn;
	public UIWidget applePayBtn;
	public string purchaseItemID;
	/// <summary>
	/// purchaseItemID must be set before Start runs; the Apple button is hidden, and any ID other
	/// than the two checked keeps the coins text key.
	/// </summary>
	void Start(){
		CEGenerate.CESetActive (attentionTF, true);
		CEGenerate.CESetActive (aliPayBtn, true);
		CEGenerate.CESetActive (weChatPayBtn, true);
		CEGenerate.CESetActive (applePayBtn, false);
		var localzeKey = "PayChoice_Item_Coins_Self";
		if(this.purchaseItemID=="minovan.project.b.15000coins"){
			localzeKey = "PayChoice_Item_Coins_Self";
		}else if(this.purchaseItemID=="minovan.project.b.infinite_stamina"){
			localzeKey = "PayChoice_Item_Unlimited_Stamina_Self";
		}
		var localzeSp = this.itemPriceTF.GetComponent<UILocalize> ();
		localzeSp.key = localzeKey;
	}
	public void OnClickAliPayBtn(){
		IAPManger.instance.PurchaseItem (this.purchaseItemID, GlobalConfig.IAP_PAY_TYPE_ALIPAY,
			this.OnPurchaseItemComplete,this.OnPurchaseItemFailed);
	}
	public void OnClickWeChatPayBtn(){
		IAPManger.instance.PurchaseItem (this.purchaseItemID, GlobalConfig.IAP_PAY_TYPE_WECHAT,
			this.OnPurchaseItemComplete,this.OnPurchaseItemFailed);
	}
	public void OnClickApplePayBtn(){
		IAPManger.instance.PurchaseItem (this.purchaseItemID, GlobalConfig.IAP_PAY_TYPE_APPLE,
			this.OnPurchaseItemComplete,this.OnPurchaseItemFailed);
	}
	private void OnPurchaseItemComplete(){
		// The coins product adds 15000 coins and the stamina product sets unlimited stamina; any
		// other ID grants nothing but still closes the dialog.
		if(this.purchaseItemID=="minovan.project.b.15000coins"){
			PlayerVo.instance.ChangeCoins(15000);
			PlayerVo.instance.Save();
		}else if(this.purchaseItemID=="minovan.project.b.infinite_stamina"){
			PlayerVo.instance.isUnlimitedStamina = true;
			PlayerVo.instance.Save();
		}
		this.Close ();		
	}
	/// <summary>
	/// A failed purchase closes the dialog without changing player data.
	/// </summary>
	private void OnPurchaseItemFailed(){
		this.Close ();
	}
}
