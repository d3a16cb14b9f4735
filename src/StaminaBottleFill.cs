using UnityEngine;

/// <summary>
/// Fills the bottle in proportion to stamina out of 150.
/// </summary>
public class StaminaBottleFill : MonoBehaviour
{
	public GameObject fillBg;
	private UISprite mTarget;
	
	// Use this for initialization
	void Start ()
	{
		mTarget = GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (PlayerVo.instance.isUnlimitedStamina)
		{
			fillBg.SetActive(false);
			// Disables itself, so it stops updating after unlimited stamina is granted.
			gameObject.SetActive(false);
		}
		else
		{
			// Float cast avoids integer division, e.g. 75 gives 0.5.
			mTarget.fillAmount = (float)PlayerVo.instance.fastGetStamina /150;
		}
	}
}
