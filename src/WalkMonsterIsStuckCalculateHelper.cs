/*
 * Flood-fills from a walk monster's tile through empty tiles and monster tiles. The monster is not
 * stuck if the fill reaches an empty tile or a jump monster's tile. The open stack holds tiles
 * still to visit; the close stack holds tiles visited or found blocked. checkTimeID is not used.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class WalkMonsterIsStuckCalculateHelper : IIsStuckCalculateHelper {
	
	private Stack<DataEachTileInfo> mFindOpenStack;
	private Stack<DataEachTileInfo> mFindCloseStack;

	public WalkMonsterIsStuckCalculateHelper ()
	{
		mFindOpenStack = new Stack<DataEachTileInfo>();
		mFindCloseStack = new Stack<DataEachTileInfo>();
	}

	public bool isStuck (int _tileX, int _tileY, int checkTimeID)
	{
		mFindOpenStack.Clear();
		mFindCloseStack.Clear();
		DataEachTileInfo dataTileInfo = DataManger.instance.GetTileInfo(_tileX,_tileY);

		// The start tile holds the monster itself, so the search normally expands to its
		// neighbours at once.
		mFindOpenStack.Push(dataTileInfo);

		while (mFindOpenStack.Count > 0) {
			if (DoCheckTile(mFindOpenStack.Pop())){
				return false;
			}
		}

		return true;
	}

	//true can stop!
	bool DoCheckTile (DataEachTileInfo _tileInfo)
	{
		if (_tileInfo != null)
		{
			mFindCloseStack.Push(_tileInfo);
			// Reaching an empty tile or a jump monster's tile ends the search, and isStuck returns
			// false.
			if (_tileInfo.item == null || _tileInfo.item.meta.itemType == "jumpMonster")
			{
				return true;
			}
			
			DoPutTileToOpenOrCloseStack(_tileInfo.tileX+1,_tileInfo.tileY);
			DoPutTileToOpenOrCloseStack(_tileInfo.tileX-1,_tileInfo.tileY);
			DoPutTileToOpenOrCloseStack(_tileInfo.tileX,_tileInfo.tileY+1);
			DoPutTileToOpenOrCloseStack(_tileInfo.tileX,_tileInfo.tileY-1);
		}

		return false;
	}

	void DoPutTileToOpenOrCloseStack (int _tileX,int _tileY)
	{
		DataEachTileInfo eachTileInfo = DataManger.instance.GetTileInfo(_tileX,_tileY);
		// Contains scans the whole stack, so each neighbour check costs time in proportion to the
		// tiles already seen.
		if (eachTileInfo != null && !mFindOpenStack.Contains(eachTileInfo) && !mFindCloseStack.Contains(eachTileInfo))
		{
			// Empty and monster tiles are queued for expansion; any other item blocks the path and
			// goes straight to the close stack.
			if (eachTileInfo.item == null || eachTileInfo.item.meta.itemType.Equals("jumpMonster") || eachTileInfo.item.meta.itemType.Equals("walkMonster"))
			{
				mFindOpenStack.Push(eachTileInfo);
			}else{
				mFindCloseStack.Push(eachTileInfo);
			}
		}
	}
}
