/*
 * Toggle for background music or sound effects, chosen by isTypeBgMusic. A click flips the
 * matching PlayerVo flag and saves it, then the button recolours, swaps its sprite and slides
 * between its on and off positions. The music toggle also refreshes BackGroundMusic when that
 * instance exists.
 */
using UnityEngine;
using DG.Tweening;
using CopyEngine;

public class SoundAndFxBtn :MonoBehaviour{
	public bool isTypeBgMusic;
	public UIWidget btnBg;
	public Color enableColor;
	public Color disableColor;
	private string enableSpriteName;
	public string disableSpriteName;
	public Transform closeTS;
	private UISprite	mContainer;
	private Vector3 mEnablePosV3;
	private Vector3 mDisablePosV3;
	private bool mIsNormalState;
	void Start () {
		// The on position and on sprite are read from the button as placed, so it must be laid out
		// in its enabled state; the off position comes from closeTS.
		mEnablePosV3 = this.transform.localPosition;
		mDisablePosV3 = this.closeTS.localPosition;
		this.mContainer = GetComponent<UISprite> ();
		this.enableSpriteName = this.mContainer.spriteName;
		this.UpdateBtnState ();
		// At startup the button snaps to the position for the saved setting without a tween.
		this.UpdateBtnPos(false);
	}
	void OnClick(){
		if (isTypeBgMusic) {
			PlayerVo.instance.isPlayBgMusic = !PlayerVo.instance.isPlayBgMusic;
		}else{
			PlayerVo.instance.isPlaySoundFX = !PlayerVo.instance.isPlaySoundFX;
		}
		PlayerVo.instance.Save ();
		// UpdateBtnState must run before UpdateBtnPos, which reads the mIsNormalState it sets.
		this.UpdateBtnState ();
		this.UpdateBtnPos (true);	
		this.Refresh ();
	}
	private void UpdateBtnState(){
		if (isTypeBgMusic) {
			this.mIsNormalState = PlayerVo.instance.isPlayBgMusic ? true : false;
		}else{
			this.mIsNormalState = PlayerVo.instance.isPlaySoundFX ? true : false;
		}
		if (this.mIsNormalState) {
			this.btnBg.color = this.enableColor;
			this.mContainer.spriteName = this.enableSpriteName;
		} else {
			this.btnBg.color = this.disableColor;
			this.mContainer.spriteName = this.disableSpriteName;
		}
	}
	private void UpdateBtnPos(bool _isUseTween){
		Vector3 posV3 = this.mIsNormalState ? this.mEnablePosV3 : this.mDisablePosV3;
		if (this.transform.localPosition != posV3) {
			if(_isUseTween){
				// A click slides the button over 0.2 s; nothing moves if it is already in place.
				this.transform.DOLocalMove (posV3, 0.2f);
			}else{
				this.transform.localPosition = posV3;
			}
		}
	}
	private void Refresh(){
		if(this.isTypeBgMusic&&BackGroundMusic.instance!=null){
			BackGroundMusic.instance.Refresh ();
		}
	}
}
