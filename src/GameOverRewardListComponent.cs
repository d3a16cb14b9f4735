/*
 * Lists game-over rewards in a UITable. OnShow sorts the data by reward coins and builds one
 * RewardListCellRender per entry, and OnHide destroys the rows. The component keeps the caller's
 * list, and the sort reorders that list in place.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class GameOverRewardListComponent
{
	List<GameOverCellRenderData> mAllCellRenderDataList;
	UITable	mTable;
	GameObject mCellRenderPrefab;
	public GameOverRewardListComponent (UITable _table,GameObject _cellRenderPrefab)
	{
		mTable = _table;
		mCellRenderPrefab = _cellRenderPrefab;
	}
	public void OnShow(List<GameOverCellRenderData> _allCellRenderDataList){
		mAllCellRenderDataList = _allCellRenderDataList;
		// An empty list adds no rows and skips the sort.
		if (mAllCellRenderDataList.Count > 0) {
			SortCellRenderDataByRewardCoins ();
			RefreshAllCellRender();
		}
	}
	public void OnHide(){
		// The loop ends only because each NGUITools.Destroy call removes the child from the table
		// at once; a deferred destroy would leave childCount unchanged.
		while(mTable.transform.childCount>0){
			NGUITools.Destroy(mTable.transform.GetChild(0).gameObject);
		}
	}
	/// <summary>
	/// Coroutine variant that adds one row every 0.5 s and repositions after each; as a plain
	/// class, this component needs a MonoBehaviour to start it.
	/// </summary>
	IEnumerator AddCellRenderInQueue(){
		int index = 0;
		while (index < mAllCellRenderDataList.Count) {
			var cellRenderGo =		GameObject.Instantiate(mCellRenderPrefab);
			CEGenerate.AddChild(mTable.gameObject,cellRenderGo);
			cellRenderGo.transform.localPosition = Vector3.zero;
			cellRenderGo.transform.localScale = Vector3.one;
			var cellRenderSp = cellRenderGo.GetComponent<RewardListCellRender> ();
			cellRenderSp.Refresh(mAllCellRenderDataList [index]);
			this.mTable.Reposition ();

			yield return new WaitForSeconds(0.5f);
			index++;
		}
	}

	private void RefreshAllCellRender(){
		for (int i = 0; i < mAllCellRenderDataList.Count; i++) {
			var cellRenderGo =		GameObject.Instantiate(mCellRenderPrefab);
			CEGenerate.AddChild(mTable.gameObject,cellRenderGo);
			cellRenderGo.transform.localPosition = Vector3.zero;
			cellRenderGo.transform.localScale = Vector3.one;
			var cellRenderSp = cellRenderGo.GetComponent<RewardListCellRender> ();
			cellRenderSp.Refresh(mAllCellRenderDataList [i]);
		}
		this.mTable.Reposition ();
	}

	private void SortCellRenderDataByRewardCoins(){
		// Returns 1 when x has more coins, which gives ascending order: 30, 10, 20 become 10, 20,
		// 30.
		mAllCellRenderDataList.Sort ((x,y) => {
			if(x.meta.gameoverRewardCoins==y.meta.gameoverRewardCoins){
				return 0;
			}else{
				if(x.meta.gameoverRewardCoins>y.meta.gameoverRewardCoins){
					return 1;
				}else{
					return -1;
				}
			}
		});
	}
	
}
