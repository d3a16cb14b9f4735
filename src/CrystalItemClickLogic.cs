/*
 * Handles a crystal in hand, which takes on the type that merges best with its neighbours. It
 * reuses the normal two-click preview and confirm flow and only replaces how the combine result is
 * worked out. Each neighbouring item's meta is tried as the drop, and the winner is computed once
 * more as the real result.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Crystal Item Click Logic
/// 
/// </summary>
public class CrystalItemClickLogic : NormalItemClickLogic {

    List<CombineItem> mAroundItemList;

    public CrystalItemClickLogic() {
        mAroundItemList = new List<CombineItem>();
    }

    public override bool IsCanHandle(EachPlayZoneTile _tile, DataEachTileInfo _tileInfo, MetaCombinItem _dropItemMeta) {
        return _dropItemMeta.itemType == "crystal";
    }

    protected override CombinResult GetCombinResult(EachPlayZoneTile _tile, DataEachTileInfo _tileInfo, MetaCombinItem _dropItemMeta) {

        //First push around Item list
        PushAroundItemToList(_tile.tileX, _tile.tileY);

        //Calculate which crystal will gain most greeness crystal
        int maxCrystalLevel = -1;
        int maxCrystalGainMaxScoreNum = -1;
        MetaCombinItem gainMostScoreMetaCombinItem = null;

        for(int i = 0; i < mAroundItemList.Count; i++) {
            MetaCombinItem eachItemMeta = mAroundItemList[i].meta;
            //Calculate result
            CombinResult calculateResult = dto.calculateCombinResultHelper.GetCombineResult(_tileInfo, eachItemMeta);
            if (calculateResult.isCanCombine) {
                // A candidate wins only if it is at least as high in rank and as large in count;
                // later neighbours win ties. Example: rank 2 with 3 items, then rank 3 with 2
                // items, keeps the first.
                if (gainMostScoreMetaCombinItem == null ||
                    (calculateResult.combinToItemMeta.crystalRank >= maxCrystalLevel && calculateResult.allRelateItemList.Count >= maxCrystalGainMaxScoreNum)) {
                    //Choice this
                    gainMostScoreMetaCombinItem = eachItemMeta;
                    maxCrystalGainMaxScoreNum = calculateResult.allRelateItemList.Count;
                    maxCrystalLevel = calculateResult.combinToItemMeta.crystalRank;
                }
            }
        }

        //Optimizer
        if (gainMostScoreMetaCombinItem == null) {
            // With no merge found, the crystal is placed as type D_0, since the confirm click
            // drops the result's drop meta.
            gainMostScoreMetaCombinItem = MetaManger.instance.GetMetaCombineItem("D_0", false);
        }

        return dto.calculateCombinResultHelper.GetCombineResult(_tileInfo, gainMostScoreMetaCombinItem);
    }

    /// <summary>
    /// Push items around target tile to List
    /// </summary>
    void PushAroundItemToList(int _tileX, int _tileY) {
        mAroundItemList.Clear();

        DoPushItemToList(_tileX + 1, _tileY);
        DoPushItemToList(_tileX - 1, _tileY);
        DoPushItemToList(_tileX, _tileY + 1);
        DoPushItemToList(_tileX, _tileY - 1);
    }

    void DoPushItemToList(int _tileX, int _tileY) {
        DataEachTileInfo info = DataManger.instance.GetTileInfo(_tileX, _tileY);
        if (info != null && info.item != null) {
            mAroundItemList.Add(info.item);
        }
    }
}
