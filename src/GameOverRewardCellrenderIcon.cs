/*
 * Adds a combine-item icon for the reward's meta under the IconPH child, at depth 200.
 */
using UnityEngine;

public class GameOverRewardCellrenderIcon : MonoBehaviour {
	UIWidget mCurrentIcon;
	private GameObject mIconPH;
	void Awake(){
		mIconPH = this.transform.FindChild ("IconPH").gameObject;
	}
	public void Refresh(GameOverCellRenderData _data){
		mCurrentIcon=CombineItemFactory.NewCombinItemIcon (_data.meta);
		CEGenerate.AddChild (mIconPH, mCurrentIcon);
		this.mCurrentIcon.depth = 200;
	}	
}
