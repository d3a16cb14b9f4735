using UnityEngine;

public class DebugManualChoiceItem : MonoBehaviour {

	public string metaType;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnClick() {
		// metaType comes from the inspector; the found meta becomes the current selection.
		var meta = MetaManger.instance.GetMetaCombineItem(this.metaType, false);
		DataManger.instance.currentSelectItemMeta = meta;
	}
}
