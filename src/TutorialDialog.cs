/*
 * Tutorial dialog that, when hidden, records mAttributeIndex in the saved tutorialAttribute and
 * saves it.
 */
using UnityEngine;
using CopyEngine;

public class TutorialDialog : DialogBasic {
	private int mAttributeIndex;
	public void SetTutorialAttributeIndex(int _attributeIndex){
		this.mAttributeIndex = _attributeIndex;
	}
	public void OnClickCloseBtn(){
		this.Close ();
	}
	override protected void OnHide(){
		// The field is passed by ref so the change lands in SaveDataVo itself; set the index
		// before hiding, because it defaults to 0.
		CEAttribute.SetAttribute (ref SaveDataVo.instance.tutorialAttribute, this.mAttributeIndex);
		SaveDataVo.instance.Save ();
		base.OnHide ();
	}
}
