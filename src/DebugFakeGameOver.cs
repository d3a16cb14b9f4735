/*
 * Debug click handler that forces a game over. It collects every item on the board and detaches
 * each one from its tile. It then plays each item's game-over animation and passes the collected
 * list to the game-over dialog.
 */
using System.Collections.Generic;
using UnityEngine;

public class DebugFakeGameOver : MonoBehaviour {

	public void OnClick() {
		var items = new List<CombineItem>();
		for(var x = 0; x < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_X; x++) {
			for(var y = 0; y < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_Y; y++) {
				var info = DataManger.instance.GetTileInfo(x, y);
				if(info != null && info.item != null) {
					var item = info.item;
					items.Add(item);
					item.CleanTileReference();
					item.animator.PlayGameOverAnimationAndDestory();
				}
			}
		}
		DialogUtils.PopGameOver(items);
	}
}
