/*
 * Handles clicks on chests, the items whose combine type is C_2 or D_2. The first click on a chest
 * marks it and shows the open-chest icon above it; a second click on the same tile opens it for
 * coins and clears the mark. Each click ends with the completion callback.
 */
using UnityEngine;

public class ChestItemClickLogic:GameMangerSubClickLogicBasic {

    int mLastClickTileX = -1;
    int mLastClickTileY = -1;

    /// <summary>
    /// Looked up through the cache on every access rather than kept in a field.
    /// </summary>
    UIWidget openChestIcon { get { return CECacaheFind.instance.GetCompoentInGameObject<UIWidget>(GameSceneConfig.GO_PATH_OPEN_CHEST_ICON); } }

    public override bool IsCanHandle(EachPlayZoneTile _tile, DataEachTileInfo _tileInfo, MetaCombinItem _dropItemMeta) {
        if(_tileInfo == null || _tileInfo.item == null)
            return false;
        if(_tileInfo.item.meta.combinType != "C_2" && _tileInfo.item.meta.combinType != "D_2")
            return false;
        return true;
    }

    public override void OnClickTile(EachPlayZoneTile _tile, DataEachTileInfo _tileInfo, MetaCombinItem _dropItemMeta) {
        // Opening resets the stored tile, so a new chest on the same tile needs its preview click.
        if(_tile.tileX == mLastClickTileX && _tile.tileY == mLastClickTileY) {
            OpenChestLogic(_tile,_tileInfo,_dropItemMeta);
        } else {
            PreviewLogic(_tile,_tileInfo,_dropItemMeta);
        }
        mHandleCompleteCallback();
    }

    public override void SwitchOff() {
        mLastClickTileX = -1;
        mLastClickTileY = -1;
        HideChestIcon();

    }

    void PreviewLogic(EachPlayZoneTile _tile, DataEachTileInfo _tileInfo, MetaCombinItem _dropItemMeta) {
        mLastClickTileX = _tile.tileX;
        mLastClickTileY = _tile.tileY;
        // Clears any selected tile, so no tile stays selected while a chest is marked.
        DataManger.instance.currentSelectTile = null;
        MoveOpenChestIconTo(_tile.tileX,_tile.tileY);
    }

    void OpenChestLogic(EachPlayZoneTile _tile, DataEachTileInfo _tileInfo, MetaCombinItem _dropItemMeta) {
        mLastClickTileX = -1;
        mLastClickTileY = -1;
        HideChestIcon();
        CombineItem combineItem = _tileInfo.item;
        combineItem.CleanTileReference();
        combineItem.animator.PlayOpenChestAnimationAndDestory();
        // Coins come from the chest's meta, read from the item after its tile link is cleared.
        PlayerVo.instance.ChangeCoins(combineItem.meta.clickGainCoinsNum);
        SoundFXUtils.PlayOpenChestFX();
    }


    void MoveOpenChestIconTo(int _tileX, int _tileY) {
        CEGenerate.CESetActive(openChestIcon,true);
        openChestIcon.depth = GameSceneConfig.OPEN_CHEST_GUIDE_ARROW_DEPTH;
        Vector3 tileCenterPos = GameSceneUtils.GetPlayZoneTileCenterPos(_tileX,_tileY);
        // Raises the icon 60 units above the tile centre in local coordinates.
        tileCenterPos.y += 60;
        openChestIcon.transform.localPosition = tileCenterPos;
    }

    void HideChestIcon() {
        CEGenerate.CESetActive(openChestIcon,false);
    }
}
