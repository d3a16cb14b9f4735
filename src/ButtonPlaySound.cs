/*
 * Plays the shared button-click sound whenever this GameObject receives an OnClick message.
 */
using UnityEngine;


/// <summary>
/// 当对一个按钮点击的是时候播放一段声音
/// </summary>
public class ButtonPlaySound : MonoBehaviour {

	private void OnClick()
	{
		SoundFXUtils.PlayButtonOnClickFX() ;
	}

}
