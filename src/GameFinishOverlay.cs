/*
 * Shows the game-finish result overlay. OnShow groups the finished items by combine type, skips
 * types with no game-over coin reward, adds one table row per group, and sums num × reward into a
 * coin total. After the show animation, the coin label counts up to that total and the OK button
 * fades in. Closing credits the total to the player and notifies GameOverPanelCloseHandle.
 */
using System.Collections.Generic;
using System.Linq;
using CopyEngine;

using DG.Tweening;
using DG.Tweening.Core;

using UnityEngine;

public class GameFinishOverlay : DialogBasic
{
    private UIWidget mContainer;

    public UIWidget leftDoor;

    public UIWidget rightDoor;

    public UIWidget resultPanel;
    public UIWidget resultPanelBackBg;
    public UIWidget resultPanelCenterBg;
    public UIWidget resultPanelOkBtn;

    public UIPanel rewardItemView;

    public UILabel addCoinsNumTF;

    public UITable scrollViewTable;

    public GameObject CellRenderPrefab;

    private List<GameOverCellRenderData> mAllCellRenderDataList;

    private int mTotalAddCoinsNum;

    private int mCoinsTweenValue;

    /// <summary>
    /// The setter also rewrites the label with group separators, so a DOTween running through this
    /// property animates the text; 12500 shows as 12,500 in an English culture.
    /// </summary>
    private int coinsTweenValue
    {
        get
        {
            return mCoinsTweenValue;
        }
        set
        {
            mCoinsTweenValue = value;
            addCoinsNumTF.text = string.Format("{0:#,0}", mCoinsTweenValue);
        }
    }

	#region "生命周期"

	private void Start ()
	{
	}

    void Update()
    {
    }

    #endregion

    /// <summary>
    /// 界面展示时需要进行的操作
    /// </summary>
    /// <param name="_allItemList">All item list.</param>
    public void OnShow(List<CombineItem> _allItemList)
    {
        mAllCellRenderDataList = new List<GameOverCellRenderData>();

        CalculateCurrentRoundCellRenderList(_allItemList);

        mAllCellRenderDataList.ForEach(x =>
        {
            AddCellRenderItemToScrollView(x);
            // Example: a row with num 3 whose meta rewards 20 coins adds 60 to the total.
            mTotalAddCoinsNum += x.num * x.meta.gameoverRewardCoins;
        });

        scrollViewTable.Reposition();
    }

    /// <summary>
    /// 点击到继续按钮
    /// </summary>
    public void OnClickOkBtn()
    {
        Close();
    }

    /// <summary>
    /// 界面被隐藏了需要进行的操作,会通知结算界面
    /// </summary>
    protected override void OnHide()
    {
        // Coins are credited on hide, so the full total is granted whether or not the count-up
        // finished.
        PlayerVo.instance.ChangeCoins(mTotalAddCoinsNum);

        GameOverPanelCloseHandle _eh = CECacaheFind.instance.GetCompoentInGameObject<GameOverPanelCloseHandle>("CodeHolder");
        _eh.OnGameOverPanelClose();
    }

    protected override void OnDialogPlayShowAnimationComplete()
    {
        // Tweens the counter from its current value, 0 on a new overlay, to the total over 0.5 s,
        // then fades the OK button in over 0.3 s.
        DOTween.To(() => coinsTweenValue, x => coinsTweenValue = x, mTotalAddCoinsNum, 0.5f).OnComplete(() =>
        {
            resultPanelOkBtn.DONguiAlpha(1, 0.3f);
        });
    }

    private void AddCellRenderItemToScrollView(GameOverCellRenderData _data)
    {
        GameObject _cellGo = GameObject.Instantiate<GameObject>(CellRenderPrefab);

        CEGenerate.AddChild(scrollViewTable, _cellGo);

        // The cell prefab must have children named NumTF, GainCoinsTF and ItemIcon; otherwise Find
        // returns null and the GetComponent call throws.
        UILabel _numTF = _cellGo.transform.Find("NumTF").GetComponent<UILabel>();
        _numTF.text = "x" + _data.num;

        UILabel _gainCoinsTF = _cellGo.transform.Find("GainCoinsTF").GetComponent<UILabel>();
        _gainCoinsTF.text = "+" + _data.meta.gameoverRewardCoins;

        GameObject _itemIconGo = _cellGo.transform.Find("ItemIcon").gameObject;
        GameObject _itemGo = CombineItemFactory.NewCombineItemGoFromPrefab(_data.meta);
        CEGenerate.AddChild(_itemIconGo, _itemGo);
    }

    private void CalculateCurrentRoundCellRenderList(List<CombineItem> _allItemList)
    {
        _allItemList.ForEach(x =>
        {
            GameOverCellRenderData _data = GetOrCreateCellRenderData(x.meta);

            if (_data != null)
            {
                _data.num++;
            }
        });
    }

    private GameOverCellRenderData GetOrCreateCellRenderData(MetaCombinItem _meta)
    {
        // Types with a zero or negative reward get no row and add nothing to the total.
        if (_meta.gameoverRewardCoins <= 0)
        {
            return null;
        }

        GameOverCellRenderData _data = mAllCellRenderDataList.FirstOrDefault(s =>
        {
            return s.meta.combinType == _meta.combinType;
        });

        if (_data == null)
        {
            _data = new GameOverCellRenderData();
            // The row keeps the meta that MetaManger returns for the type, not the item's own
            // instance; later items of the same type find this row by combinType.
            _data.meta = MetaManger.instance.GetMetaCombineItem(_meta.combinType, false);
            _data.num = 0;
            mAllCellRenderDataList.Add(_data);
        }

        return _data;
    }
}
