/*
 * Builds and opens dialogs. Most methods instantiate a prefab from DialogResHoder, parent it under
 * the shared dialog root, fetch the dialog component, attach an animation, pass any setup data,
 * and hand the dialog to DialogManger.PopDialog. The debug dialog instead reuses an object already
 * in the scene. Most pop methods also record the new dialog as the current opened dialog on the
 * EscapeHandle; the debug, game-over and quit dialogs are not recorded.
 */
using System.Collections.Generic;

using DG.Tweening;

using UnityEngine;

public static class DialogUtils
{
    /// <summary>
    /// Gets the escape handle.
    /// </summary>
    private static EscapeHandle mEscapeHandle
    {
        get
        {
            // Resolved on each access through CECacaheFind, so the CodeHolder object must carry an
            // EscapeHandle whenever a pop method that records its dialog runs.
            return CECacaheFind.instance.GetCompoentInGameObject<EscapeHandle>("CodeHolder");
        }
    }

    /// <summary>
    /// Pops the debug dialog.
    /// </summary>
    public static void PopDebugDialog()
    {
        // Instead of instantiating a prefab, this reuses the DebugDialog already placed under the
        // dialog root, so repeated pops show the same instance.
        DebugDialog _dlg = CECacaheFind.instance.GetCompoentInGameObject<DebugDialog>("UI Root/DialogRoot/DebugDialog");

        // A new animation object is attached on every pop and replaces the one from the previous
        // pop on that instance.
        _dlg.dialogAnimation = new DialogTweenInOutAnimation(_dlg);

        DialogManger.instance.PopDialog(_dlg, true);
    }

    /// <summary>
    /// Pops the game over.
    /// </summary>
    /// <param name="_allItemList">All item list.</param>
    public static void PopGameOver(List<CombineItem> _allItemList)
    {
        GameObject _dlgRootGo = CECacaheFind.instance.GetGameObjectByFullPath("UI Root/DialogRoot");

        // Each game-over pop creates a fresh overlay instance, so its coin total starts from zero.
        GameObject _dlgGo = GameObject.Instantiate<GameObject>(DialogResHoder.instance.GameFinshOverlayPrefab);

        CEGenerate.AddChild(_dlgRootGo, _dlgGo);

        GameFinishOverlay _dlg = _dlgGo.GetComponent<GameFinishOverlay>();

        // Unlike DialogTweenInOutAnimation, GameFinishAnimation takes no dialog in its constructor
        // and gets its overlay only through its target property.
        _dlg.dialogAnimation = new GameFinishAnimation();

        // OnShow runs before PopDialog, so the rows and the coin total are ready before the dialog
        // is handed on to be shown.
        _dlg.OnShow(_allItemList);

        DialogManger.instance.PopDialog(_dlg, true);
    }

    /// <summary>
    /// Pops the setting dialog.
    /// </summary>
    public static void PopSettingDialog()
    {
        GameObject _dlgRootGo = CECacaheFind.instance.GetGameObjectByFullPath("UI Root/DialogRoot");

        GameObject _dlgGo = GameObject.Instantiate<GameObject>(DialogResHoder.instance.SettingDialogPrefab);

        CEGenerate.AddChild(_dlgRootGo, _dlgGo);

        SettingDialog _dlg = _dlgGo.GetComponent<SettingDialog>();

        _dlg.dialogAnimation = new DialogTweenInOutAnimation(_dlg);

        DialogManger.instance.PopDialog(_dlg, true);

        // Assigned after PopDialog, replacing whichever dialog was recorded before.
        mEscapeHandle.currentOpenedDialog = _dlg;
    }

    /// <summary>
    /// Pops the restart dialog.
    /// </summary>
    public static void PopRestartDialog()
    {
        GameObject _dlgRootGo = CECacaheFind.instance.GetGameObjectByFullPath("UI Root/DialogRoot");

        GameObject _dlgGo = GameObject.Instantiate<GameObject>(DialogResHoder.instance.RestartDialogPrefab);

        CEGenerate.AddChild(_dlgRootGo, _dlgGo);

        RestartDialog _dlg = _dlgGo.GetComponent<RestartDialog>();

        _dlg.dialogAnimation = new DialogTweenInOutAnimation(_dlg);

        DialogManger.instance.PopDialog(_dlg, true);

        mEscapeHandle.currentOpenedDialog = _dlg;
    }

    /// <summary>
    /// Pops the quit dialog.
    /// </summary>
    public static void PopQuitDialog(System.Action _onCancel)
    {
        GameObject _dlgRootGo = CECacaheFind.instance.GetGameObjectByFullPath("UI Root/DialogRoot");

        GameObject _dlgGo = GameObject.Instantiate<GameObject>(DialogResHoder.instance.QuitDialogPrefab);

        CEGenerate.AddChild(_dlgRootGo, _dlgGo);

        QuitDialog _dlg = _dlgGo.GetComponent<QuitDialog>();

        _dlg.dialogAnimation = new DialogTweenInOutAnimation(_dlg);

        // The caller supplies what runs on cancel.
        _dlg.SetCancelCallback(_onCancel);

        DialogManger.instance.PopDialog(_dlg, true);
    }

