/*
 * Holds the effect prefabs assigned in the scene and publishes itself as a static instance that
 * FxUtils reads every prefab from.
 */
using UnityEngine;

public class FxResHolder : MonoBehaviour {
	public static FxResHolder instance;

	public GameObject CombinItemFXPrefab;
	public GameObject ItemDropScoreFXPrefab;
	public GameObject OpenChestFlyFXPrefab;
	public GameObject BottomShopSubCoinsFXPrefab;
	public GameObject GameOverFlyScoreFXPrefab;
	public GameObject WrongClickAnimationFXPrefab;
	public GameObject BoomExplosionFXPrefab;
	/// <summary>
	/// This Awake must run before any FxUtils call, and a later instance replaces the earlier one.
	/// </summary>
	void Awake(){
		instance = this;
	}
}
