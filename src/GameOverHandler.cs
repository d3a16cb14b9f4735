/*
 * After a move, decides whether the board is stuck and, if so, runs the game-over sequence.
 * IsGameOver scans every tile except the swap place, and any empty tile means play goes on. A full
 * board is still not over when a boom waits in the swap place, which turns on the guide arrow, or
 * when the selected item is a boom. Otherwise a coroutine locks touch, shakes the board and
 * animates off every item. It then restores touch and opens the game-over dialog with the removed
 * items.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class GameOverHandler
{
	enum GameOverStatus
	{
		GAME_NOT_OVER_NORMAL,
		GAME_NOT_OVER_SWAP_HAVE_BOOM,
		GAME_OVER
	}
	
	public GameOverHandler ()
	{
	}
	
	
	public void DetectAndHandleGameOver ()
	{
		GameOverStatus status = IsGameOver ();
		
		DataManger.instance.isShowSwapPlaceGuideArrow = (status == GameOverStatus.GAME_NOT_OVER_SWAP_HAVE_BOOM);
		
		if (status == GameOverStatus.GAME_OVER) {
			CEGenerate.StartCoroutine (StartGameOverHandleFlow ());
		}
	}


	// Gave over handle flow
	//////////////////////////////////////////////
	IEnumerator StartGameOverHandleFlow ()
	{
		TouchDisableManger.instance.DisableTouch ();
		
		yield return new WaitForSeconds (0.5f);
		
		GameObject gameRoot = CECacaheFind.instance.GetGameObjectByFullPath ("UI Root/MiddlePanel/CenterArea/GameTile/GamePlayZone");
		// The shake lasts 1s and loops twice, so the 2.5s wait lets it finish before items are
		// cleared.
		gameRoot.transform.DOShakePosition (1f, 30).SetLoops (2);
		
		yield return new WaitForSeconds (2.5f);
		
		
		List<CombineItem> allItemList = new List<CombineItem> ();
		for (int x = 0; x < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_X; x++) {
			for (int y = 0; y < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_Y; y++) {
				DataEachTileInfo tileInfo = DataManger.instance.GetTileInfo (x, y);
				
				if (tileInfo != null && tileInfo.item != null) {
					CombineItem item = tileInfo.item;
					allItemList.Add (item);
					// Tile data is cleared before the item's exit animation, so the board reads as
					// empty right away.
					item.CleanTileReference ();
					
					item.animator.PlayGameOverAnimationAndDestory ();
				}
				
			}
		}
		
		yield return new WaitForSeconds (2f);
		
		TouchDisableManger.instance.EnableTouch ();
		
		DialogUtils.PopGameOver (allItemList);
	}
	
	
	
	public void StartNewRound ()
	{
		DataManger.instance.isShowSwapPlaceGuideArrow = false;
	}
	
	
	GameOverStatus IsGameOver ()
	{
		bool hasBoomSwapPlaceHandle = false;
		
		for (int x = 0; x < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_X; x++) {
			for (int y = 0; y < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_Y; y++) {
				
				if (x == GameSceneConfig.GAME_PLAY_ZONE_SWAP_PLACE_TILE_X && y == GameSceneConfig.GAME_PLAY_ZONE_SWAP_PLACE_TILE_Y) {
					if (DataManger.instance.currentSwapPlaceMeta != null && DataManger.instance.currentSwapPlaceMeta.itemType == "boom") {
						hasBoomSwapPlaceHandle = true;
					}
					
				} else {
					
					DataEachTileInfo tileInfo = DataManger.instance.GetTileInfo (x, y);
					
					if (tileInfo == null) {
						Debug.LogFormat ("Tile ({0},{1}) not have tileinfo", x, y);
					}

					if (tileInfo.item == null) {
						return GameOverStatus.GAME_NOT_OVER_NORMAL;
					}
				}
			}
		}
		
		if (hasBoomSwapPlaceHandle) {
			return GameOverStatus.GAME_NOT_OVER_SWAP_HAVE_BOOM;
		}
		
		// Reached only when every tile but the swap place is full; a boom in hand can still be
		// used, so play continues.
		if (DataManger.instance.currentSelectItemMeta.itemType == "boom") {
			return GameOverStatus.GAME_NOT_OVER_NORMAL;
		}
		
		return GameOverStatus.GAME_OVER;
	}
}
