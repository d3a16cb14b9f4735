using System.Linq;
using UnityEngine;

/// <summary>
/// The item catalogue and choice weights, loaded once from Resources/MetaGameConfig.json.
/// </summary>
public class MetaManger {
	private static MetaManger mInstance;

	private MetaGameConfig mConfig;

	public static MetaManger instance {
		get {
			if(mInstance == null) {
				mInstance = new MetaManger();
				mInstance.mConfig = JsonUtility.FromJson<MetaGameConfig>(Resources.Load<TextAsset>("MetaGameConfig").text);
			}
			return mInstance;
		}
	}

	/// <summary>
	/// The three-star variant when asked for and present, else the normal item of that type.
	/// </summary>
	public MetaCombinItem GetMetaCombineItem(string _combinType, bool _isGain3Star) {
		MetaCombinItem normal = null;
		foreach(MetaCombinItem item in mConfig.combineItemList) {
			if(item.combinType != _combinType) {
				continue;
			}
			if(item.isMutation == _isGain3Star) {
				return item;
			}
			if(!item.isMutation) {
				normal = item;
			}
		}
		return normal;
	}

	public MetaCombinItem GetMetaCombineItemByID(int _id) {
		return mConfig.combineItemList.FirstOrDefault(item => item.ID == _id);
	}

	/// <summary>
	/// A weighted pick among the weights that apply at this step of the round.
	/// </summary>
	public MetaCombinItem GetRandomInGameCombineItem(int _roundStepNum) {
		MetaCombineItemChoiceWeight[] weights = mConfig.combineItemChoiceWeightList.Where(w => w.minRoundStepNum <= _roundStepNum).ToArray();
		int roll = Random.Range(0, weights.Sum(w => w.weight));
		MetaCombineItemChoiceWeight picked = weights.First(w => (roll -= w.weight) < 0);
		DataManger.instance.debugRandnomType = picked.combinType;
		return GetMetaCombineItem(picked.combinType, false);
	}

	public MetaCombinItem[] GetShopCanBuyItemArray() {
		return mConfig.combineItemList.Where(item => item.shopBuyItemCost > 0).ToArray();
	}
}
