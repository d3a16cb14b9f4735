/*
 * Holds one tutorial trigger. Initialize stores a dialog key, an attribute index and a combine
 * type, and TryToShowGuide pops that tutorial only when the currently selected item meta has that
 * combine type.
 */
using UnityEngine;

/// <summary>
/// 在玩家第一次合成了特定的物件的时候就会出现提醒他的教学动画
/// </summary>
public class TutorialItemGuide{

	private int mAttributeIndex ;


	private int mDialogKey ;


	private string mInterestMetaCombinType;

	public TutorialItemGuide()
	{
	}

	public void Initialize(int _attributeIndex,int _dialogKey,string _interestMetaCombinType)
	{
		mAttributeIndex = _attributeIndex ;

		mDialogKey = _dialogKey ;

		mInterestMetaCombinType = _interestMetaCombinType ;
	}


	public bool TryToShowGuide()
	{
		if(DataManger.instance.currentSelectItemMeta != null && DataManger.instance.currentSelectItemMeta.combinType == mInterestMetaCombinType)
		{
			DialogUtils.PopTutorialDialog(mDialogKey,mAttributeIndex) ;

			return true;
		}

		// Also returned when nothing is selected.
		return false;
	}

}
