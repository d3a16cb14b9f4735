/*
 * Hands a purchase result string to the current IAPManger executer, cast to BmobIAP, which handles
 * it.
 */
using UnityEngine;

public class BmboNativeMessageReceiver : MonoBehaviour
{
    public void OnReceiveBmobPurchaseResult(string result)
    {
        BmobIAP iap = IAPManger.instance.executer as BmobIAP;
        iap.OnReceiveBmobPurchaseResult(result);
    }
}
