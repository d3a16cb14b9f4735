using UnityEngine;

/// <summary>
/// Item Yoyo Handler
/// Deal logic about Item animation for yoyo
/// </summary>
public class ItemYoyoHandler : MonoBehaviour {
	
	void Start () {}
	
	// Update is called once per frame
	void Update () {}

	/// <summary>
	/// Both methods are empty; the yoyo start and stop work is done in ClickHandleUtils.
	/// </summary>
	void TryToStopYoYo() {
    }

	void TryToStartYoYo() {
	}
}
