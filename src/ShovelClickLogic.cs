/*
 * Handles a shovel in hand with two clicks: the first on an occupied tile marks it, and a second
 * on the same tile removes its item and puts that item in hand. Every click, wrong ones too, ends
 * with the completion callback.
 */
using UnityEngine;

/// <summary>
/// clicke on shovel..
/// 
/// </summary>
public class ShovelClickLogic : GameMangerSubClickLogicBasic {
    int mLastClickTileX = -1;
    int mLastClickTileY = -1;

    public override bool IsCanHandle(EachPlayZoneTile _tile, DataEachTileInfo _tileInfo, MetaCombinItem _dropItemMeta) {
        return _dropItemMeta.itemType == "shovel";
    }

    public override void OnClickTile(EachPlayZoneTile _tile, DataEachTileInfo _tileInfo, MetaCombinItem _dropItemMeta) {
        if (_tile.tileX == mLastClickTileX && _tile.tileY == mLastClickTileY) {
            DoShovelLogic(_tile, _tileInfo, _dropItemMeta);
            ResetCacheData();
        }
        else {
            // Only an occupied tile can be marked; an empty one keeps any earlier mark.
            if (_tileInfo.item != null) {
                mLastClickTileX = _tile.tileX;
                mLastClickTileY = _tile.tileY;
                DataManger.instance.currentSelectTile = _tile;
            }
            else {
                FxUtils.PlayWrongClickAnimationAtTile(_tile.tileX, _tile.tileY);
            }
        }

        mHandleCompleteCallback();
    }

    public override void SwitchOff() {
        ResetCacheData();
    }

    //Private
    void DoShovelLogic(EachPlayZoneTile _tile, DataEachTileInfo _tileInfo, MetaCombinItem _dropItemMeta) {
        //No animation... just shoveled
        CombineItem combineItem = _tileInfo.item;
        combineItem.CleanTileReference();
        CEGenerate.Destroy(combineItem);
        // Pushed and then popped at once, so the removed item's meta becomes the item in hand.
        dto.choiceNextHelper.PushNextCombineItem(combineItem.meta);
        DataManger.instance.currentSelectItemMeta = dto.choiceNextHelper.GetNextCombineItem();
        // No score, step count or stamina changes here.
        DataManger.instance.currentSelectTile = null;

        SoundFXUtils.PlayShovelItemFX();
    }

    void ResetCacheData() {
        mLastClickTileX = -1;
        mLastClickTileY = -1;
    }
}
