/*
 * Debug button that adds a prefab cell to an NGUI grid on each click, numbering the cell labels
 * x0, x1, x2 and so on.
 */
using UnityEngine;

public class DebugAddGameOverItem : MonoBehaviour {

	public GameObject cellRenderPrefab;
	public UIGrid grid;
	int mCount = 0;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	// 点击按钮后，随机添加一些物体，主要是测试格子哪里的！
	public void OnClick() {
		var obj = GameObject.Instantiate(this.cellRenderPrefab);
		this.grid.AddChild(obj.transform);
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		var label = obj.transform.FindChild("NumTF").GetComponent<UILabel>();
		label.text = "x" + this.mCount;
		this.mCount++;
		// Reposition lays out the grid's children again so the new cell takes its slot.
		this.grid.Reposition();
	}
}
