/*
 * Offers two ways to gain coins: a rewarded video that grants 500 coins, or a 15,000-coin
 * purchase. The purchase goes straight to the store when only the Apple or Google store is
 * available, and otherwise hands off to the pay-choice dialog. Each success path saves the player
 * data and then closes the dialog.
 */
using UnityEngine;

public class CoinsDialog : DialogBasic
{
    public UILabel buyCoinsNumTF;

    private void Start()
    {
        buyCoinsNumTF.text = "Buy 15,000";
    }

    public void OnClickWatchVideoGainCoinsBtn()
    {
        // When no ad is ready, the click does nothing and the dialog stays open.
        if (IADManger.instance.isReady)
        {
            IADManger.instance.ShowRewardVideo(OnWatchVideoComplete, OnWatchVideoFailed);
        }
    }

    private void OnWatchVideoComplete()
    {
        PlayerVo.instance.ChangeCoins(500);
        PlayerVo.instance.Save();

        Close();
    }

    private void OnWatchVideoFailed()
    {
    }

    public void OnClickGainCoinsByCashBtn()
    {
        if (IAPManger.instance.GetAvailableType() == GlobalConfig.IAP_AVAILABLE_ONLY_APPLE_OR_GOOGLE)
        {
            IAPManger.instance.PurchaseItem("minovan.project.b.15000coins", GlobalConfig.IAP_PAY_TYPE_APPLE, OnBuyCoinsComplete, OnBuyCoinsFailed);
        }
        else
        {
            Close();
            DialogUtils.PopPurchaseItemDialog("minovan.project.b.15000coins");
        }
    }

    private void OnBuyCoinsComplete()
    {
        PlayerVo.instance.ChangeCoins(15000);
        PlayerVo.instance.Save();

        Close();
    }

    private void OnBuyCoinsFailed()
    {
        Close();
    }
}
