/*
 * Shows the player's stamina as text and hides the label when stamina is unlimited. The text is
 * rewritten only when the value changes. Above displayMaxNum it shows a capped "N +", otherwise
 * the plain number or a fraction of 150. The color switches at 50.
 */
using UnityEngine;

public class StaminaLabel : MonoBehaviour
{
	public int displayMaxNum;
	public bool isShowSlash;
	public Color normal;
	public Color lack;
	private UILabel mStaminaLabel;
	private int mLastCheckStaminaValue;
	
	// Use this for initialization
	void Start ()
	{
		// -1 forces the first Update to write the label.
		mLastCheckStaminaValue = -1;
		mStaminaLabel = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (PlayerVo.instance.isUnlimitedStamina)
		{
			CEGenerate.CESetActive(mStaminaLabel, false);
		}
		else
		{
			CEGenerate.CESetActive(mStaminaLabel, true);
			
			int currentStamina = PlayerVo.instance.fastGetStamina;
			if (mLastCheckStaminaValue != currentStamina)
			{
				mLastCheckStaminaValue = currentStamina;
				if (currentStamina > displayMaxNum)
				{
					// For example, with displayMaxNum 99 and stamina 120 the label shows "99 +".
					mStaminaLabel.text = displayMaxNum+" +";
				}
				else
				{
					if (isShowSlash)
					{
						mStaminaLabel.text = mLastCheckStaminaValue+"/"+150;
					}
					else
					{
						mStaminaLabel.text = string.Empty+mLastCheckStaminaValue;
					}
				}
				
				// The threshold is inclusive: 50 uses normal, 49 uses lack.
				mStaminaLabel.color = currentStamina >= 50 ? normal : lack;
			}
		}
	}
}
