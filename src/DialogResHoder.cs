/*
 * Scene component that exposes dialog and tutorial prefabs, assigned in the inspector, through a
 * static instance. It also maps numeric tutorial keys to tutorial prefabs.
 */
using UnityEngine;

public class DialogResHoder : MonoBehaviour {

	static public DialogResHoder instance;

	public GameObject SettingDialogPrefab;
	public GameObject RestartDialogPrefab;
	public GameObject QuitDialogPrefab;
	public GameObject StaminaDialogPrefab;
	public GameObject CoinsDialogPrefab;
	public GameObject PayChoiceDialogPrefab;
	public GameObject BmobInstallPluginDialogPrefab;
	public GameObject GameFinshOverlayPrefab;

	public GameObject TutorialA0Prefab;
	public GameObject TutorialBoomPrefab;
	public GameObject TutorialRelocatePrefab;
	public GameObject TutorialCrystalPrefab;
	public GameObject TutorialWalkMonsterPrefab;
	public GameObject TutorialJumpMonsterPrefab;

	// Use this for initialization
	void Start () {
		// The static instance is set only in Start, so reading it before this object's Start has
		// run returns null.
		instance = this;
	}

	/// <summary>
	/// Keys map as 1 A0, 2 Boom, 3 Crystal, 4 Relocate, 5 WalkMonster and 6 JumpMonster. For
	/// example, key 4 returns the relocate prefab.
	/// </summary>
	public GameObject GetTutorialPrefabByKey(int _tutorialKey) {
		switch(_tutorialKey) {
			case 1:
				return this.TutorialA0Prefab;
			case 2:
				return this.TutorialBoomPrefab;
			case 3:
				return this.TutorialCrystalPrefab;
			case 6:
				return this.TutorialJumpMonsterPrefab;
			case 5:
				return this.TutorialWalkMonsterPrefab;
			case 4:
				return this.TutorialRelocatePrefab;

		}
		// Any other key, such as 0 or 7, logs an error and returns null, so callers must handle a
		// null result.
		Debug.LogError("Can't Find Tutorial Prefab By Key: " + _tutorialKey);
		return null;
	}
}
