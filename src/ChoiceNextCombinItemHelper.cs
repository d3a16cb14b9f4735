using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Choice next combine item
/// </summary>
public class ChoiceNextCombinItemHelper {
    /// <summary>
    /// Items pushed back, by the shop or the shovel, are served last in, first out before any
    /// random item.
    /// </summary>
    Stack<MetaCombinItem> mNextCombineItemStack;

	public ChoiceNextCombinItemHelper () {
        mNextCombineItemStack = new Stack<MetaCombinItem>();
	}

    /// <summary>
    /// "StartNewRound" will clear data saving in choice next helper
    /// </summary>
	public void StartNewRound() {
		mNextCombineItemStack.Clear();
	}

    /// <summary>
    /// Get next combine item, depend round step
    /// </summary>
	public MetaCombinItem GetNextCombineItem() {
        //First get from stack
        if(mNextCombineItemStack.Count > 0) {
            // A pushed item comes back first, so a shovelled item is returned at once as the next
            // held item.
            return mNextCombineItemStack.Pop();
        }

		//Get from random
		return MetaManger.instance.GetRandomInGameCombineItem(DataManger.instance.currentRoundStepNum);
    }

    public void PushNextCombineItem(MetaCombinItem _itemMeta) {
        mNextCombineItemStack.Push(_itemMeta);
    }
}
