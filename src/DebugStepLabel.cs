using UnityEngine;

public class DebugStepLabel : MonoBehaviour {

	private UILabel mLabel;
	// Use this for initialization
	void Start () {
		mLabel = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		// Refreshes every frame and needs a UILabel on the same object.
		mLabel.text = "Step: " + DataManger.instance.currentRoundStepNum;
	}
}
