/*
 * Debug click handler that deletes every PlayerPrefs key and logs it.
 */
using UnityEngine;

public class DebugCleanPP : MonoBehaviour {

	void OnClick() {
		PlayerPrefs.DeleteAll();
		Debug.Log("Call key has been cleaned");
	}
}
