/*
 * A monster that steps one tile up, down, left or right. The direction order is shuffled on each
 * move, so the first free neighbour chosen is random.
 */
using UnityEngine;

public class WalkMonster : MonsterBasic {

	private DIRECTION[] mDirArray;

	public override void Initialize ()
	{
		// The direction array is built before base.Initialize runs.
		mDirArray = new DIRECTION[4];
		mDirArray[0] = DIRECTION.UP;
		mDirArray[1] = DIRECTION.DOWN;
		mDirArray[2] = DIRECTION.LEFT;
		mDirArray[3] = DIRECTION.RIGHT;
		base.Initialize ();
	}

	public override bool TryToMove ()
	{
		// The shuffle is done in place on the shared array, so each call starts from the previous
		// call's order.
		mDirArray.Shuffle();
		foreach (DIRECTION dir in mDirArray) {
			if (TryToMoveToDirection(dir)){
				return true;
			}
		}
		return false;
	}

	bool TryToMoveToDirection (DIRECTION _dir)
	{
		DataEachTileInfo targetMoveTo = GetTileInfoByDirection(_dir);
		// A move needs a neighbour that exists, is not a swap tile and holds no item.
		if (targetMoveTo != null && !GameSceneUtils.IsSwapTile(targetMoveTo.tileX,targetMoveTo.tileY) && targetMoveTo.item == null)
		{
			// The tile data is updated before the animation, as in JumpMonster.
			DataEachTileInfo oldTileData = DataManger.instance.GetTileInfo(tileX,tileY);
			oldTileData.item = null;
			targetMoveTo.item = this;

			this.tileX = targetMoveTo.tileX;
			this.tileY = targetMoveTo.tileY;

			mMonsterAnimator.PlayMoveToNewPlaceAnimation(tileX,tileY);

			return true;
		}

		return false;
	}

	DataEachTileInfo GetTileInfoByDirection (DIRECTION _dir)
	{
		DataEachTileInfo resultTileInfo = null;
		switch(_dir){
		case DIRECTION.UP:
			// UP means tileY + 1 and DOWN means tileY - 1; a neighbour off the board gives
			// whatever GetTileInfo returns, which the caller checks for null.
			resultTileInfo = DataManger.instance.GetTileInfo(tileX,tileY+1);
			break;
		case DIRECTION.DOWN:
			resultTileInfo = DataManger.instance.GetTileInfo(tileX,tileY-1);
			break;
		case DIRECTION.LEFT:
			resultTileInfo = DataManger.instance.GetTileInfo(tileX-1,tileY);
			break;
		case DIRECTION.RIGHT:
			resultTileInfo = DataManger.instance.GetTileInfo(tileX+1,tileY);
			break;
		}
		
		return resultTileInfo;
	}
}
