/*
 * Handles placing the item in hand on an empty tile with two clicks. The first click previews the
 * combine result and starts yoyo animations on the items that would merge; a second click on the
 * same tile places or merges it. Clicks are blocked during the merge or drop animation. The
 * finishing callback then updates score, step count, stamina and the next item before calling the
 * completion callback.
 */
using UnityEngine;

public class NormalItemClickLogic : GameMangerSubClickLogicBasic {

    /// <summary>
    /// Result computed at preview time and used unchanged by the confirm click.
    /// </summary>
    CombinResult mConbinResult;
    int mLastClickTileX = -1;
    int mLastClickTileY = -1;

    public override bool IsCanHandle(EachPlayZoneTile _tile, DataEachTileInfo _tileInfo, MetaCombinItem _dropItemMeta) {
        //Normal click cover all type logic
        return true;
    }

    public override void OnClickTile(EachPlayZoneTile _tile, DataEachTileInfo _tileInfo, MetaCombinItem _dropItemMeta) {
        if (_tile.tileX == mLastClickTileX && _tile.tileY == mLastClickTileY) {
            CombineLogic(_tile, _tileInfo, _dropItemMeta);
            // Clears the mark at once, before the animation ends; the completion callback comes
            // later from OnCombineItemCreatComplete.
            ResetCacheData();
        }
        else {
            PreviewLogic(_tile, _tileInfo, _dropItemMeta);
            mHandleCompleteCallback();
        }
    }

    public override void SwitchOff() {
        StopYoYoAnimation();
        ResetCacheData();
    }

    //Private Function
    protected virtual CombinResult GetCombinResult(EachPlayZoneTile _tile, DataEachTileInfo _tileInfo, MetaCombinItem _dropItemMeta) {
        return dto.calculateCombinResultHelper.GetCombineResult(_tileInfo, _dropItemMeta);
    }

    void PreviewLogic(EachPlayZoneTile _tile, DataEachTileInfo _tileInfo, MetaCombinItem _dropItemMeta) {
        // Only an existing empty tile can be previewed; an occupied tile only plays the
        // wrong-click effect and keeps any earlier mark.
        if (_tileInfo != null && _tileInfo.item == null) {
            //Stop
            StopYoYoAnimation();

            mLastClickTileX = _tile.tileX;
            mLastClickTileY = _tile.tileY;
            DataManger.instance.currentSelectTile = _tile;

            // Virtual so that CrystalItemClickLogic can choose the drop type.
            mConbinResult = GetCombinResult(_tile, _tileInfo, _dropItemMeta);

            //Show
            PlayYoYoAnimation();
            SoundFXUtils.PlayChangeTileFX();
        }
        else {
            FxUtils.PlayWrongClickAnimationAtTile(_tile.tileX, _tile.tileY);
        }
    }

    void CombineLogic(EachPlayZoneTile _tile, DataEachTileInfo _tileInfo, MetaCombinItem _dropItemMeta) {
        // Makes GameSceneManger ignore clicks until OnCombineItemCreatComplete clears it.
        DataManger.instance.isDuringAnimation = true;
        if (mConbinResult.isCanCombine) {
            CombineItemFactory.CreateNewItemByCombine(mConbinResult, OnCombineItemCreatComplete);
        }
        else {
            //Just drop item
            MetaCombinItem meta = MetaManger.instance.GetMetaCombineItem(mConbinResult.dropItemMeta.combinType, false);
            CombineItemFactory.CreateNewItemWithoutCombine(meta, _tile.tileX, _tile.tileY, OnCombineItemCreatComplete);
        }
    }

    private void OnCombineItemCreatComplete() {
        dto.monsterMoveHelper.Move(mConbinResult.checkTile.tileX, mConbinResult.checkTile.tileY);
        DataManger.instance.currentSelectTile = null;
        // Adds the merge target's score, or the dropped item's own score when nothing merged.
        DataManger.instance.currentRoundScore += mConbinResult.combinGainScore;
        DataManger.instance.currentRoundStepNum++;
        DataManger.instance.currentSelectItemMeta = dto.choiceNextHelper.GetNextCombineItem();
        PlayerVo.instance.ChangeStamina(-1);
        DataManger.instance.isDuringAnimation = false;
        mHandleCompleteCallback();
    }

    void StopYoYoAnimation() {
        ClickHandleUtils.TryToStopYoYo(mConbinResult);
    }

    void PlayYoYoAnimation() {
        ClickHandleUtils.TryToStartYoYo(mConbinResult);
    }

    void ResetCacheData() {
        mLastClickTileX = -1;
        mLastClickTileY = -1;
        DataManger.instance.currentSelectTile = null;
    }
}
