/*
 * Stamina shop: trades 1500 coins for 150 stamina, buys unlimited stamina through IAPManger or the
 * purchase-item dialog, and grants 50 stamina after a rewarded video. Each grant saves PlayerVo.
 */
using CopyEngine;
using DG.Tweening;
using UnityEngine;

public class StaminaDialog : DialogBasic {
	public UILabel conisBuyStaminaLable;
	public UILabel notEnoughMoneyLable;
	Tweener mCurrentTween;
	void Start () {
		this.conisBuyStaminaLable.text = 1500 + " = " + 150;
		CEGenerate.CESetActive (notEnoughMoneyLable, false);

	}

	#region click
	public void OnClickUseCoinsBuyStaminaBtn(){
		// With too few coins a warning fades out over 3 s. Any fade still running is killed first
		// so its completion cannot hide the newly shown label, and alpha is reset to 1 before the
		// new fade.
		if ((int)PlayerVo.instance.realCoins < 1500) {
			if (this.mCurrentTween != null) {
				this.mCurrentTween.Kill (false);
				this.mCurrentTween = null;
			}
			CEGenerate.CESetActive (notEnoughMoneyLable, true);
			notEnoughMoneyLable.alpha = 1.0f;
			this.mCurrentTween= CEDoTween.DONguiAlpha(notEnoughMoneyLable,0,3f).OnComplete (() => {
				this.mCurrentTween = null;
				CEGenerate.CESetActive (notEnoughMoneyLable, false);
			});
		} else {
			PlayerVo.instance.ChangeCoins (-1500);
			PlayerVo.instance.ChangeStamina (150);
			PlayerVo.instance.Save ();
		}
	}

	public void OnClickBuyInfiniteStaminaBtn(){
		// When only Apple or Google payment is available it buys directly with the Apple pay type;
		// otherwise it closes and opens the purchase dialog for the product.
		if (IAPManger.instance.GetAvailableType () == GlobalConfig.IAP_AVAILABLE_ONLY_APPLE_OR_GOOGLE) {
			IAPManger.instance.PurchaseItem ("minovan.project.b.infinite_stamina", GlobalConfig.IAP_PAY_TYPE_APPLE,
				this.OnBuyInfiniteStaminaComplete,this.OnBuyInfiniteStaminaFailed);
		} else {
			this.Close ();
			DialogUtils.PopPurchaseItemDialog ("minovan.project.b.infinite_stamina");
		}
	}
	private void OnBuyInfiniteStaminaComplete(){
		PlayerVo.instance.isUnlimitedStamina = true;
		PlayerVo.instance.Save ();
		this.Close ();
	}
	private void OnBuyInfiniteStaminaFailed(){
		this.Close ();
	}
	public void OnClickWatchVideoGainStaminBtn(){
		// Does nothing when no video is ready, and a failed video leaves the dialog open with no
		// grant.
		if (IADManger.instance.isReady) {
			IADManger.instance.ShowRewardVideo (this.OnWatchVideoComplete, this.OnWatchVideoFailed);
		}
	}
	private void OnWatchVideoComplete(){
		PlayerVo.instance.ChangeStamina (50);
		PlayerVo.instance.Save ();
		this.Close ();
	}
	private void OnWatchVideoFailed(){
		
	}
	public void OnClickCloseBtn(){
		this.Close ();
	}

	#endregion
}
