// One short test a job of the game, played through the host's scenes and touches.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The base constructor gives each test fresh state: the engine is reset, PlayerPrefs use a new
/// temporary file, Random is seeded with 7, purchases are answered "0" and the pay plugin is
/// present. Dispose fails the test if the game logged an error or exception. Tests run one at a
/// time because the engine and prefs are static.
/// </summary>
public class JobTests : GameTest
{
	[Fact]
	public void StartButtonLoadsTheGameAndUnloadsTheMenu()
	{
		OpenMenu();
		Player.Click("UI Root/StartBtn");
		Player.Wait(0.5f);
		// Scene loads and unloads run at the end of a frame, so the wait is needed before reading
		// the list. A single-mode load unloads every loaded scene before adding its own, which is
		// why Menu must be gone.
		Assert.Equal(new[] { "MainGame" }, EngineLoop.loadedScenes);
	}

	[Fact]
	public void MenuSettingsButtonOpensTheSettingsDialog()
	{
		OpenMenu();
		Player.Click("UI Root/MenuSceneSettingBtn");
		// IsOpen looks for the "(Clone)" copy under DialogRoot and needs it active in the
		// hierarchy, so the dialog must be open straight after the click.
		Assert.True(IsOpen("SettingDialog"));
		Assert.True(Find(DIALOG_ROOT + "GrayBg").activeSelf);
		Assert.All(new[] { "SoundBtn", "MusicBtn", "EnglishBtn" }, button => Assert.NotNull(Find(DIALOG_ROOT + "SettingDialog(Clone)/" + button)));
	}

	[Fact]
	public void FirstRoundDealsARandomBoardAndOpensTheTutorialOfTheHeldItem()
	{
		// With isTutorialSeen false, tutorialAttribute is not set to 63, so the tutorial of the
		// first held item, A_0, is expected to open.
		StartGame(isTutorialSeen: false);
		// This walks the 36 tiles of the 6 by 6 board, where index i is x = i % 6 and y = i / 6;
		// for example, i = 14 is tile (2, 2). The ?. counts a null tile as empty.
		int items = Enumerable.Range(0, 36).Count(i => data.GetTileInfo(i % 6, i / 6)?.item != null);
		Assert.InRange(items, 10, 17);
		Assert.Equal("A_0", data.currentSelectItemMeta.combinType);
		Assert.True(IsOpen("TutorialA0"));
	}

	[Fact]
	public void PlacingTheHeldItemMergesScoresAndDrawsTheNext()
	{
		StartGame();
		EmptyBoard("A_0");
		Put("A_0", 2, 2);
		Put("A_0", 3, 2);
		// The first touch on an empty tile only selects it, so the tile still reads ".".
		Player.Tile(2, 3);
		Assert.Equal((2, 3), (data.currentSelectTile.tileX, data.currentSelectTile.tileY));
		Assert.Equal(".", At(2, 3));
		Player.Wait(0.6f);
		Assert.Equal(200, Find(TOP_BAR + "NPC").transform.localPosition.x);
		// A second touch on the selected tile places the A_0. It merges with the two A_0 beside it
		// into one A_1 at the placed tile, which clears (2, 2) and (3, 2).
		Player.Tile(2, 3);
		Player.Wait(1.5f);
		Assert.Equal(new[] { "A_1", ".", "." }, new[] { At(2, 3), At(2, 2), At(3, 2) });
		Assert.Equal(30, data.currentRoundScore);
		Assert.Equal(1, data.currentRoundStepNum);
		Assert.Equal(599, stamina);
		Assert.NotNull(data.currentSelectItemMeta);
		Assert.Equal("30", Text(TOP_BAR + "ScoreTF"));
	}

	[Fact]
	public void ClickOnAFilledTileShowsTheWrongClickEffect()
	{
		StartGame();
		EmptyBoard();
		Put("D_0", 1, 1);
		// A touch on an occupied tile selects nothing. Its effect object exists at once and is
		// gone after a second.
		Player.Tile(1, 1);
		Assert.NotNull(Find("UI Root/MiddlePanel/CenterArea/GameTile/GamePlayZone/WrongClickAnimationFX(Clone)"));
		Player.Wait(1);
		Assert.Null(Find("UI Root/MiddlePanel/CenterArea/GameTile/GamePlayZone/WrongClickAnimationFX(Clone)"));
		Assert.Null(data.currentSelectTile);
	}

