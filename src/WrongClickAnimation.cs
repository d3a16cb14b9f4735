/*
 * When started, plays a fade tween, a scale tween and a sound, then destroys its own object when
 * the alpha tween finishes.
 */
using UnityEngine;

public class WrongClickAnimation : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		TweenAlpha tweenAlpha = GetComponent<TweenAlpha>();
		tweenAlpha.enabled = true;
		tweenAlpha.SetOnFinished(OnTweenFinish);
		
		TweenScale tweenScale = GetComponent<TweenScale>();
		tweenScale.enabled = true;
		SoundFXUtils.PlayWrongDropActionFX();
	}
	
	private void OnTweenFinish()
	{
		Destroy(gameObject);
	}
}
