/*
 * Holds the helpers and UI parts that the scene manager builds once in Start and hands to every
 * click handler and to the monster and round helpers.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// DTO for sub logic in game manger
/// </summary>
public class GameMangerSubLogicDTO {

	public SelectTile selectTileMc;
    public BottomBarHandle bottomBar;
    public NewRoundLogicHelper newRoundLogic;

    public CalculateCombinResultHelper calculateCombinResultHelper;
    public ChoiceNextCombinItemHelper choiceNextHelper;
    public MonsterMoveHelper monsterMoveHelper;
    public GameOverHandler gameoverHandler;

    //Click Handle
    public List<GameMangerSubClickLogicBasic> allSubClickLogicHandleList;
    /// <summary>
    /// The last handler used; it is switched off when a click goes to another one.
    /// </summary>
    public GameMangerSubClickLogicBasic mPreviousClickHandle;

    //Other
    public int currentStepID = -1;
}
