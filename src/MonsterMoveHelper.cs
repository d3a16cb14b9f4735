/*
 * Runs the monsters' turn after an item is dropped. Jump monsters try to move first, then move
 * monsters in a freshly shuffled order. Any monster stuck at the DTO's current step then turns
 * into a grave. Every grave on the board (combine type "C_0") is collected, shuffled and checked
 * for a triggered combine, and the grave on the drop tile goes first. The dto property must be set
 * before Move, because the stuck check reads its step ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class MonsterMoveHelper
{
	List<MonsterBasic> mAllStuckMonsterList;
	
	List<CombineItem> mAllCurrentRoundGraveList;
	
	CalculateCombinResultHelper mCombineHelper;
	
	CombinResult mCombineResult;

	GameMangerSubLogicDTO mDTO;
	public GameMangerSubLogicDTO dto{
		get{ return mDTO; }
		set{ mDTO = value; }
	}
	
	public MonsterMoveHelper (CalculateCombinResultHelper _combineHelper)
	{
		mCombineHelper = _combineHelper;
		mCombineResult = new CombinResult ();

		mAllStuckMonsterList = new List<MonsterBasic> ();
		mAllCurrentRoundGraveList = new List<CombineItem> ();
	}
	
	public void Move (int _dropTileX, int _dropTileY)
	{
		
		// jump monster will missing this turn, move monster fill that's position
		
		CERandom.Shuffle<MonsterBasic> (DataManger.instance.allMoveMonsterList);
		
		DataManger.instance.allJumpMonsterList.ForEach ((MonsterBasic a) => {
			a.TryToMove ();
		});

		DataManger.instance.allMoveMonsterList.ForEach ((MonsterBasic a) => {
			a.TryToMove ();
		});
		
		CheckStuckMonster (_dropTileX, _dropTileY);
		
	}
	
	public void CheckStuckMonster (int _dropTileX, int _dropTileY)
	{
		
		// The list is cleared here, so it holds only the graves found in this call.
		mAllCurrentRoundGraveList.Clear ();
		
		
		// check stuck monster, and turn it to grave
		// -------------------------------------
		
		// check jump 
		DoTurnEachListStuckMonsterToGrave (DataManger.instance.allJumpMonsterList);
		
		// check move
		DoTurnEachListStuckMonsterToGrave (DataManger.instance.allMoveMonsterList);
		
		
		
		// find all grave
		// -------------------------------------
		
		FindAllGrave ();
		
		// random grave order
		// -------------------------------------
		
		CERandom.Shuffle<CombineItem> (mAllCurrentRoundGraveList); 
		
		// Swaps the grave on the drop tile, if there is one, into slot 0 so its combine is tried
		// first; for example, [g2, g0, g1] with g1 on the drop tile becomes [g1, g0, g2].
		for (int i = 0; i < mAllCurrentRoundGraveList.Count; i++) {
			CombineItem item = mAllCurrentRoundGraveList [i];
			if (item.tileX == _dropTileX && item.tileY == _dropTileY) {
				
				CombineItem tempOne = mAllCurrentRoundGraveList [0];
				mAllCurrentRoundGraveList [0] = item;
				mAllCurrentRoundGraveList [i] = tempOne;
				
				break;
			}
		}
		
		// check every item and check is can combine
		// -------------------------------------
		
		for (int i = 0; i < mAllCurrentRoundGraveList.Count; i++) {
			
			CombineItem item = mAllCurrentRoundGraveList [i];
			
			// A grave removed by an earlier combine in this loop has an empty tile and is skipped.
			DataEachTileInfo tileInfo = DataManger.instance.GetTileInfo (item.tileX, item.tileY);
			
			// When we find that item is already been boom, skip it
			if (tileInfo != null && tileInfo.item != null) {
				
				mCombineResult = mCombineHelper.GetCombineResult (tileInfo, null);
				
				if (mCombineResult.isCanCombine) {
					CombineItemFactory.CreateNewItemByTriggeredCombin (mCombineResult);
				}
			}
			
		}
	}
	
	void DoTurnEachListStuckMonsterToGrave (List<MonsterBasic> _monsterList)
	{
		// Stuck monsters are collected first and converted after, so every monster's stuck check
		// runs before any monster turns into a grave.
		mAllStuckMonsterList.Clear ();
		
		// check stuck
		_monsterList.ForEach ((MonsterBasic monster) => {
			if (monster.isStuck (mDTO.currentStepID)) {
				mAllStuckMonsterList.Add (monster);
			}
		});
		
		// turn to Grave
		mAllStuckMonsterList.ForEach ((MonsterBasic stuckMonster) => {
			stuckMonster.TurnToGrave ();
		});
	}
	
	void FindAllGrave ()
	{
		for (int x = 0; x < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_X; x++) {
			for (int y = 0; y < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_Y; y++) {
				DataEachTileInfo tileInfo = DataManger.instance.GetTileInfo (x, y);
				
				if (tileInfo != null && tileInfo.item != null && tileInfo.item.meta.combinType == "C_0") {
					mAllCurrentRoundGraveList.Add (tileInfo.item);
				}
			}
		}
	}
	
}
