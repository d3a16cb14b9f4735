using UnityEngine;

public class DebugRandomTypeLabel : MonoBehaviour {

	private UILabel mLable;
	// Use this for initialization
	void Start () {
		mLable = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		// Refreshes every frame and needs a UILabel on the same object.
		mLable.text = "Type: " + DataManger.instance.debugRandnomType;
	}
}
