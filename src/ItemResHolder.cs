/*
 * Singleton registry of item prefabs set in the Inspector. Awake stores the instance and gives any
 * unnamed entry its prefab's name. GetItemPrefabByName instantiates the first entry whose name
 * matches, or logs an error and returns null.
 */
using System;
using UnityEngine;

public sealed class ItemResHolder : MonoBehaviour
{
	private static ItemResHolder mInstance;

	[Serializable]
	public class GameItemPrefabInfo
	{
		public int poolSize;

		public GameObject  prefab;

		public string name;
	}

	public GameItemPrefabInfo[] allGameItemPrefabArray;

	/// <summary>
	/// Works only after Awake has set mInstance.
	/// </summary>
	public static GameObject GetItemPrefabByName (string _name)
	{
		return mInstance.DoGetItemPrefabByName (_name);
	}
	
	void Awake ()
	{
		mInstance = this; 

		for (int i = 0; i < allGameItemPrefabArray.Length; i++) {
			GameItemPrefabInfo info = allGameItemPrefabArray [i];
			if (info.name == null || info.name == string.Empty) {
				info.name = info.prefab.name;
			} else {
				Debug.Log ("Found One Name not null");
			}
		}
	}

	GameObject DoGetItemPrefabByName (string _name)
	{
		for (int i = 0; i < allGameItemPrefabArray.Length; i++) {
			GameItemPrefabInfo info = allGameItemPrefabArray [i];
			if (info.name == _name) {
                return GameObject.Instantiate<GameObject>(info.prefab);
			}
		}
		
		Debug.LogErrorFormat ("Can't find item named {0} in Item ResHolder", _name);
		
		return null;
	}
}
