/*
 * Base for the click handlers: the scene manager gives each one the shared DTO and its after-click
 * routine, asks IsCanHandle to pick one, then calls OnClickTile.
 */
using UnityEngine;

/// <summary>
/// GameMangerSubClickLogic Basic,
/// For Implement sub logic in Manger
/// </summary>
public abstract class GameMangerSubClickLogicBasic {

    GameMangerSubLogicDTO mDTO;
    protected System.Action mHandleCompleteCallback;

    public GameMangerSubLogicDTO dto { get { return mDTO; } set { mDTO = value; } }

    public abstract bool IsCanHandle(EachPlayZoneTile _tile, DataEachTileInfo _tileInfo, MetaCombinItem _dropItemMeta);
    public abstract void OnClickTile(EachPlayZoneTile _tile, DataEachTileInfo _tileInfo, MetaCombinItem _dropItemMeta);

    public void SetHandleCompleteCallback(System.Action _completeCallback) {
        mHandleCompleteCallback = _completeCallback;
    }

    /// <summary>
    /// Called when a different handler takes over or a shop item is bought.
    /// </summary>
    public virtual void SwitchOff () {
    }
}
