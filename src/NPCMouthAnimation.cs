using UnityEngine;

/// <summary>
/// Drives the mouth animation through the "laugh" bool.
/// </summary>
public class NPCMouthAnimation : MonoBehaviour
{
	private const string ANIMATION_KEY_OPEN_MOUTH = "laugh";
	private Animator mAnimator;
	
	// Use this for initialization
	void Start ()
	{
		mAnimator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void PlayDropItemAnimation()
	{
		mAnimator.SetBool(ANIMATION_KEY_OPEN_MOUTH, true);
	}
	
	/// <summary>
	/// Animation event resets the flag so the laugh plays once.
	/// </summary>
	public void OnPlayOpenMouthAnimation()
	{
		mAnimator.SetBool(ANIMATION_KEY_OPEN_MOUTH, false);
	}
}
