using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens and removes dialogs under UI Root/DialogRoot, with the gray background behind them.
/// </summary>
public class DialogManger {
	private static DialogManger mInstance;

	private List<DialogBasic> mAllOpenDialogList = new List<DialogBasic>();

	public static DialogManger instance {
		get {
			if(mInstance == null) {
				mInstance = new DialogManger();
			}
			return mInstance;
		}
	}

	public void PopDialog(DialogBasic _dialog, bool _isShowGrayBg) {
		if(_dialog.dialogAnimation != null) {
			_dialog.dialogAnimation.target = _dialog;
		}
		if(_isShowGrayBg) {
			CEGenerate.CESetActive(CECacaheFind.instance.GetGameObjectByFullPath(GameSceneConfig.GO_PATH_DIALOG_GRAY_BG), true);
		}
		mAllOpenDialogList.Add(_dialog);
		_dialog.MangerCallToInitAndShow();
	}

	/// <summary>
	/// Destroys the dialog's object; the gray background hides once no dialog is open.
	/// </summary>
	public void RemoveDialog(DialogBasic _dialog) {
		mAllOpenDialogList.Remove(_dialog);
		CEGenerate.Destroy(_dialog.gameObject);
		// Dialogs of a scene that was left are gone too.
		mAllOpenDialogList.RemoveAll(item => item == null);
		if(mAllOpenDialogList.Count == 0) {
			CEGenerate.CESetActive(CECacaheFind.instance.GetGameObjectByFullPath(GameSceneConfig.GO_PATH_DIALOG_GRAY_BG), false);
		}
	}
}
