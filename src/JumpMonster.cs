/*
 * Moves a jump monster to a random empty tile anywhere on the board. It updates the tile data
 * first and then animates the move.
 */
using UnityEngine;
using System.Collections.Generic;

public class JumpMonster : MonsterBasic {

	public override bool TryToMove ()
	{
		DataEachTileInfo tileInfo = GetRandomEmptyTile();
		bool isHaveresult;
		if (tileInfo != null)
		{
			isHaveresult = true;
			
			// The old tile is cleared and the new one claimed before the coordinates change, so
			// the animator receives the destination tile.
			DataEachTileInfo oldTileData = DataManger.instance.GetTileInfo(tileX,tileY);
			oldTileData.item = null;
			tileInfo.item = this;

			this.tileX = tileInfo.tileX;
			this.tileY = tileInfo.tileY;

			mMonsterAnimator.PlayMoveToNewPlaceAnimation(tileX,tileY);
		}else{
			isHaveresult = false;
		}

		return isHaveresult;
	}

	DataEachTileInfo GetRandomEmptyTile(){
		List<DataEachTileInfo> emptyTileInfoList = new List<DataEachTileInfo>();
		for (int x = 0; x < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_X; x++)
		{
			for (int y = 0; y < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_Y; y++)
			{
				DataEachTileInfo eachTileInfo = DataManger.instance.GetTileInfo(x,y);
				if (eachTileInfo != null && eachTileInfo.item == null){
					emptyTileInfoList.Add(eachTileInfo);
				}
			}
		}

		// TryToMove treats a null result from here as no move.
		return emptyTileInfoList.InCollection();
	}
}
