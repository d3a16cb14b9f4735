/*
 * Shop dialog that shows the item list and, when an item is bought, passes it to the caller's
 * callback and then closes.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class GameShopDialog :DialogBasic{
	GameItemSubContent mGameItemContent;
	Action<ShopBuyItemVo> mOnClickBuyItemBtnCallback;
	void Awake(){
		mGameItemContent = this.transform.Find ("GameItemSubContent").GetComponent<GameItemSubContent>();
	}
	public void OnShow(Action<ShopBuyItemVo> _onClickBuyItemBtnCallback){
		mOnClickBuyItemBtnCallback = _onClickBuyItemBtnCallback;
		// The sub content gets OnClickBuyGameItem, not the caller's callback, so a purchase also
		// closes the dialog.
		this.mGameItemContent.OnShow (OnClickBuyGameItem);
	}
	protected override void OnHide ()
	{
		// Clearing the cells on hide stops a later OnShow from stacking a second set.
		this.mGameItemContent.OnHide ();
	}
	public void OnClickCloseBtn(){
		this.Close ();
	}
	private void OnClickBuyGameItem(ShopBuyItemVo _vo){
		this.mOnClickBuyItemBtnCallback(_vo);
		this.Close ();
	}
}
