/*
 * Opens the stamina dialog when this object is clicked.
 */
using UnityEngine;

public class ClickStaminaBottle : MonoBehaviour
{
	void OnClick ()
	{
		DialogUtils.PopStaminaDialog();
	}
}