	[Fact]
	public void SwapSlotStoresThenSwapsTheHeldItem()
	{
		StartGame();
		EmptyBoard("D_0");
		// In this test, tile (0, 5) acts as the swap slot. The first touch stores the held D_0
		// there and draws a new item; the second touch swaps them back. Assert.Same checks that
		// the slot now holds the very meta that was drawn, not just one of the same type.
		Player.Tile(0, 5);
		Assert.Equal("D_0", data.currentSwapPlaceMeta.combinType);
		MetaCombinItem drawn = data.currentSelectItemMeta;
		Player.Tile(0, 5);
		Assert.Equal("D_0", data.currentSelectItemMeta.combinType);
		Assert.Same(drawn, data.currentSwapPlaceMeta);
	}

	[Fact]
	public void BombDestroysAnItemAndLeavesItsExplodeToType()
	{
		StartGame();
		EmptyBoard("Boom");
		Put("A_2", 1, 1);
		Put("B_0", 4, 4);
		// Drop is two touches and a 1.5 s wait. Bombing A_2 empties its tile, and the next held
		// item is not a bomb, so the test hands over a new one. Bombing the B_0 leaves C_0 and no
		// moving monsters.
		Drop(1, 1);
		Assert.Equal(".", At(1, 1));
		Assert.NotEqual("Boom", data.currentSelectItemMeta.combinType);
		data.currentSelectItemMeta = Meta("Boom");
		Drop(4, 4);
		Assert.Equal("C_0", At(4, 4));
		Assert.Empty(data.allMoveMonsterList);
	}

	[Fact]
	public void ShovelRemovesAnItemAndHandsItOver()
	{
		StartGame();
		EmptyBoard("Shovel");
		Put("A_2", 2, 2);
		// The first touch leaves A_2 in place. The second removes it and makes it the held item.
		Player.Tile(2, 2);
		Assert.Equal("A_2", At(2, 2));
		Player.Tile(2, 2);
		Player.Wait(0.1f);
		Assert.Equal(".", At(2, 2));
		Assert.Equal("A_2", data.currentSelectItemMeta.combinType);
	}

	[Fact]
	public void CrystalDropsAsTheTypeThatMerges()
	{
		StartGame();
		EmptyBoard("Crystal");
		Put("D_0", 3, 3);
		Put("A_1", 1, 1);
		Put("A_1", 1, 2);
		// At (2, 1) the crystal touches the two A_1, and the expected result is a merged A_2. At
		// (5, 5) nothing near it can merge, and the assert expects D_0, the other type on the
		// board.
		Drop(2, 1);
		Assert.Equal("A_2", At(2, 1));
		data.currentSelectItemMeta = Meta("Crystal");
		Drop(5, 5);
		Assert.Equal("D_0", At(5, 5));
	}

	[Fact]
	public void ChestOpensForItsCoins()
	{
		StartGame();
		EmptyBoard("A_0");
		Put("C_2", 3, 3);
		Player.Tile(3, 3);
		Assert.True(Find("UI Root/MiddlePanel/CenterArea/GameTile/GamePlayZone/OepnChestsIcon").activeSelf);
		// Coins start at 3000 in these tests, as the full-board test reads before its credit. So
		// 3100 means the chest paid 100, and the held A_0 was not used up.
		Player.Tile(3, 3);
		Player.Wait(1);
		Assert.Equal(3100, coins);
		Assert.Equal(".", At(3, 3));
		Assert.Equal("A_0", data.currentSelectItemMeta.combinType);
	}

