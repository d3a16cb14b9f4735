using System.Collections.Generic;
using CopyEngine;

/// <summary>
/// The tutorial pages: one guide for each page of DialogResHoder, each with its own bit of
/// SaveDataVo.tutorialAttribute, set when the page closes.
/// </summary>
public class TutorialManger {
	private static TutorialManger mInstance;

	// The type held when a page opens; a page's bit index is its position here, and its dialog key
	// of DialogResHoder.GetTutorialPrefabByKey is that position plus one.
	private static readonly string[] TUTORIAL_COMBIN_TYPE_ARRAY = { "A_0", "Boom", "Crystal", "Shovel", "B_0", "E_0" };

	private List<TutorialItemGuide> mAllGuideList;

	public static TutorialManger instance {
		get {
			if(mInstance == null) {
				mInstance = new TutorialManger();
			}
			return mInstance;
		}
	}

	public void Initialize() {
		mAllGuideList = new List<TutorialItemGuide>();
		for(int i = 0; i < TUTORIAL_COMBIN_TYPE_ARRAY.Length; i++) {
			TutorialItemGuide guide = new TutorialItemGuide();
			guide.Initialize(i, i + 1, TUTORIAL_COMBIN_TYPE_ARRAY[i]);
			mAllGuideList.Add(guide);
		}
		CheckAndShow();
	}

	/// <summary>
	/// Opens the first page not yet seen whose type is held.
	/// </summary>
	public void CheckAndShow() {
		for(int i = 0; i < mAllGuideList.Count; i++) {
			if(!IsAttributeSet(i) && mAllGuideList[i].TryToShowGuide()) {
				return;
			}
		}
	}

	/// <summary>
	/// True once the page of that type has been seen, or when the type has no page.
	/// </summary>
	public bool IsAlreadyFinish(string _combinType) {
		int index = System.Array.IndexOf(TUTORIAL_COMBIN_TYPE_ARRAY, _combinType);
		return index < 0 || IsAttributeSet(index);
	}

	public bool IsAlreadyFinishWalkMonsterTutorial() {
		return IsAlreadyFinish("B_0");
	}

	private bool IsAttributeSet(int _attributeIndex) {
		return CEAttribute.IsAttributeSet(SaveDataVo.instance.tutorialAttribute, _attributeIndex);
	}
}
