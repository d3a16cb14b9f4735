/*
 * Serializable container for item definitions and their choice weights.
 */
using UnityEngine;

[System.Serializable]
public class MetaGameConfig
{
	public MetaCombinItem[] combineItemList;
	public MetaCombineItemChoiceWeight[] combineItemChoiceWeightList;
}
