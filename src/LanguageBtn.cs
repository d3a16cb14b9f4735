/*
 * Language button that moves selectIcon beside itself when its languageKey is the player's, and on
 * click applies that language to fonts and saves it.
 */
using UnityEngine;
public class LanguageBtn:MonoBehaviour {
	public GameObject selectIcon;
	public string languageKey;
	private Vector3 mSelectPosV3;
	void Start(){
		this.mSelectPosV3 = this.selectIcon.transform.localPosition;
		// Keeps the icon's y and z but puts it 20 units to the right of this button.
		mSelectPosV3.x = this.transform.localPosition.x+20;
		if (PlayerVo.instance.languageKey == this.languageKey) {
			this.selectIcon.transform.localPosition = this.mSelectPosV3;
		}
	}
	void OnClick(){
		FontHandler.instance.Refresh (this.languageKey);
		PlayerVo.instance.languageKey = this.languageKey;	
		this.selectIcon.transform.localPosition = this.mSelectPosV3;
		PlayerVo.instance.Save ();	
	}
}
