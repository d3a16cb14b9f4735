using UnityEngine;
using System.Collections;

/// <summary>
/// Sets the blink flag at random intervals; the animation event clears it.
/// </summary>
public class NPCEyeAnimation : MonoBehaviour
{
	private Animator mAnimator;
	
	// Use this for initialization
	void Start ()
	{
		mAnimator = GetComponent<Animator>();
		StartCoroutine(StartTwinlke());
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	/// <summary>
	/// Called from the animation so the blink plays once per trigger.
	/// </summary>
	public void OnEnterTwinkle()
	{
		mAnimator.SetBool("twinkle", false);
	}
	
	private IEnumerator StartTwinlke()
	{
		while (true)
		{
			// Int overload: waits 2 to 5 whole seconds, 6 is exclusive.
			yield return new WaitForSeconds(Random.Range(2, 6));
			mAnimator.SetBool("twinkle", true);
		}
	}
}
