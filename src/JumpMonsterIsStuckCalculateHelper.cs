/*
 * Counts a jump monster as stuck only when the board has no empty tile; the tile arguments are not
 * used.
 */
using UnityEngine;

public class JumpMonsterIsStuckCalculateHelper : IIsStuckCalculateHelper {

	private bool mLastCheckResult;
	private int mLastTimeCheckID = -1;

	public bool isStuck (int _tileX, int _tileY, int checkTimeID)
	{
		if (checkTimeID != mLastTimeCheckID){
			checkTimeID = mLastTimeCheckID;
			mLastCheckResult = true;
			for (int i = 0; i < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_X; i++)
			{
				for (int j = 0; j < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_Y; j++)
				{
					DataEachTileInfo tileInfo = DataManger.instance.GetTileInfo(i,j);
					if (tileInfo != null && tileInfo.item == null){
						mLastCheckResult = false;
						// The break leaves only the inner loop; the outer loop keeps scanning, but
						// the result stays false.
						break;
					}
				}
			}
		}

		return mLastCheckResult;
	}

}
