/*
 * Stops or starts the yoyo animation on every item linked by a combine result; both do nothing for
 * a null result or one whose isInit is false.
 */
using UnityEngine;

public class ClickHandleUtils {

    public static void TryToStopYoYo(CombinResult _result) {
        if(_result != null && _result.isInit) {
            if(_result.allRelateItemList != null && _result.allRelateItemList.Count > 0) {
                _result.allRelateItemList.ForEach(a => {
                    if(a != null) {
                        a.animator.StopYoYoAnimation();
                    }
                });
            }
        }
    }

    public static void TryToStartYoYo(CombinResult _result) {
        if(_result != null && _result.isInit) {
            if(_result.isCanCombine) {
                if(_result.allRelateItemList != null && _result.allRelateItemList.Count > 0) {
                    _result.allRelateItemList.ForEach(a => {
                        // Each item gets the checked tile's coordinates; only results that can
                        // merge start it.
                        a.animator.StartYoYoAnimation(_result.checkTile.tileX,_result.checkTile.tileY);
                    });
                }
            }
        }
    }
}
