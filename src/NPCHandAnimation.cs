using UnityEngine;

/// <summary>
/// Drives the hand drop animation through a bool flag.
/// </summary>
public class NPCHandAnimation : MonoBehaviour
{
	private const string ANIMATION_KEY_DROP_ITME = "dropItem";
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
		mAnimator.SetBool(ANIMATION_KEY_DROP_ITME, true);
	}
	
	/// <summary>
	/// Animation event resets the flag so the drop plays once.
	/// </summary>
	public void OnPlayDropItemAnimation()
	{
		mAnimator.SetBool(ANIMATION_KEY_DROP_ITME, false);
	}
}
