/*
 * Loops forever, playing a random state from blinkToAnimationNameList on the Animator after a
 * random gap between blinkGapTimeMin and blinkGapTimeMax seconds.
 */
using UnityEngine;
using System.Collections;

public class CommonBlinkLogic : MonoBehaviour {

	public string[] blinkToAnimationNameList;

	public float blinkGapTimeMin;

	public float blinkGapTimeMax;

	private Animator mAnimator;

	private string mCurrentAnimationKey;

	// Use this for initialization
	void Start () {
		mAnimator = GetComponent<Animator>();
		StartCoroutine(DoBlinkLogic());
	}
	
	// Update is called once per frame
	void Update () {
	}

	IEnumerator DoBlinkLogic(){
		while (true)
		{
			yield return new WaitForSeconds(Random.Range(blinkGapTimeMin,blinkGapTimeMax));

			mCurrentAnimationKey = blinkToAnimationNameList.InCollection();
			mAnimator.Play(mCurrentAnimationKey);

			yield return new WaitForEndOfFrame();

			// The end-of-frame wait lets Play take effect. The loop then polls once a second until
			// layer 0 leaves that state, and only then does the next random gap begin.
			while (mAnimator.GetCurrentAnimatorStateInfo(0).IsName(mCurrentAnimationKey)) {
				yield return new WaitForSeconds(1);
			} 
		}
	}
}
