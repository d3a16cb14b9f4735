/*
 * Sets up a new round. It resets the choose-next helper, the guide-arrow flag and any active click
 * handle, then resets DataManger and makes sure a selected item exists. It then refills the board:
 * every tile but the swap place is marked, and items come either from save data, one per saved
 * tile, or from a random mix placed on shuffled free tiles.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewRoundLogicHelper
{
	GameMangerSubLogicDTO mDTO;
	
	public NewRoundLogicHelper (GameMangerSubLogicDTO _dto)
	{
		mDTO = _dto;
	}


	public void StartNewRound (bool _isFromSaveData)
	{
		mDTO.choiceNextHelper.StartNewRound ();
		
		// Reset bottom
		// ---------------------------------------------
		mDTO.gameoverHandler.StartNewRound ();
		
		// Clean up click handle 
		// ---------------------------------------------
		if (mDTO.mPreviousClickHandle != null) {
			mDTO.mPreviousClickHandle.SwitchOff ();
			mDTO.mPreviousClickHandle = null;
		}

		
		DataManger.instance.Reset (_isFromSaveData);
		

		// A selected meta that is left after Reset is kept; a new one is drawn only when it is
		// null.
		if (DataManger.instance.currentSelectItemMeta == null) {
			DataManger.instance.currentSelectItemMeta = mDTO.choiceNextHelper.GetNextCombineItem ();
		}

		ResetMap (_isFromSaveData);
	}
	
	void ResetMap (bool _isFromSaveData)
	{
		for (int x = 0; x < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_X; x++) {
			for (int y = 0; y < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_Y; y++) {
				
				// The swap place is skipped here and in both fill paths, so on reset it is never
				// marked or filled.
				if (x == GameSceneConfig.GAME_PLAY_ZONE_SWAP_PLACE_TILE_X && y == GameSceneConfig.GAME_PLAY_ZONE_SWAP_PLACE_TILE_Y) {
					continue;
				}
				
				DataManger.instance.MarkPlayZoneTileByIndex (x, y);
			}
		}

		
		if (_isFromSaveData) {
			DoResetMapFromSaveData ();
		} else {
			DoResetMapByRandom ();
		}
	}
	
	
	void DoResetMapFromSaveData ()
	{
		for (int x = 0; x < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_X; x++) {
			for (int y = 0; y < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_Y; y++) {
				
				if (x == GameSceneConfig.GAME_PLAY_ZONE_SWAP_PLACE_TILE_X && y == GameSceneConfig.GAME_PLAY_ZONE_SWAP_PLACE_TILE_Y) {
					continue;
				}
				
				MetaCombinItem placeMeta = SaveDataVo.instance.GetPlaceMeta (x, y);
				
				if (placeMeta != null) {
					CombineItemFactory.CreateNewItemForInit (placeMeta, x, y);
				}
			}
		}
	}
	
	
	void DoResetMapByRandom ()
	{
		List<VectorInt2> indexList = new List<VectorInt2> ();
		
		for (int x = 0; x < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_X; x++) {
			for (int y = 0; y < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_Y; y++) {
				
				if (x == GameSceneConfig.GAME_PLAY_ZONE_SWAP_PLACE_TILE_X && y == GameSceneConfig.GAME_PLAY_ZONE_SWAP_PLACE_TILE_Y) {
					continue;
				}
				
				indexList.Add (new VectorInt2 (x, y));
			}
		}

		// random
		CERandom.Shuffle<VectorInt2> (indexList); 

		List<MetaCombinItem> allNeedInitMetaList = new List<MetaCombinItem> ();
		
		// Integer Random.Range excludes the upper bound, so (0,2) gives 0 or 1 and (6,9) gives 6
		// to 8. These six calls add 8 to 16 items, and B_0 can add one more after the tutorial.
		DoPushMetaToList (allNeedInitMetaList, UnityEngine.Random.Range (0, 2), "C_0");
		
		DoPushMetaToList (allNeedInitMetaList, UnityEngine.Random.Range (1, 3), "D_0");

		DoPushMetaToList (allNeedInitMetaList, UnityEngine.Random.Range (0, 3), "A_3");
		
		DoPushMetaToList (allNeedInitMetaList, UnityEngine.Random.Range (0, 2), "A_2");
		
		DoPushMetaToList (allNeedInitMetaList, UnityEngine.Random.Range (1, 3), "A_1");
		
		DoPushMetaToList (allNeedInitMetaList, UnityEngine.Random.Range (6, 9), "A_0");
		
		// If already pass tutorial, We can init P monster
		if (TutorialManger.instance.IsAlreadyFinishWalkMonsterTutorial ()) {
			DoPushMetaToList (allNeedInitMetaList, UnityEngine.Random.Range (0, 2), "B_0");
		}
		
		for (int i = 0; i < allNeedInitMetaList.Count; i++) {
			MetaCombinItem meta = allNeedInitMetaList [i]; 
			
			// Item i takes the i-th shuffled free tile, so no two items share a tile; this needs
			// no more items than free tiles, which means at most 17 here.
			VectorInt2 posInGrid = indexList [i]; 
			
			CombineItemFactory.CreateNewItemForInit (meta, posInGrid.x, posInGrid.y);
		}
	}
	
	void DoPushMetaToList (List<MetaCombinItem> _allNeedInitMetaList, int _num, string _combineType)
	{
		// A count of zero adds nothing.
		if (_num > 0) {
			for (int i = 0; i < _num; i++) {
				MetaCombinItem meta = MetaManger.instance.GetMetaCombineItem (_combineType, false);
				_allNeedInitMetaList.Add (meta);
			}
		}
	}
}
