using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The state of the round being played: the 6x6 board, the held and swap items, score, step and
/// the shop purchases of this round.
/// </summary>
public class DataManger {
	private static DataManger mInstance;

	private DataEachTileInfo[,] mAllTileInfo;
	private bool[,] mIsPlayZoneTileMarked;

	public MetaCombinItem currentSelectItemMeta;
	public MetaCombinItem currentSwapPlaceMeta;
	public EachPlayZoneTile currentSelectTile;
	public int currentRoundScore;
	public int currentRoundStepNum;
	public bool isDuringAnimation;
	public bool isShowSwapPlaceGuideArrow;
	public List<MonsterBasic> allMoveMonsterList = new List<MonsterBasic>();
	public List<MonsterBasic> allJumpMonsterList = new List<MonsterBasic>();
	public List<ShopBuyItemVo> currentRoundBuyItemVoList = new List<ShopBuyItemVo>();
	// Goes up each round, so the shop's counts start afresh.
	public int gameRoundID;
	public string debugRandnomType;

	public static DataManger instance {
		get {
			if(mInstance == null) {
				mInstance = new DataManger();
			}
			return mInstance;
		}
	}

	private DataManger() {
		mAllTileInfo = new DataEachTileInfo[GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_X, GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_Y];
		mIsPlayZoneTileMarked = new bool[GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_X, GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_Y];
		for(int x = 0; x < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_X; x++) {
			for(int y = 0; y < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_Y; y++) {
				mAllTileInfo[x, y] = new DataEachTileInfo();
				mAllTileInfo[x, y].tileX = x;
				mAllTileInfo[x, y].tileY = y;
			}
		}
	}

	/// <summary>
	/// Null off the board and for the swap slot, whose item is currentSwapPlaceMeta.
	/// </summary>
	public DataEachTileInfo GetTileInfo(int _tileX, int _tileY) {
		if(_tileX < 0 || _tileY < 0 || _tileX >= GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_X || _tileY >= GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_Y
			|| GameSceneUtils.IsSwapTile(_tileX, _tileY)) {
			return null;
		}
		return mAllTileInfo[_tileX, _tileY];
	}

	public void MarkPlayZoneTileByIndex(int _tileX, int _tileY) {
		mIsPlayZoneTileMarked[_tileX, _tileY] = true;
	}

	public void UnMarkPlayZoneTileByIndex(int _tileX, int _tileY) {
		mIsPlayZoneTileMarked[_tileX, _tileY] = false;
	}

	/// <summary>
	/// 1 for a marked tile, 0 for one that is not; EachGameBgTile shows it as sprite "Tile_n".
	/// </summary>
	public int GetBgTileAttributeByTileIndex(int _tileX, int _tileY) {
		return mIsPlayZoneTileMarked[_tileX, _tileY] ? 1 : 0;
	}

	public ShopBuyItemVo GetOrCreateBuyShopItemVo(int _metaID) {
		ShopBuyItemVo vo = currentRoundBuyItemVoList.Find(item => item.meta.ID == _metaID);
		if(vo == null) {
			vo = new ShopBuyItemVo();
			vo.meta = MetaManger.instance.GetMetaCombineItemByID(_metaID);
			currentRoundBuyItemVoList.Add(vo);
		}
		return vo;
	}

	/// <summary>
	/// Clears the board, destroying the items still on it, and starts the round's values empty or
	/// from the save data.
	/// </summary>
	public void Reset(bool _isFromSaveData) {
		gameRoundID++;
		foreach(DataEachTileInfo tileInfo in mAllTileInfo) {
			CEGenerate.Destroy(tileInfo.item);
			tileInfo.item = null;
		}
		mIsPlayZoneTileMarked = new bool[GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_X, GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_Y];
		allMoveMonsterList.Clear();
		allJumpMonsterList.Clear();
		currentSelectTile = null;
		currentRoundBuyItemVoList = new List<ShopBuyItemVo>();

		if(_isFromSaveData) {
			SaveDataVo save = SaveDataVo.instance;
			currentRoundScore = save.currentRoundScore;
			currentRoundStepNum = save.currentRoundStepNum;
			currentSelectItemMeta = save.currentSelectItemMeta;
			currentSwapPlaceMeta = save.GetPlaceMeta(GameSceneConfig.GAME_PLAY_ZONE_SWAP_PLACE_TILE_X, GameSceneConfig.GAME_PLAY_ZONE_SWAP_PLACE_TILE_Y);
			if(save.allShopBoughtItemList != null) {
				save.allShopBoughtItemList.ForEach(item => GetOrCreateBuyShopItemVo(item.metaID).alreadyBuyNum = item.alreadyBuyNum);
			}
		} else {
			currentRoundScore = 0;
			currentRoundStepNum = 0;
			currentSelectItemMeta = null;
			currentSwapPlaceMeta = null;
		}
	}
}
