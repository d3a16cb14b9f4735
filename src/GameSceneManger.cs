/*
 * Runs the game scene. Start builds the shared DTO and registers the click handlers, and every
 * tile click is routed to the first handler that accepts it. Handlers report back through
 * OnClickTileHandleComplete, which checks for game over, saves, and refreshes the bottom bar and
 * tutorial. Shop purchases and new rounds also pass through here, and a small companion component
 * starts a new round shortly after the game-over panel closes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class GameOverPanelCloseHandle : MonoBehaviour {

    private GameSceneManger mManger;

    void Start() {
        // Expects a GameSceneManger on the same GameObject.
        mManger = GetComponent<GameSceneManger>();
    }

    public void OnGameOverPanelClose() {
        StartCoroutine(DoExecuteStartNewRoundLogic());
    }

    private IEnumerator DoExecuteStartNewRoundLogic() {
        // Waits half a second of scaled game time before the new round.
        yield return new WaitForSeconds(0.5f);

        mManger.OnClickStartNewRound();
    }

}

/// <summary>
/// GameSceneManger, do some logic about Game Scene,
/// Other logic please go to -> GameSceneManger/*Logics
/// </summary>
public class GameSceneManger : MonoBehaviour {

    //Click Handle
    private GameMangerSubLogicDTO mDTO;

	void Start() {
		mDTO = new GameMangerSubLogicDTO();
        mDTO.selectTileMc = CECacaheFind.instance.GetCompoentInGameObject<SelectTile>(GameSceneConfig.GO_PATH_SELECT_TILE);
        mDTO.bottomBar = CECacaheFind.instance.GetCompoentInGameObject<BottomBarHandle>(GameSceneConfig.GO_PATH_BOTTOM_BAR);
        mDTO.calculateCombinResultHelper = new CalculateCombinResultHelper();
		mDTO.choiceNextHelper = new ChoiceNextCombinItemHelper();
		// The monster helper shares the one combine helper and gets the DTO right after it is
		// built.
		mDTO.monsterMoveHelper = new MonsterMoveHelper(mDTO.calculateCombinResultHelper);
        mDTO.monsterMoveHelper.dto = mDTO;
		mDTO.newRoundLogic = new NewRoundLogicHelper(mDTO);
		mDTO.gameoverHandler = new GameOverHandler();

        //Here add sub click logic
        mDTO.allSubClickLogicHandleList = new System.Collections.Generic.List<GameMangerSubClickLogicBasic>();
        // Order sets priority: the first handler whose IsCanHandle is true takes the click, so the
        // swap tile beats any item in hand.
        PushSubClickLogic(new SwapPlaceClickLogic());
        PushSubClickLogic(new BoomClickLogic());
        PushSubClickLogic(new ShovelClickLogic());
        PushSubClickLogic(new CrystalItemClickLogic());
        PushSubClickLogic(new ChestItemClickLogic());
        PushSubClickLogic(new NormalItemClickLogic());//Normal should always be the last one...

		mDTO.newRoundLogic.StartNewRound(SaveDataVo.instance.isHaveData);
        TutorialManger.instance.Initialize();
	}

    /// <summary>
    /// Debug false gamve over panel, for make sure shader work
    /// </summary>
    public void DebugFakeGameOver() {
        mDTO.gameoverHandler.DetectAndHandleGameOver();
    }

    #region About New Round
    public void OnClickStartNewRound() {
        mDTO.newRoundLogic.StartNewRound(false);
        SaveDataVo.instance.Save();
    }
	#endregion

    #region About Shop
    /// <summary>
    /// Do shop buy logic, here will get called by ShopBuyItemUI
    /// </summary>
	public void OnShopBuyGameItem(ShopBuyItemVo _vo) {
		_vo.alreadyBuyNum++;
		PlayerVo.instance.ChangeCoins(-_vo.meta.shopBuyItemCost);

		// The item in hand goes on top of the next-item stack, so it comes back right after the
		// bought item is used.
		mDTO.choiceNextHelper.PushNextCombineItem(DataManger.instance.currentSelectItemMeta);
		DataManger.instance.currentSelectItemMeta = _vo.meta;

        if(mDTO.mPreviousClickHandle != null) {
            // Drops any tile marked by a two-click action, since the item in hand has changed.
            mDTO.mPreviousClickHandle.SwitchOff();
            mDTO.mPreviousClickHandle = null;
        }

		SaveDataVo.instance.Save();
        TutorialManger.instance.CheckAndShow();

        SoundFXUtils.PlayBuyShopItemSubCoinsFX();
    }
    #endregion
    #region About Click Tile Handle
    /// <summary>
    /// On Click on Tile
    /// </summary>
    public void OnClickTile(EachPlayZoneTile _tile) {
        //Stopped During animation
        if (DataManger.instance.isDuringAnimation) { return; }
        //Check stamina for click
        if(!PlayerVo.instance.isUnlimitedStamina && PlayerVo.instance.realStamina <= 0) {
            // Clicks need stamina above 0 unless it is unlimited; a normal placement spends 1.
            DialogUtils.PopStaminaDialog();
            return;
        }

        //Look about information
        MetaCombinItem willDropItemMeta = DataManger.instance.currentSelectItemMeta;
        DataEachTileInfo tileInfo = DataManger.instance.GetTileInfo(_tile.tileX, _tile.tileY);
        GameMangerSubClickLogicBasic logicHandle = GetClickHandleLogic(_tile, tileInfo, willDropItemMeta);

        // Counts every click that gets past the checks above, wrong clicks included.
        mDTO.currentStepID++;
        // A new handler makes the old one lose its marked tile, so a confirm needs two clicks in a
        // row to the same handler.
        if(mDTO.mPreviousClickHandle != null && mDTO.mPreviousClickHandle != logicHandle) {
            mDTO.mPreviousClickHandle.SwitchOff();
        }
        mDTO.mPreviousClickHandle = logicHandle;
        logicHandle.OnClickTile(_tile, tileInfo, willDropItemMeta);
    }

    //AFTER CLICK
    void OnClickTileHandleComplete() {
        // Passed to every handler as its completion callback in PushSubClickLogic.
        mDTO.gameoverHandler.DetectAndHandleGameOver();
		SaveDataVo.instance.Save();
        mDTO.bottomBar.OnClickOnGameView();
        TutorialManger.instance.CheckAndShow();
	}
    #endregion

    #region Back to Main Menu
    public void OnClickBackToMenu() {
        // Loads the scene named Menu, which must be in the build settings.
        SceneManager.LoadScene("Menu");
    }
    #endregion

    #region Sub Logic Handle Management
    /// <summary>
    /// Get Normal Combine Item Handle
    /// </summary>
    GameMangerSubClickLogicBasic GetClickHandleLogic(EachPlayZoneTile _tile, DataEachTileInfo _tileInfo, MetaCombinItem _dropItemMeta) {
        for (int i = 0; i < mDTO.allSubClickLogicHandleList.Count; i++) {
            GameMangerSubClickLogicBasic logic = mDTO.allSubClickLogicHandleList[i];
            if (logic.IsCanHandle(_tile, _tileInfo, _dropItemMeta)) {
                // NormalItemClickLogic always accepts, so with the list built in Start the search
                // always ends here.
                return logic;
            }
        }

        Debug.LogErrorFormat("Can't find any handle for tile ({0},{1}) , itemID: {2} ", _tile.tileX, _tile.tileY, _dropItemMeta.ID);
        return null;
    }

    void PushSubClickLogic(GameMangerSubClickLogicBasic _subClickLogic) {
        //Setup some mangaement
        _subClickLogic.dto = mDTO;
        _subClickLogic.SetHandleCompleteCallback(OnClickTileHandleComplete);
        //Add it to list
        mDTO.allSubClickLogicHandleList.Add(_subClickLogic);
    }
    #endregion
}
