using UnityEngine;

public class DebugBtn2 : MonoBehaviour {

	void OnClick() {
		// Subtracts the plain copy, leaving stamina at zero unless it is unlimited.
		PlayerVo.instance.ChangeStamina(-PlayerVo.instance.fastGetStamina);
		Debug.Log("Now Stamina is : " + PlayerVo.instance.fastGetStamina);
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
