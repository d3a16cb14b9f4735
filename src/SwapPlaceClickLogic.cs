/*
 * Handles clicks on the swap tile, which keeps one item aside. The first click parks the item in
 * hand and draws the next; later clicks exchange the parked item with the one in hand.
 */
using UnityEngine;

/// <summary>
/// Swap Place Click Logic..
/// Deal logic about swap place...
/// </summary>
public class SwapPlaceClickLogic : GameMangerSubClickLogicBasic {

    public override bool IsCanHandle(EachPlayZoneTile _tile, DataEachTileInfo _tileInfo, MetaCombinItem _dropItemMeta) {
        // Registered first, so this handler wins over any item in hand.
        return GameSceneUtils.IsSwapTile(_tile.tileX, _tile.tileY);
    }

    public override void OnClickTile(EachPlayZoneTile _tile, DataEachTileInfo _tileInfo, MetaCombinItem _dropItemMeta) {
        SoundFXUtils.PlaySwapPlaceClickFX();

        MetaCombinItem swapPlaceMeta = DataManger.instance.currentSwapPlaceMeta;
        if (swapPlaceMeta != null) {
            //Has placed..swap
            DataManger.instance.currentSwapPlaceMeta = DataManger.instance.currentSelectItemMeta;
            DataManger.instance.currentSelectItemMeta = swapPlaceMeta;
        }
        else {
            //Not placed
            DataManger.instance.currentSwapPlaceMeta = DataManger.instance.currentSelectItemMeta;
            DataManger.instance.currentSelectItemMeta = dto.choiceNextHelper.GetNextCombineItem();
        }
        mHandleCompleteCallback();
    }

}
