/*
 * Handles a click while the item in hand is a boom, using two clicks on the same tile. The first
 * click on an occupied tile marks it, and a second click on that tile blows up its item. The blast
 * may leave a new item of the meta's explodeToType, which is then checked for a merge with its
 * neighbours before the next item is drawn. Finishing work goes through DoRestLogic, which calls
 * the shared completion callback either directly or after the merge animation.
 */
using UnityEngine;

/// <summary>
/// click on boom
/// 
/// </summary>
public class BoomClickLogic : GameMangerSubClickLogicBasic {

    /// <summary>
    /// Holds the merge check for the item left by the blast; only DoBoomLogic reads it.
    /// </summary>
    CombinResult mCombineResult;
    int mLastClickTileX = -1;
    int mLastClickTileY = -1;

    public override bool IsCanHandle(EachPlayZoneTile _tile, DataEachTileInfo _tileInfo, MetaCombinItem _dropItemMeta) {
        return _dropItemMeta.itemType == "boom";
    }

    public override void OnClickTile(EachPlayZoneTile _tile, DataEachTileInfo _tileInfo, MetaCombinItem _dropItemMeta) {
        // On the second click on the marked tile, the completion callback comes from DoRestLogic,
        // not from this branch.
        if (_tile.tileX == mLastClickTileX && _tile.tileY == mLastClickTileY) {
            DoBoomLogic(_tile, _tileInfo, _dropItemMeta);
            ResetCacheData();
        }
        else {
            if(_tileInfo.item != null) {
                mLastClickTileX = _tile.tileX;
                mLastClickTileY = _tile.tileY;
                DataManger.instance.currentSelectTile = _tile;
            }
            else {
                // Clicking an empty tile leaves any marked tile as it was.
                FxUtils.PlayWrongClickAnimationAtTile(_tile.tileX, _tile.tileY);
            }

            mHandleCompleteCallback();
        }
    }

    public override void SwitchOff() {
        ResetCacheData();
    }

    //Private
    void DoBoomLogic(EachPlayZoneTile _tile, DataEachTileInfo _tileInfo, MetaCombinItem _dropItemMeta) {
        // Read before the item is destroyed below; the literal "none" means nothing replaces it.
        string explodeToType = _tileInfo.item.meta.explodeToType;

        SoundFXUtils.PlayBoomItemFX();
        FxUtils.PlayBoomExplosionFx(_tile.tileX, _tile.tileY);

        CombineItem combineItem = _tileInfo.item;
        combineItem.CleanTileReference();
        CEGenerate.Destroy(combineItem);

        if (explodeToType != "none") {
            MetaCombinItem explodeToCombineMeta = MetaManger.instance.GetMetaCombineItem(explodeToType, false);
            CombineItemFactory.CreateNewItemWithoutAnimation(explodeToCombineMeta, _tile.tileX, _tile.tileY);

            // With a null drop meta, the search starts from the item on this tile and needs three
            // linked items, that item included.
            mCombineResult = dto.calculateCombinResultHelper.GetCombineResult(_tileInfo, null);
            if (mCombineResult.isCanCombine) {
                CombineItemFactory.CreateNewItemByCombine(mCombineResult, () => DoRestLogic(_tile.tileX, _tile.tileY));
            } else {
                DoRestLogic(_tile.tileX, _tile.tileY);
            }
        }
        else {
            DoRestLogic(_tile.tileX, _tile.tileY);
        }
    }

    void DoRestLogic(int _tileX, int _tileY) {
        // Takes the exploded tile from its caller: the stored click coordinates are already reset
        // to -1 when a merge finishes later through its callback.
        dto.monsterMoveHelper.CheckStuckMonster(_tileX, _tileY);

        DataManger.instance.currentSelectItemMeta = dto.choiceNextHelper.GetNextCombineItem();
        DataManger.instance.currentSelectTile = null;

        mHandleCompleteCallback();
    }

    void ResetCacheData() {
        mLastClickTileX = -1;
        mLastClickTileY = -1;
    }
}
