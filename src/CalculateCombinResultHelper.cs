/*
 * Works out what a drop or a placed item would merge into by flood-filling the board from one tile
 * through its four neighbours of the same combine type. Each pass collects the linked items. If
 * there are enough, the type steps up to its next level and the search runs again from the same
 * tile, so a chain of merges is found in one call. The three stacks are reused across calls and
 * cleared at the start of every pass.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// CalculateCombinResultHelper
/// </summary>
public class CalculateCombinResultHelper {
    CombinResult mCurrentResult;
    Stack<DataEachTileInfo> mFindOpenStack;
    Stack<DataEachTileInfo> mFindCloseStack;
    Stack<CombineItem> mFindRelateItemStack;

    public CalculateCombinResultHelper() {
        mFindOpenStack = new Stack<DataEachTileInfo>();
        mFindCloseStack = new Stack<DataEachTileInfo>();
        mFindRelateItemStack = new Stack<CombineItem>();
    }

    /// <summary>
    /// Get Combine result
    /// target to tile's item
    /// _willDropItemMeta can be null only when targetTileIndex -> point to specific tile index which has item
    /// </summary>
    public CombinResult GetCombineResult(DataEachTileInfo _targetTile, MetaCombinItem _willDropItem) {
		// A new object per call, so a result kept by a click handler is not changed by later
		// calls; Reset and then isInit move its ID from -1 to 2.
		mCurrentResult = new CombinResult();
        mCurrentResult.Reset();
        mCurrentResult.isInit = true;
        mCurrentResult.checkTile = _targetTile;

        //Loop search...
        bool isNeedLoopSearch = false;

        int minRelateItemCountForCombine;
        string startSearchItemType = null;
        bool isGain3StarItem = false;
        int debugLoopSearchTime = 0;

        if (_willDropItem != null) {
            // A dropped item is not on the board yet, so two linked items plus the drop make
            // three; an item already on the tile counts itself, so three are needed there.
            minRelateItemCountForCombine = 2;
            startSearchItemType = _willDropItem.combinType;
            mCurrentResult.dropItemMeta = _willDropItem;
        }
        else if (_targetTile.item != null) {
            minRelateItemCountForCombine = 3;
            startSearchItemType = _targetTile.item.meta.combinType;
        }
        else {
            //Should not happen....
            minRelateItemCountForCombine = 100;
            // With no type to match, the search finds no items, so the threshold of 100 ends the
            // loop after one pass with no merge.
            Debug.LogErrorFormat("Call to get combine result with tile ({0},{1}) , willDropItemType is null , also nothing on current tile", _targetTile.tileX, _targetTile.tileY);
        }

        do {
            mFindRelateItemStack.Clear();
            mFindOpenStack.Clear();
            mFindCloseStack.Clear();

            //Put first tile in stack
            mFindOpenStack.Push(_targetTile);

            while (mFindOpenStack.Count > 0) {
                DataEachTileInfo out_putTile = mFindOpenStack.Pop();
                DoCheckTile(out_putTile, startSearchItemType);
            }

            // Example: dropping type A beside two linked A items gives a count of 2, which meets
            // the minimum of 2, so the next pass searches A's next-level type from the same tile.
            if (mFindRelateItemStack.Count >= minRelateItemCountForCombine) {
                isNeedLoopSearch = true;
                mCurrentResult.isCanCombine = true;
                //Set next loop
                MetaCombinItem meta = MetaManger.instance.GetMetaCombineItem(startSearchItemType, false);
                startSearchItemType = meta.nextLevelCombinType;
                // Overwritten on every successful pass, so only the last merge decides the star
                // variant asked for below.
                isGain3StarItem = (mFindRelateItemStack.Count >= 3);

                while (mFindRelateItemStack.Count > 0) {
                    mCurrentResult.allRelateItemList.Add(mFindRelateItemStack.Pop());
                }
            }
            else {
                isNeedLoopSearch = false;
            }

            //Debug to protect dead loop
            debugLoopSearchTime++;
            // Caps the chain at 100 passes whatever the level data says.
            if (debugLoopSearchTime >= 100) {
                Debug.LogError("DEBUG:: Do 100 times during combine,which should not happen");
                break;
            }

        } while (isNeedLoopSearch == true);

        if (mCurrentResult.isCanCombine) {
            // startSearchItemType already holds the level after the last successful pass, the item
            // the whole chain ends in.
            mCurrentResult.combinToItemMeta = MetaManger.instance.GetMetaCombineItem(startSearchItemType, isGain3StarItem);
            mCurrentResult.combinGainScore = mCurrentResult.combinToItemMeta.combineScore;
        }
        else {
            //No matched...return willdrop Meta score
            if (_willDropItem != null) {
                // Without a merge the score is the dropped item's own; with no drop it stays 0
                // from Reset.
                mCurrentResult.combinGainScore = _willDropItem.combineScore;
            }
        }

        return mCurrentResult;
    }

    void DoCheckTile(DataEachTileInfo _tileInfo, string _currentCheckCombinType) {
        mFindCloseStack.Push(_tileInfo);
        // The start tile's item is counted whatever its type; neighbours reach here only if they
        // matched.
        if (_tileInfo.item != null) {
            mFindRelateItemStack.Push(_tileInfo.item);
        }

        //Do check left right top bottom
        DoPutTileToOpenOrCloseStack(_tileInfo.tileX + 1, _tileInfo.tileY, _currentCheckCombinType);
        DoPutTileToOpenOrCloseStack(_tileInfo.tileX - 1, _tileInfo.tileY, _currentCheckCombinType);
        DoPutTileToOpenOrCloseStack(_tileInfo.tileX, _tileInfo.tileY + 1, _currentCheckCombinType);
        DoPutTileToOpenOrCloseStack(_tileInfo.tileX, _tileInfo.tileY - 1, _currentCheckCombinType);
    }

    /// <summary>
    /// Put Tile to open or close stack
    /// </summary>
    void DoPutTileToOpenOrCloseStack(int _tileX, int _tileY, string _currentCheckCombinType) {
        // A null info is skipped, and a tile already open or closed is not visited again.
        DataEachTileInfo info = DataManger.instance.GetTileInfo(_tileX, _tileY);
        //_tileInfo should be nullable
        if (info != null && !mFindOpenStack.Contains(info) && !mFindCloseStack.Contains(info)) {
            //Not alreay check. Check current one is it combined type
            if (info.item != null && info.item.meta.isCanCombine && info.item.meta.combinType.Equals(_currentCheckCombinType)) {
                mFindOpenStack.Push(info);
            }
            else {
                // Non-matching neighbours are closed for this pass only; the stacks are cleared
                // before the next level is searched.
                mFindCloseStack.Push(info);
            }
        }
    }
}

/// <summary>
/// Combin result Data.
/// </summary>
public class CombinResult {
    //Cache check Id...can be use by youyo
    int mID = -1;
    bool mIsInit;
	bool mIsShowYoyoAnimation;

    //Result
    public DataEachTileInfo checkTile;
    public MetaCombinItem dropItemMeta;
    public bool isCanCombine;
    public List<CombineItem> allRelateItemList;
    public MetaCombinItem combinToItemMeta;
    public int combinGainScore;

    public CombinResult () {
        allRelateItemList = new List<CombineItem>();
    }

    /// <summary>
    /// mID goes up on Reset and on every set of isInit or isShowYoyoAnimation, even when the value
    /// is unchanged.
    /// </summary>
    public int ID { get { return mID; } }

    public bool isInit {
        get { return mIsInit; }
        set { mIsInit = value; mID++; }
    }

    public bool isShowYoyoAnimation {
        get { return mIsShowYoyoAnimation; }
        set { mIsShowYoyoAnimation = value; mID++; }
    }

    #region Other Function
    /// <summary>
    /// Reset
    /// </summary>
    public void Reset() {
        mID++;
        allRelateItemList.Clear();
        combinGainScore = 0;
        dropItemMeta = null;
        combinToItemMeta = null;
        isCanCombine = false;
        checkTile = null;
        isInit = false;
    }
    #endregion
}
