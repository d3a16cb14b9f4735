/*
 * Serializes the current round to JSON kept under one ObscuredPrefs key, and reads it back. Save
 * first copies the step count, score, selected item, occupied board tiles and shop purchases from
 * DataManger into flat serializable records keyed by meta ID. It then stores the JSON and also
 * saves PlayerVo. The lazily loaded instance restores those records, and GetPlaceMeta and
 * currentSelectItemMeta turn stored IDs back into metas through MetaManger, with ID 0 meaning no
 * item.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Runtime shop entry; SyncFromDataManger flattens it into a SaveDataShopBuyItemVo that keeps only
/// the meta ID and the count.
/// </summary>
public class ShopBuyItemVo {
	public MetaCombinItem meta;
	public int alreadyBuyNum;
}

/// <summary>
/// Marked Serializable so JsonUtility writes these list entries inside the save.
/// </summary>
[System.Serializable]
public class SaveDataEachTileVo {
	public int x;
	public int y;
	public int metaID;
}

[System.Serializable]
public class SaveDataShopBuyItemVo {
	public int metaID;
	public int alreadyBuyNum;
}

[System.Serializable]
public class SaveDataVo {
	public const string SAVE_KEY = "save";

	private static SaveDataVo mInstance;
	public static SaveDataVo instance {
		get {
			if(mInstance == null) {
				mInstance = SaveDataVo.Load();
			}
			return mInstance;
		}
	}

	// 添加了这个属性之后，你可以判断你是否可以继续！
	// 第一个是引导，第二个是开始继续游戏的判断
	public int tutorialAttribute;
	public bool isHaveData;
	public List<SaveDataEachTileVo> allHaveItemTileList;
	public List<SaveDataShopBuyItemVo> allShopBoughtItemList;
	public int currentRoundStepNum;
	public int currentRoundScore;
	public int currentSelectItemMetaID;

	public MetaCombinItem GetPlaceMeta(int _tileX, int _tileY) {
		if(this.allHaveItemTileList != null) {
			// SingleOrDefault throws if two entries share the same x and y. SyncFromDataManger
			// clears the list before adding, and it adds at most one entry per tile.
			SaveDataEachTileVo currentTileData = this.allHaveItemTileList.SingleOrDefault(
				item => {
					return item.x == _tileX && item.y == _tileY;
				}
			);

			if(currentTileData != null) {
				// Meta ID 0 counts as empty, which matches how GetMetaIDFromMeta encodes null.
				if(currentTileData.metaID != 0) {
					return MetaManger.instance.GetMetaCombineItemByID(currentTileData.metaID);
				}
			}
		}

		return null;
	}

	public MetaCombinItem currentSelectItemMeta {
		get {
			if(currentSelectItemMetaID != 0) {
				return MetaManger.instance.GetMetaCombineItemByID(currentSelectItemMetaID);
			}

			return null;
		}
	}

	public void Save() {
		// Order matters here. Sync fills the fields before ToJson serializes them, and setting
		// isHaveData marks any reloaded save as holding data.
		SyncFromDataManger();
		isHaveData = true;
		string jsonData = JsonUtility.ToJson(this);
		ObscuredPrefs.SetString(SAVE_KEY, jsonData);
		PlayerVo.instance.Save();
	}

	private static SaveDataVo Load() {
		// 用Dummy强制初始化下
		PlayerVo.instance.Dummy();

		string savedStr = ObscuredPrefs.GetString(SAVE_KEY);
		// A null or empty string gives a fresh object with null lists and isHaveData false.
		if(savedStr != null && savedStr != string.Empty) {
			return JsonUtility.FromJson <SaveDataVo>(savedStr);
		} else {
			return new SaveDataVo();
		}
	}

	private void SyncFromDataManger() {
		this.currentRoundStepNum = DataManger.instance.currentRoundStepNum;
		this.currentRoundScore = DataManger.instance.currentRoundScore;
		this.currentSelectItemMetaID = GetMetaIDFromMeta(DataManger.instance.currentSelectItemMeta);

		if(this.allHaveItemTileList == null) {
			this.allHaveItemTileList = new List<SaveDataEachTileVo>();
		} else {
			this.allHaveItemTileList.Clear();
		}

		for(var x = 0; x < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_X; x++) {
			for(var y = 0; y < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_Y; y++) {
				// The swap-place tile stores DataManger's separate swap meta instead of reading
				// tile info. If that meta is null, no entry is written for the tile.
				if(x == GameSceneConfig.GAME_PLAY_ZONE_SWAP_PLACE_TILE_X && y == GameSceneConfig.GAME_PLAY_ZONE_SWAP_PLACE_TILE_Y) {
					TryToAddNewSaveTileVo(x, y, DataManger.instance.currentSwapPlaceMeta);
				} else {
					var tileInfo = DataManger.instance.GetTileInfo(x, y);
					// Empty tiles add no entry, so the list holds only occupied positions. For
					// example, a board with three items yields three records.
					if(tileInfo.item != null) {
						TryToAddNewSaveTileVo(x, y, tileInfo.item.meta);
					}
				}
			}
		}

		if(this.allShopBoughtItemList == null) {
			this.allShopBoughtItemList = new List<SaveDataShopBuyItemVo>();
		} else {
			this.allShopBoughtItemList.Clear();
		}

		// Each purchase becomes a pair of meta ID and bought count.
		DataManger.instance.currentRoundBuyItemVoList.ForEach(
			item => {
				var saveItemVo = new SaveDataShopBuyItemVo();
				saveItemVo.metaID = item.meta.ID;
				saveItemVo.alreadyBuyNum = item.alreadyBuyNum;
				this.allShopBoughtItemList.Add(saveItemVo);
			}
		);
	}

	/// <summary>
	/// Encodes null as 0 so the save can store "no selection" as a plain int.
	/// </summary>
	private int GetMetaIDFromMeta(MetaCombinItem _meta) {
		return _meta == null ? 0 : _meta.ID;
	}

	/// <summary>
	/// A null meta is skipped, so no record ever carries metaID 0 from this path.
	/// </summary>
	private void TryToAddNewSaveTileVo(int _x, int _y, MetaCombinItem _meta) {
		if(_meta != null) {
			SaveDataEachTileVo item = new SaveDataEachTileVo();
			item.x = _x;
			item.y = _y;
			item.metaID = _meta.ID;
			this.allHaveItemTileList.Add(item);
		}
	}
}
