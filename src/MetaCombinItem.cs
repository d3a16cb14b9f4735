/// <summary>
/// One item of the catalogue in Resources/MetaGameConfig.json. A three-star variant shares its
/// combinType with the normal item and has isMutation set.
/// </summary>
[System.Serializable]
public class MetaCombinItem
{
	public int ID;
	public string combinType;
	// "normal", "walkMonster", "jumpMonster", "boom", "crystal" or "shovel"
	public string itemType;
	public string nextLevelCombinType;
	public bool isCanCombine;
	public bool isMutation;
	public string prefabName;
	public int combineScore;
	// "none" or the combinType left behind when a bomb destroys this item
	public string explodeToType;
	public int crystalRank;
	public int clickGainCoinsNum;
	public int gameoverRewardCoins;
	public int shopBuyItemCost;
	public int eachRoundShopCanBuyNum;
}