	[Fact]
	public void MonstersMoveAfterAPlacementAndTrappedOnesTurnToGraves()
	{
		StartGame();
		EmptyBoard("D_0");
		// Each monster starts in a corner. The E_0 is boxed in by the D_1 at (4, 0) and (5, 1).
		Put("B_0", 0, 0);
		Put("E_0", 5, 0);
		Put("D_1", 4, 0);
		Put("D_1", 5, 1);
		Drop(3, 3);
		Assert.Equal(".", At(0, 0));
		Assert.Equal(".", At(5, 0));
		// Both corners are empty, yet two monsters are still counted, so both moved rather than
		// vanished.
		Assert.Equal(2, Enumerable.Range(0, 36).Count(i => data.GetTileInfo(i % 6, i / 6)?.item is MonsterBasic));

		EmptyBoard("D_1");
		Put("B_0", 0, 0);
		Put("A_3", 1, 0);
		Put("A_4", 0, 2);
		// The B_0 at (0, 0) is now walled by the A_3 at (1, 0) and the dropped D_1 at (0, 1), and
		// it must become C_0.
		Drop(0, 1);
		Assert.Equal("C_0", At(0, 0));
		Assert.Empty(data.allMoveMonsterList);
	}

	[Fact]
	public void FullBoardEndsTheRoundAndTheOverlayCreditsItsCoins()
	{
		StartGame();
		FillBoardBut(5, 5);
		data.currentSelectItemMeta = Meta("D_0");
		// FillBoardBut leaves only (5, 5) free, so this drop fills the board.
		Drop(5, 5);
		Assert.True(Find("UI Root/TouchDisablePanel").activeSelf);
		// Player.Tile returns false while TouchDisablePanel is active: touches no longer reach the
		// board.
		Assert.False(Player.Tile(0, 0));
		Player.Wait(5);
		Assert.True(IsOpen("GameFinishOverlay"));
		string overlay = DIALOG_ROOT + "GameFinishOverlay(Clone)/ResultPanel/";
		Assert.Equal("x1", Text(overlay + "RewardItemView/Table/RewardCell(Clone)/NumTF"));
		Player.Wait(2);
		Assert.Equal("50", Text(overlay + "AddCoinsNumTF"));
		Assert.Equal(3000, coins);
		Player.Click(overlay + "OkBtn");
		Player.Wait(2);
		// The overlay shows 50, but coins stay at 3000 until OK is clicked; only then do they
		// become 3000 + 50 = 3050. Afterwards a new round starts, with step 0 and at least one
		// item dealt.
		Assert.Equal(3050, coins);
		Assert.False(IsOpen("GameFinishOverlay"));
		Assert.Equal(0, data.currentRoundStepNum);
		Assert.Contains(Enumerable.Range(0, 36), i => data.GetTileInfo(i % 6, i / 6)?.item != null);
	}

	[Fact]
	public void BombInTheSwapSlotShowsTheGuideArrowInsteadOfGameOver()
	{
		StartGame();
		FillBoardBut(5, 5);
		// This is the same full board as above, except that a bomb waits in the swap slot.
		data.currentSwapPlaceMeta = Meta("Boom");
		data.currentSelectItemMeta = Meta("D_0");
		Drop(5, 5);
		Player.Wait(5);
		Assert.True(Find("UI Root/MiddlePanel/CenterArea/GameTile/GamePlayZone/GuideArrow").activeSelf);
		Assert.False(IsOpen("GameFinishOverlay"));
	}

	[Fact]
	public void ShopSelectsThenBuysAndHandsBackTheOldItemNext()
	{
		StartGame();
		EmptyBoard("D_0");
		string boom = BOTTOM_BAR + "ShopItem_Boom";
		// The first click only selects the item and shows SelectOverlay. The second click buys it:
		// 3000 − 2700 = 300 coins, and one of three is used, leaving "2/3".
		Player.Click(boom);
		Assert.True(Find(BOTTOM_BAR + "SelectOverlay").activeSelf);
		Player.Click(boom);
		Player.Wait(1);
		Assert.False(Find(BOTTOM_BAR + "SelectOverlay").activeSelf);
		Assert.Equal(2700, coins);
		Assert.Equal("Boom", data.currentSelectItemMeta.combinType);
		Assert.Equal("2/3", Text(boom + "/RemainTF"));
		Put("A_1", 1, 1);
		Drop(1, 1);
		// Once the bought bomb is used, the D_0 held before the purchase comes back.
		Assert.Equal("D_0", data.currentSelectItemMeta.combinType);
	}

