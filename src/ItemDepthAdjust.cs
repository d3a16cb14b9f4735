using UnityEngine;

/// <summary>
/// Item depth adjust.
/// each item prefab have two part, static part and UIwidget,framenimation part.
/// Two part should have little depth difference, they have different material.
/// The control the depth by simple set.
/// </summary>
public class ItemDepthAdjust : MonoBehaviour {

	public ItemDepthAdjustSubChild[] allSubChildArray;

	private UIWidget mRootTarget;

	private int mLastCheckDepth;

	// Use this for initialization
	void Start () {
		// -1 forces the first check to apply the offsets whatever the root depth is.
		mLastCheckDepth = -1;
		mRootTarget = GetComponent<UIWidget>();

		TryToAdjustDepth();
	}
	
	// Update is called once per frame
	void Update () {
		TryToAdjustDepth();
	}

	void TryToAdjustDepth(){
		// Sub widget depths are rewritten only when the root depth changes, so each child keeps
		// offsetDepth above the root.
		if (mLastCheckDepth == -1 || mRootTarget.depth != mLastCheckDepth) {
			mLastCheckDepth = mRootTarget.depth;

			for (int i = 0; i < allSubChildArray.Length; i++)
			{
				ItemDepthAdjustSubChild SubChild = allSubChildArray[i];
				// Example: root depth 20 and offset 1 gives the child depth 21.
				SubChild.target.depth = mLastCheckDepth + SubChild.offsetDepth;
			}
		}
	}
}

[System.Serializable]
public class ItemDepthAdjustSubChild{
	
	public UIWidget target;

	public int offsetDepth;
}
