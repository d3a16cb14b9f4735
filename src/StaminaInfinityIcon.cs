using UnityEngine;

/// <summary>
/// Shows the first child only while stamina is unlimited.
/// </summary>
public class StaminaInfinityIcon : MonoBehaviour
{
	private GameObject mIcon;
	
	// Use this for initialization
	void Start ()
	{
		mIcon = transform.GetChild(0).gameObject;
	}
	
	// Update is called once per frame
	void Update ()
	{
		mIcon.SetActive(PlayerVo.instance.isUnlimitedStamina);
	}
}