	[Fact]
	public void NoStaminaOpensTheStaminaDialogWhichSellsStamina()
	{
		StartGame();
		// DebugBtn2 sets stamina to 0, as the debug test shows, so touching a tile opens the
		// stamina dialog.
		Player.Click(DEBUG_PANEL + "DebugBtn2");
		Player.Tile(1, 1);
		Assert.True(IsOpen("StaminaDialog"));
		Assert.Equal("1500 = 150", Text(DIALOG_ROOT + "StaminaDialog(Clone)/CoinsBuyStaminaTF"));
		Player.Press(DIALOG_ROOT + "StaminaDialog(Clone)", "OnClickUseCoinsBuyStaminaBtn");
		Player.Press(DIALOG_ROOT + "StaminaDialog(Clone)", "OnClickUseCoinsBuyStaminaBtn");
		Player.Press(DIALOG_ROOT + "StaminaDialog(Clone)", "OnClickUseCoinsBuyStaminaBtn");
		// Each buy costs 1500 coins for 150 stamina. Starting from 3000 coins, two buys succeed (2
		// × 150 = 300 stamina, 0 coins left), and the third fails with NotEnoughMoneyTF.
		Assert.Equal(300, stamina);
		Assert.Equal(0, coins);
		Assert.True(Find(DIALOG_ROOT + "StaminaDialog(Clone)/NotEnoughMoneyTF").activeSelf);
		Player.Press(DIALOG_ROOT + "StaminaDialog(Clone)", "OnClickWatchVideoGainStaminBtn");
		Player.Wait(1);
		// The video adds 50 stamina: 300 + 50 = 350.
		Assert.Equal(350, stamina);
		Assert.False(IsOpen("StaminaDialog"));
		Assert.Equal("350", Text(TOP_BAR + "StaminaTF"));
		Player.Click(TOP_BAR + "StaminaBottle");
		Player.Press(DIALOG_ROOT + "StaminaDialog(Clone)", "OnClickBuyInfiniteStaminaBtn");
		Player.Wait(1);
		Assert.Equal("无限体力", Text(DIALOG_ROOT + "PayChoiceDialog(Clone)/ItemPriceTF"));
	}

	[Fact]
	public void CoinsDialogGivesCoinsForAVideoAndSendsCashToThePayChoice()
	{
		StartGame();
		Player.Click(TOP_BAR + "BuyCoinsBtn");
		Player.Press(DIALOG_ROOT + "CoinsDialog(Clone)", "OnClickWatchVideoGainCoinsBtn");
		Player.Wait(1);
		// The video adds 500 coins to the starting 3000.
		Assert.Equal(3500, coins);
		Player.Click(TOP_BAR + "BuyCoinsBtn");
		Player.Press(DIALOG_ROOT + "CoinsDialog(Clone)", "OnClickGainCoinsByCashBtn");
		Player.Wait(1);
		Assert.True(IsOpen("PayChoiceDialog"));
		Player.Press(DIALOG_ROOT + "PayChoiceDialog(Clone)", "OnClickWeChatPayBtn");
		Player.Wait(1);
		Assert.False(IsOpen("PayChoiceDialog"));
		// Coins stay at 3500 because the constructor sets AndroidJavaObject.purchaseResult to "0",
		// the unpaid answer.
		Assert.Equal(3500, coins);
	}

	[Fact]
	public void SettingsToggleSoundAndMusicChooseALanguageAndClose()
	{
		StartGame();
		Player.Click(TOP_BAR + "SettingBtn");
		string dialog = DIALOG_ROOT + "SettingDialog(Clone)/";
		Player.Click(dialog + "SoundBtn");
		Player.Click(dialog + "MusicBtn");
		Player.Click(dialog + "EnglishBtn");
		Assert.Equal("Sound_Off", Find(dialog + "SoundBtn").GetComponent<UISprite>().spriteName);
		Assert.Equal("English", Localization.language);
		Player.Press(DIALOG_ROOT + "SettingDialog(Clone)", "OnClickCloseBtn");
		Player.Wait(1);
		Assert.False(IsOpen("SettingDialog"));
		// Both toggles are written to the PlayerPrefs file as 0, and the language is stored as a
		// string.
		Assert.Equal(new[] { 0, 0 }, new[] { PlayerPrefs.GetInt("isPlaySoundFX"), PlayerPrefs.GetInt("isPlayBgMusic") });
		Assert.Equal("English", PlayerPrefs.GetString("language"));
	}

