/*
 * Shop row for one item ID: shows the cost, the purchases left this round and an icon, and on
 * click hands its ShopBuyItemVo to the buy callback.
 */
using UnityEngine;
using System;

public class ShopGameItemCellRender : MonoBehaviour
{
	Action<ShopBuyItemVo> mOnClickBuyBtn;
	public GameObject iconPH;
	public GameObject disableCover;
	public UILabel costNumTF;
	public UILabel remainNumTF;
	private ShopBuyItemVo mVo;

	void Awake ()
	{
		
	}

	public void Refresh(int _metaID,Action<ShopBuyItemVo> _onClickBuyBtnCallback){
		this.mOnClickBuyBtn = _onClickBuyBtnCallback;
		this.mVo =	DataManger.instance.GetOrCreateBuyShopItemVo (_metaID);
		this.costNumTF.text = string.Empty+mVo.meta.shopBuyItemCost;
		// The subtraction runs before the string is joined, so 3 per round with 1 bought shows
		// "2/3".
		this.remainNumTF.text = mVo.meta.eachRoundShopCanBuyNum-mVo.alreadyBuyNum+"/"+mVo.meta.eachRoundShopCanBuyNum;

		// The cover appears once nothing remains, which includes a negative remainder.
		this.disableCover.SetActive ((mVo.meta.eachRoundShopCanBuyNum - mVo.alreadyBuyNum) <= 0);
		var widget = CombineItemFactory.NewCombinItemIcon (mVo.meta);
		CEGenerate.AddChild (iconPH, widget);
		widget.depth = 200;
	}
	public void OnClickBuyBtn(){
		this.mOnClickBuyBtn (this.mVo);
	}
}
