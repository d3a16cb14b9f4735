/*
 * Shows and enables the buy-coins button only while an ad is ready or a purchase is possible; a
 * click opens the coins dialog.
 */
using UnityEngine;

public class BuyCoinsBtn : MonoBehaviour
{
	UIWidget mContainer;
	
	BoxCollider mCollider;
	
	void Start ()
	{
		mContainer = GetComponent<UIWidget> ();
		mCollider = GetComponent<BoxCollider> ();
	}
	
	void Update ()
	{
		bool canShow = IADManger.instance.isReady || IAPManger.instance.isCanPurchase;

		mContainer.alpha = canShow ? 1 : 0; 
		mCollider.enabled = canShow;
	}
	
	void OnClick ()
	{
		DialogUtils.PopCoinsDialog ();
	}
}