	[Fact]
	public void RestartDialogStartsANewRoundOrCancels()
	{
		StartGame();
		EmptyBoard();
		Drop(0, 0);
		Player.Click(TOP_BAR + "RestartBtn");
		Player.Press(DIALOG_ROOT + "RestartDialog(Clone)", "OnClickCancelBtn");
		Player.Wait(1);
		Assert.False(IsOpen("RestartDialog"));
		// Cancel keeps the one step taken by Drop; OK starts a new round at step 0.
		Assert.Equal(1, data.currentRoundStepNum);
		Player.Click(TOP_BAR + "RestartBtn");
		Player.Press(DIALOG_ROOT + "RestartDialog(Clone)", "OnClickOkBtn");
		Player.Wait(1);
		Assert.Equal(0, data.currentRoundStepNum);
		Assert.False(IsOpen("RestartDialog"));
	}

	[Fact]
	public void EscapeClosesTheDialogElseAsksToQuit()
	{
		StartGame();
		Player.Click(TOP_BAR + "SettingBtn");
		// Input.GetKeyUp sees a release only in the frame it is made, because Frame clears mKeyUp
		// at its end.
		Player.KeyEscape();
		Player.Wait(1);
		Assert.False(IsOpen("SettingDialog"));
		Player.KeyEscape();
		Assert.True(IsOpen("QuitDialog"));
		Player.Press(DIALOG_ROOT + "QuitDialog(Clone)", "OnClickCancelBtn");
		Player.Wait(1);
		Assert.False(IsOpen("QuitDialog"));
		Player.KeyEscape();
		Player.Press(DIALOG_ROOT + "QuitDialog(Clone)", "OnClickOkBtn");
		// OK calls Application.Quit, which sets quitRequested.
		Assert.True(EngineLoop.quitRequested);
	}

	[Fact]
	public void ClosingATutorialMarksItSeenAndUnlocksItsShopItem()
	{
		StartGame(isTutorialSeen: false);
		Player.Press(DIALOG_ROOT + "TutorialA0(Clone)", "OnClickCloseBtn");
		Player.Wait(1);
		Assert.True(Find(BOTTOM_BAR + "ShopItem_Boom/Lock").activeSelf);
		// Player.Click returns false on the locked shop item.
		Assert.False(Player.Click(BOTTOM_BAR + "ShopItem_Boom"));
		EmptyBoard("Boom");
		Player.Tile(3, 3);
		Assert.True(IsOpen("TutorialBoom"));
		Player.Press(DIALOG_ROOT + "TutorialBoom(Clone)", "OnClickCloseBtn");
		Player.Wait(1);
		Assert.False(Find(BOTTOM_BAR + "ShopItem_Boom/Lock").activeSelf);
		// After two tutorials are closed, tutorialAttribute reads 3; a start with tutorials seen
		// would set 63.
		Assert.Equal(3, SaveDataVo.instance.tutorialAttribute);
	}

	[Fact]
	public void NextStartResumesTheSavedRound()
	{
		StartGame();
		EmptyBoard("D_0");
		Put("A_3", 2, 2, isThreeStar: true);
		Player.Tile(0, 5);
		Player.Click(BOTTOM_BAR + "ShopItem_Shovel");
		Player.Click(BOTTOM_BAR + "ShopItem_Shovel");
		MetaCombinItem held = data.currentSelectItemMeta;
		// Reset and ForgetGameState act as a new start. Only the PlayerPrefs file survives, and
		// isTutorialSeen false stops StartGame from setting tutorialAttribute. So the closed
		// tutorial and the other values below must come from the save.
		EngineLoop.Reset();
		ForgetGameState();
		StartGame(isTutorialSeen: false);
		Assert.Equal("A_3*", At(2, 2));
		Assert.Equal("D_0", data.currentSwapPlaceMeta.combinType);
		// Assert.Same can pass across the restart because MetaManger is not among the singletons
		// that ForgetGameState clears.
		Assert.Same(held, data.currentSelectItemMeta);
		// The shovel cost 3000 − 2800 = 200 coins.
		Assert.Equal(2800, coins);
		Assert.Equal("2/3", Text(BOTTOM_BAR + "ShopItem_Shovel/RemainTF"));
		Assert.False(IsOpen("TutorialA0"));
	}