    /// <summary>
    /// Pops the stamina dialog.
    /// </summary>
    public static void PopStaminaDialog()
    {
        GameObject _dlgRootGo = CECacaheFind.instance.GetGameObjectByFullPath("UI Root/DialogRoot");

        GameObject _dlgGo = GameObject.Instantiate<GameObject>(DialogResHoder.instance.StaminaDialogPrefab);

        CEGenerate.AddChild(_dlgRootGo, _dlgGo);

        StaminaDialog _dlg = _dlgGo.GetComponent<StaminaDialog>();

        _dlg.dialogAnimation = new DialogTweenInOutAnimation(_dlg);

        DialogManger.instance.PopDialog(_dlg, true);

        mEscapeHandle.currentOpenedDialog = _dlg;
    }

    /// <summary>
    /// Pops the coins dialog.
    /// </summary>
    public static void PopCoinsDialog()
    {
        GameObject _dlgRootGo = CECacaheFind.instance.GetGameObjectByFullPath("UI Root/DialogRoot");

        GameObject _dlgGo = GameObject.Instantiate<GameObject>(DialogResHoder.instance.CoinsDialogPrefab);

        CEGenerate.AddChild(_dlgRootGo, _dlgGo);

        CoinsDialog _dlg = _dlgGo.GetComponent<CoinsDialog>();

        _dlg.dialogAnimation = new DialogTweenInOutAnimation(_dlg);

        DialogManger.instance.PopDialog(_dlg, true);

        mEscapeHandle.currentOpenedDialog = _dlg;
    }

    /// <summary>
    /// Pops the purchase item dialog.
    /// </summary>
    /// <param name="_purchaseItemID">Purchase item I.</param>
    public static void PopPurchaseItemDialog(string _purchaseItemID)
    {
        GameObject _dlgRootGo = CECacaheFind.instance.GetGameObjectByFullPath("UI Root/DialogRoot");

        GameObject _dlgGo = GameObject.Instantiate<GameObject>(DialogResHoder.instance.PayChoiceDialogPrefab);

        CEGenerate.AddChild(_dlgRootGo, _dlgGo);

        PayChoiceDialog _dlg = _dlgGo.GetComponent<PayChoiceDialog>();

        _dlg.dialogAnimation = new DialogTweenInOutAnimation(_dlg);

        // The item ID is stored before the dialog is shown. CoinsDialog closes itself and then
        // passes its coin pack ID here.
        _dlg.purchaseItemID = _purchaseItemID;

        DialogManger.instance.PopDialog(_dlg, true);

        mEscapeHandle.currentOpenedDialog = _dlg;
    }

    /// <summary>
    /// Pops the bmob install plugin dialog.
    /// </summary>
    public static void PopBmobInstallPluginDialog()
    {
        GameObject _dlgRootGo = CECacaheFind.instance.GetGameObjectByFullPath("UI Root/DialogRoot");

        // Follows the same creation steps as the other dialogs; only the prefab and the component
        // type differ.
        GameObject _dlgGo = GameObject.Instantiate<GameObject>(DialogResHoder.instance.BmobInstallPluginDialogPrefab);

        CEGenerate.AddChild(_dlgRootGo, _dlgGo);

        BmobInstallPluginDialog _dlg = _dlgGo.GetComponent<BmobInstallPluginDialog>();

        _dlg.dialogAnimation = new DialogTweenInOutAnimation(_dlg);

        DialogManger.instance.PopDialog(_dlg, true);

        mEscapeHandle.currentOpenedDialog = _dlg;
    }

    /// <summary>
    /// Pops the tutorial dialog.
    /// </summary>
    /// <param name="_dialogKey">Dialog key.</param>
    /// <param name="_attributeIndex">Attribute index.</param>
    public static void PopTutorialDialog(int _dialogKey, int _attributeIndex)
    {
        GameObject _dlgRootGo = CECacaheFind.instance.GetGameObjectByFullPath("UI Root/DialogRoot");

        // The prefab is chosen by key, so different tutorial keys can load different layouts, and
        // each layout is expected to carry a TutorialDialog component.
        GameObject _dlgGo = GameObject.Instantiate<GameObject>(DialogResHoder.instance.GetTutorialPrefabByKey(_dialogKey));

        CEGenerate.AddChild(_dlgRootGo, _dlgGo);

        TutorialDialog _dlg = _dlgGo.GetComponent<TutorialDialog>();

        _dlg.dialogAnimation = new DialogTweenInOutAnimation(_dlg);

        // The attribute index is set before PopDialog, so it is already in place when the dialog
        // is shown.
        _dlg.SetTutorialAttributeIndex(_attributeIndex);

        DialogManger.instance.PopDialog(_dlg, true);

        mEscapeHandle.currentOpenedDialog = _dlg;
    }
}
