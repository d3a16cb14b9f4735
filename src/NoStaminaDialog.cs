/*
 * Offers unlimited stamina. When only Apple or Google payment is available it buys the product
 * directly; otherwise it closes and opens the purchase-item dialog. A successful purchase saves
 * the flag and hides the button.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class NoStaminaDialog : DialogBasic {
	public GameObject unlimitedStaminaBtn;
	void Start(){
		// Hides the button once unlimited stamina is owned.
		unlimitedStaminaBtn.SetActive (PlayerVo.instance.isUnlimitedStamina==false);
	}
	public void OnClickCloseBtn(){
		this.Close ();
	}
	public void OnClickUnlimitedStaminaBtn(){
		if (IAPManger.instance.GetAvailableType () == GlobalConfig.IAP_AVAILABLE_ONLY_APPLE_OR_GOOGLE) {
			IAPManger.instance.PurchaseItem ("minovan.project.b.infinite_stamina", GlobalConfig.IAP_PAY_TYPE_APPLE,
				this.OnBuyUnlimitedStaminaSucceed,this.OnBuyUnlimitedStaminaFailed);
		} else {
			this.Close ();
			DialogUtils.PopPurchaseItemDialog ("minovan.project.b.infinite_stamina");
		}
	}
	/// <summary>
	/// A failed purchase leaves the dialog open and changes nothing.
	/// </summary>
	private void OnBuyUnlimitedStaminaFailed(){
	}
	private void OnBuyUnlimitedStaminaSucceed(){
		PlayerVo.instance.isUnlimitedStamina = true;
		// Gives the obscured flag a new crypto key after the change, before saving.
		PlayerVo.instance.isUnlimitedStamina.RandomizeCryptoKey ();
		PlayerVo.instance.Save ();
		unlimitedStaminaBtn.SetActive (false);
	}
}
