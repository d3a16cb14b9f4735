/*
 * Debug click handler that adds 500 stamina and logs the new total.
 */
using UnityEngine;

public class DebugBtn1 : MonoBehaviour {

	public void AddStminaClick() {
		PlayerVo.instance.ChangeStamina(500);
		Debug.Log("Now Stamina is : " + PlayerVo.instance.fastGetStamina);
	}
}
