/*
 * GameOverCellRenderData is one result row, holding a combine item meta and how many items of that
 * type were counted. GameOverDialog builds those rows from the finished items, passes them to
 * GameOverRewardListComponent for display, and shows the summed coin reward. It starts its
 * GameOverDialogFX once the show animation ends. On hide, it clears the rows, stops the effects
 * and notifies GameOverPanelCloseHandle.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GameOverCellRenderData
{
	public MetaCombinItem meta;
	public int num;
}

public class GameOverDialog : DialogBasic
{
	public UITable table;
	public GameObject cellRenderPrefab;

	public UILabel totalRewardCoinsNumTF;

	private List<GameOverCellRenderData> mAllCellRenderDataList;
	private GameOverDialogFX mFX;
	private GameOverRewardListComponent mListComponent;

	/// <summary>
	/// Reset on each OnShow, so a second show on this instance counts only its own round.
	/// </summary>
	private int mTotalRewardCoinsNum;


	/// <summary>
	/// Runs once per instance, before the first show. OnShow uses the list created here, so it must
	/// not be called before the dialog has gone through MangerCallToInitAndShow.
	/// </summary>
	protected override void Init ()
	{
		mFX = GetComponent<GameOverDialogFX> ();

		mAllCellRenderDataList = new List<GameOverCellRenderData> ();

		mListComponent = new GameOverRewardListComponent (table, cellRenderPrefab);
	}

	public void OnShow (List<CombineItem> _allItemList)
	{
		mAllCellRenderDataList.Clear ();
		mTotalRewardCoinsNum = 0;

		CalculateCurrentRoundCellRenderList (_allItemList);

		mListComponent.OnShow (mAllCellRenderDataList);
		mAllCellRenderDataList.ForEach (x => {
			mTotalRewardCoinsNum += x.num * x.meta.gameoverRewardCoins;
		});

		// The total appears at once, with no count-up, and is not credited to the player here; for
		// example, rows of 3×20 and 1×50 show "+ 110".
		totalRewardCoinsNumTF.text = "+ " + mTotalRewardCoinsNum;
	}

	protected override void OnDialogPlayShowAnimationComplete ()
	{
		mFX.OnShow ();
	}

	protected override void OnHide ()
	{
		mAllCellRenderDataList.Clear ();
		mListComponent.OnHide ();
		mFX.OnHide ();


		GameOverPanelCloseHandle _eh = CECacaheFind.instance.GetCompoentInGameObject<GameOverPanelCloseHandle> ("CodeHolder");
		_eh.OnGameOverPanelClose ();
	}

	public void OnClickOkBtn ()
	{
		Close ();
	}


	private void CalculateCurrentRoundCellRenderList (List<CombineItem> _allItemList)
	{
		_allItemList.ForEach (x => {
			GameOverCellRenderData _data = GetOrCreateCellRenderData (x.meta);

			if (_data != null) {
				_data.num++;
			}
		});
	}

	private GameOverCellRenderData GetOrCreateCellRenderData (MetaCombinItem _meta)
	{
		if (_meta.gameoverRewardCoins <= 0) {
			return null;
		}

		GameOverCellRenderData _data = mAllCellRenderDataList.FirstOrDefault (s => {
			return s.meta.combinType == _meta.combinType;
		});

		if (_data == null) {
			_data = new GameOverCellRenderData ();
			_data.meta = MetaManger.instance.GetMetaCombineItem (_meta.combinType, false);
			_data.num = 0;
			mAllCellRenderDataList.Add (_data);
		}

		return _data;
	}
}