	[Fact]
	public void BackToMenuLoadsTheMenu()
	{
		StartGame();
		// The CodeHolder's handler is pressed directly, not through a button.
		Player.Press("CodeHolder", "OnClickBackToMenu");
		Player.Wait(0.1f);
		Assert.Equal(new[] { "Menu" }, EngineLoop.loadedScenes);
		Player.Click("UI Root/StartBtn");
		Player.Wait(2);
		Assert.Equal(new[] { "MainGame" }, EngineLoop.loadedScenes);
	}

	[Fact]
	public void DebugToolsChangeStaminaPrefsHeldItemAndOpenTheOverlay()
	{
		StartGame();
		Player.Press(DEBUG_PANEL + "DebugBtn1", "AddStminaClick");
		Assert.Equal(1100, stamina);
		Player.Click(DEBUG_PANEL + "DebugBtn2");
		Assert.Equal(0, stamina);
		Player.Click(DEBUG_PANEL + "Pick_Crystal");
		Assert.Equal("Crystal", data.currentSelectItemMeta.combinType);
		Player.Click(DEBUG_PANEL + "DebugCleanPP");
		// DebugCleanPP deletes the "save" key. After 0.1 s the label shows step 0.
		Assert.False(PlayerPrefs.HasKey("save"));
		Player.Wait(0.1f);
		Assert.Equal("Step: 0", Text(DEBUG_PANEL + "DebugStepLabel"));
		Assert.Equal("Type: " + data.debugRandnomType, Text(DEBUG_PANEL + "DebugRandomTypeLabel"));
		Player.Press(DEBUG_PANEL + "DebugI18N", "OnClickChangeToEnBtn");
		Assert.Equal("English", Localization.language);
		Player.Click(DEBUG_PANEL + "DebugAddGameOverItem");
		Assert.Equal("x0", Text(DEBUG_PANEL + "DebugAddGameOverItem/Grid/RewardCell(Clone)/NumTF"));
		Player.Click(DEBUG_PANEL + "PopDebugDialogBtn");
		Assert.True(IsOpen("GameFinishOverlay"));
		Player.Wait(3);
		Player.Click(DIALOG_ROOT + "GameFinishOverlay(Clone)/ResultPanel/OkBtn");
		Player.Wait(2);
		FillBoardBut(0, 5);
		// The pressed handler must disable touches, as a real game over does.
		Player.Press("CodeHolder", "DebugFakeGameOver");
		Assert.True(Find("UI Root/TouchDisablePanel").activeSelf);
		Player.Wait(6);
		Player.Click(DIALOG_ROOT + "GameFinishOverlay(Clone)/ResultPanel/OkBtn");
		Player.Wait(2);
		Player.Click(DEBUG_PANEL + "DebugFakeGameOver");
		Assert.True(IsOpen("GameFinishOverlay"));
		Assert.Equal(".", At(1, 1));
	}

	[Fact]
	public void StatisticsReportStartAccountAndFocus()
	{
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try
		{
			StartGame();
			Player.Focus(false);
			Player.Focus(true);
		}
		finally
		{
			Console.SetOut(console);
		}
		// Trim removes a trailing '\r' left by Split on Windows line endings.
		string[] reports = output.ToString().Split('\n').Where(l => l.StartsWith("TalkingData")).Select(l => l.Trim()).ToArray();
		Assert.Equal(new[] { "TalkingData: OnStart(YOUR_TALKINGDATA_APP_ID, DefaultChannel)", "TalkingData: SetAccount(" + Environment.MachineName + ")",
			"TalkingData: SetAccountType(" + Environment.MachineName + ", ANONYMOUS)", "TalkingData: OnEnd", "TalkingData: OnStart(YOUR_TALKINGDATA_APP_ID, DefaultChannel)" }, reports);
	}
}
