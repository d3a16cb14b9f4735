/*
 * Debug buttons for localization. One attaches an I18NFontChange component to a label at runtime,
 * and two others set NGUI's Localization language to English or Chinese and log the result.
 */
using UnityEngine;

public class DebugI18N : MonoBehaviour {

	public UILabel lable;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnClickDynamicAddSp() {
		this.lable.gameObject.AddComponent<I18NFontChange>();
		Debug.Log("Add font change sp to label");
	}

	public void OnClickChangeToEnBtn() {
		Localization.language = "English";
		Debug.Log("Current language is : " + Localization.language);
	}

	public void OnClickChangeToCnBtn() {
		Localization.language = "Chinese";
		Debug.Log("Current language is : " + Localization.language);
	}
}
