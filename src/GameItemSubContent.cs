/*
 * Fills a UITable with one shop cell per buyable item and clears it again on hide.
 */
using UnityEngine;
using System;
using System.Linq;

public class GameItemSubContent :MonoBehaviour{
	public GameObject CellRenderPrefab;
	public UITable tableView;
	void Awake () {
		
	}
	public void OnShow(Action<ShopBuyItemVo> _onClickBuyItemBtnCallback){
		
		// Each cell gets its item ID and the same buy callback; Reposition runs once after all
		// cells are added, so the table lays them out in one pass.
		MetaManger.instance.GetShopCanBuyItemArray ().ToList().ForEach (x => {
			var cellRenderGo=	GameObject.Instantiate(this.CellRenderPrefab);
			var cellRenderSp=cellRenderGo.GetComponent<ShopGameItemCellRender>();
			CEGenerate.AddChild(tableView,cellRenderSp);
			cellRenderSp.Refresh(x.ID,_onClickBuyItemBtnCallback);
		});
		this.tableView.Reposition ();
	}

	public void OnHide(){
		CEGenerate.CleanAllChild (this.tableView);
	}
}
