// The rules that the jobs rest on: merging, the crystal, monsters, game over, the shop, stamina,
// saving, tutorials, the item draw and purchases.
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	static CombinResult Merge(int x, int y, string dropped)
	{
		return new CalculateCombinResultHelper().GetCombineResult(data.GetTileInfo(x, y), dropped == null ? null : Meta(dropped));
	}

	[Fact]
	public void DropMergesWithTwoLinkedAndChainsThreeLinkedGiveTheThreeStarVariant()
	{
		StartGame();
		EmptyBoard();
		Put("A_0", 1, 0);
		// A single linked A_0 beside the drop is not enough to merge, yet the result still reports
		// a gain of 10.
		CombinResult one = Merge(0, 0, "A_0");
		Assert.False(one.isCanCombine);
		Assert.Equal(10, one.combinGainScore);

		// The second A_0 at (1,1) touches (1,0), so the drop links with two and turns into a plain
		// A_1.
		Put("A_0", 1, 1);
		CombinResult two = Merge(0, 0, "A_0");
		Assert.Equal("A_1", two.combinToItemMeta.combinType);
		Assert.False(two.combinToItemMeta.isMutation);

		// The new A_1 would link with the two A_1 at (0,1) and (0,2), so the merge chains to A_2;
		// the four related items are (1,0), (1,1), (0,1) and (0,2), for a gain of 100.
		Put("A_1", 0, 1);
		Put("A_1", 0, 2, isThreeStar: true);
		CombinResult chain = Merge(0, 0, "A_0");
		Assert.Equal("A_2", chain.combinToItemMeta.combinType);
		Assert.Equal(4, chain.allRelateItemList.Count);
		Assert.Equal(100, chain.combinGainScore);

		// A drop at (2,0) links (1,0), (1,1) and (2,1), three A_0 besides itself, which yields the
		// mutated A_1 instead of the plain one.
		Put("A_0", 2, 1);
		CombinResult threeStar = Merge(2, 0, "A_0");
		Assert.Equal("A_1", threeStar.combinToItemMeta.combinType);
		Assert.True(threeStar.combinToItemMeta.isMutation);
		Assert.Equal(3, threeStar.allRelateItemList.Count);
	}

	[Fact]
	public void ItemsThatCannotCombineNeverLinkAndATileWithAnItemNeedsThree()
	{
		StartGame();
		EmptyBoard();
		// Two C_2 neighbours give no merge, since C_2 cannot combine further.
		Put("C_2", 1, 0);
		Put("C_2", 0, 1);
		Assert.False(Merge(0, 0, "C_2").isCanCombine);
		// The tile's own C_0 plus one neighbour is only two; once (4,4) joins through (3,4), the
		// three link into C_1.
		Put("C_0", 3, 3);
		Put("C_0", 3, 4);
		Assert.False(Merge(3, 3, null).isCanCombine);
		Put("C_0", 4, 4);
		Assert.Equal("C_1", Merge(3, 3, null).combinToItemMeta.combinType);
	}

	[Fact]
	public void CrystalTakesTheNeighbourTypeGivingTheHigherRankedMerge()
	{
		StartGame();
		// Of the crystal's neighbours, the D_0 pair would make a D merge and the A_1 pair an A_2;
		// the A merge is taken, the D_0 tiles stay, and the score becomes 100.
		EmptyBoard("Crystal");
		Put("D_0", 3, 2);
		Put("D_0", 4, 2);
		Put("A_1", 1, 2);
		Put("A_1", 1, 1);
		Drop(2, 2);
		Assert.Equal(new[] { "A_2", "D_0", "D_0" }, new[] { At(2, 2), At(3, 2), At(4, 2) });
		Assert.Equal(100, data.currentRoundScore);
	}

	[Fact]
	public void WalkMonsterIsFreeBesideAJumpMonsterAndStuckWhenWalledIn()
	{
		StartGame();
		EmptyBoard();
		// The walk monster's only open side is next to the jump monster at (1,0), which still
		// counts as a way out.
		MonsterBasic walk = (MonsterBasic)Put("B_0", 0, 0);
		Put("E_0", 1, 0);
		Put("D_0", 0, 1);
		Put("D_1", 2, 0);
		Put("D_1", 1, 1);
		Assert.False(walk.isStuck(1));

		EmptyBoard();
		// Adjacent walk monsters share their way out: the first is free while (2,0) is open, and
		// once it is filled both are stuck.
		MonsterBasic first = (MonsterBasic)Put("B_0", 0, 0);
		MonsterBasic second = (MonsterBasic)Put("B_0", 1, 0);
		Put("D_0", 0, 1);
		Put("D_1", 1, 1);
		Assert.False(first.isStuck(2));
		Put("D_0", 2, 0);
		Assert.True(first.isStuck(3));
		Assert.True(second.isStuck(3));
	}

	[Fact]
	public void JumpMonsterTurnsToGraveOnlyWhenNoTileIsFreeAndGravesMerge()
	{
		StartGame();
		// The board is full except (5,5), so dropping D_0 there leaves no free tile; the jump
		// monster at (4,4) becomes a grave and merges with the C_0 graves at (4,5) and (3,5) into
		// one C_1.
		FillBoardBut(5, 5);
		Replace("E_0", 4, 4);
		Replace("C_0", 4, 5);
		Replace("C_0", 3, 5);
		data.currentSelectItemMeta = Meta("D_0");
		Drop(5, 5);
		// Lists each cell except index 30, with index i standing for x = i % 6 and y = i / 6.
		string[] board = Enumerable.Range(0, 36).Where(i => i != 30).Select(i => At(i % 6, i / 6)).ToArray();
		Assert.Single(board, "C_1");
		Assert.DoesNotContain("C_0", board);
		Assert.Empty(data.allJumpMonsterList);
	}

	[Fact]
	public void BombOnAMonsterLeavesAGraveThatMergesWithTwoGraves()
	{
		StartGame();
		// The bomb turns the walk monster at (2,2) into a grave, which merges with the two C_0
		// graves; the merged C_1 stays at (2,2) and both grave tiles end up empty.
		EmptyBoard("Boom");
		Put("B_0", 2, 2);
		Put("C_0", 2, 3);
		Put("C_0", 3, 3);
		Drop(2, 2);
		Assert.Equal("C_1", At(2, 2));
		Assert.Equal(new[] { ".", "." }, new[] { At(2, 3), At(3, 3) });
	}

	[Fact]
	public void HeldBombKeepsAFullBoardPlaying()
	{
		StartGame();
		// The board has a single free tile and the held item is a bomb, so the forced game-over
		// check must leave input enabled and show no guide arrow.
		FillBoardBut(0, 5);
		data.currentSelectItemMeta = Meta("Boom");
		Player.Press("CodeHolder", "DebugFakeGameOver");
		Player.Wait(1);
		Assert.False(Find("UI Root/TouchDisablePanel").activeSelf);
		Assert.False(Find("UI Root/MiddlePanel/CenterArea/GameTile/GamePlayZone/GuideArrow").activeSelf);
	}

	[Fact]
	public void ShopItemStopsAtItsRoundLimitOrWhenCoinsAreShortAndCountsAfreshNextRound()
	{
		StartGame();
		string crystal = BOTTOM_BAR + "ShopItem_Crystal";
		// Eight clicks across four passes spend only 1000 of the starting 3000 coins, because the
		// crystal's limit of two per round is reached and the counter turns red.
		for (int i = 0; i < 4; i++)
		{
			Player.Click(crystal);
			Player.Click(crystal);
		}
		Assert.Equal(2000, coins);
		Assert.Equal("0/2", Text(crystal + "/RemainTF"));
		Assert.Equal(new Color(1, 0, 0), Find(crystal + "/RemainTF").GetComponent<UILabel>().color);
		// With 100 coins left, the bomb's price turns red and clicking it is refused.
		PlayerVo.instance.ChangeCoins(-1900);
		Player.Wait(0.1f);
		string boom = BOTTOM_BAR + "ShopItem_Boom";
		Assert.Equal(new Color(1, 0, 0), Find(boom + "/PriceTF").GetComponent<UILabel>().color);
		Assert.False(Player.Click(boom));

		// Restarting the round resets the per-round limit to 2/2.
		Player.Click(TOP_BAR + "RestartBtn");
		Player.Press(DIALOG_ROOT + "RestartDialog(Clone)", "OnClickOkBtn");
		Player.Wait(1);
		Assert.Equal("2/2", Text(crystal + "/RemainTF"));
	}

	[Fact]
	public void UnlimitedStaminaPaidThroughThePayChannelLiftsTheStaminaGate()
	{
		StartGame();
		EmptyBoard();
		Player.Click(DEBUG_PANEL + "DebugBtn2");
		// A purchase result of "1" is what the pay channel reports for a paid order.
		AndroidJavaObject.purchaseResult = "1";
		Player.Click(TOP_BAR + "StaminaBottle");
		Player.Press(DIALOG_ROOT + "StaminaDialog(Clone)", "OnClickBuyInfiniteStaminaBtn");
		Player.Wait(1);
		Player.Press(DIALOG_ROOT + "PayChoiceDialog(Clone)", "OnClickAliPayBtn");
		Player.Wait(1);
		Assert.True(PlayerVo.instance.isUnlimitedStamina);
		Assert.False(IsOpen("PayChoiceDialog"));
		Assert.False(Find(TOP_BAR + "StaminaTF").activeSelf);
		Assert.False(Find(TOP_BAR + "StaminaBottle/Fill").activeSelf);
		Assert.True(Find(TOP_BAR + "StaminaInfinityIcon/Icon").activeSelf);
		// The drop still succeeds with zero stamina, because unlimited stamina lifts the gate.
		Drop(3, 3);
		Assert.Equal("A_0", At(3, 3));
		Assert.Equal(0, stamina);
	}

	[Fact]
	public void CoinsPaidOnlyWhenTheChannelSaysSoAndAMissingPluginAsksToInstall()
	{
		StartGame();
		AndroidJavaObject.purchaseResult = "1";
		Player.Click(TOP_BAR + "BuyCoinsBtn");
		Player.Press(DIALOG_ROOT + "CoinsDialog(Clone)", "OnClickGainCoinsByCashBtn");
		Player.Wait(1);
		Player.Press(DIALOG_ROOT + "PayChoiceDialog(Clone)", "OnClickAliPayBtn");
		Player.Wait(1);
		// The paid order adds 15000 to the starting 3000.
		Assert.Equal(18000, coins);

		// With the plugin missing, the install dialog opens and the coins stay at 18000.
		AndroidJavaObject.isPluginMissing = true;
		Player.Click(TOP_BAR + "BuyCoinsBtn");
		Player.Press(DIALOG_ROOT + "CoinsDialog(Clone)", "OnClickGainCoinsByCashBtn");
		Player.Wait(1);
		Player.Press(DIALOG_ROOT + "PayChoiceDialog(Clone)", "OnClickWeChatPayBtn");
		Player.Wait(1);
		Assert.True(IsOpen("BmobInstallPluginDialog"));
		Assert.Equal(18000, coins);
	}

	[Fact]
	public void SettingsAndWalletSurviveARestartOfTheProgram()
	{
		StartGame();
		Assert.Equal(new[] { 3000, 600 }, new[] { coins, stamina });
		Player.Click(DEBUG_PANEL + "DebugBtn2");
		Player.Click(TOP_BAR + "SettingBtn");
		Player.Click(DIALOG_ROOT + "SettingDialog(Clone)/MusicBtn");
		Player.Click(DIALOG_ROOT + "SettingDialog(Clone)/JPBtn");
		PlayerVo.instance.ChangeCoins(-1);
		PlayerVo.instance.Save();
		EngineLoop.Reset();
		ForgetGameState();
		StartGame();
		// The reloaded values come from the saved state: one coin spent and the stamina emptied by
		// the debug button.
		Assert.Equal(new[] { 2999, 0 }, new[] { coins, stamina });
		Assert.False(PlayerVo.instance.isPlayBgMusic);
		Assert.True(PlayerVo.instance.isPlaySoundFX);
		Assert.Equal("JP", Localization.language);
		// The coin count is not stored as plain text under "Coins".
		Assert.NotEqual("2999", PlayerPrefs.GetString("Coins"));
	}

	[Fact]
	public void SavedRoundKeepsEveryTileAndNotTheHeldItemObject()
	{
		StartGame();
		EmptyBoard("Shovel");
		Put("B_0", 0, 0);
		Put("D_2", 5, 5);
		data.currentRoundScore = 42;
		SaveDataVo.instance.Save();
		string json = JsonUtility.ToJson(SaveDataVo.instance);
		// The held-item field is missing from the JSON, yet the copy read back still yields
		// Shovel.
		Assert.DoesNotContain("\"currentSelectItemMeta\"", json);
		SaveDataVo saved = JsonUtility.FromJson<SaveDataVo>(json);
		Assert.Equal(new[] { "B_0", "D_2" }, saved.allHaveItemTileList.Select(t => MetaManger.instance.GetMetaCombineItemByID(t.metaID).combinType));
		Assert.Equal("Shovel", saved.currentSelectItemMeta.combinType);
		Assert.Equal(42, saved.currentRoundScore);
		// A tile without an item gives a null place meta.
		Assert.Null(saved.GetPlaceMeta(3, 3));
	}

	[Fact]
	public void EachTutorialPageSetsOnlyItsOwnBitAndWalkMonstersAreDealtOnlyAfterTheirs()
	{
		// 63 sets bits 0 to 5; clearing bit 4 leaves 47, so only the walk-monster page is unseen.
		SaveDataVo.instance.tutorialAttribute = 63 & ~(1 << 4);
		StartGame(isTutorialSeen: false);
		for (int round = 0; round < 8; round++)
		{
			NewRound();
			Assert.Empty(data.allMoveMonsterList);
		}
		Assert.False(TutorialManger.instance.IsAlreadyFinish("B_0"));
		Assert.True(TutorialManger.instance.IsAlreadyFinish("C_2"));
		EmptyBoard("B_0");
		// Placing the held B_0 opens its tutorial page, and closing it sets bit 4, bringing the
		// value back to 63.
		Player.Tile(3, 3);
		Player.Press(DIALOG_ROOT + "TutorialWalkMonster(Clone)", "OnClickCloseBtn");
		Player.Wait(1);
		Assert.Equal(63, SaveDataVo.instance.tutorialAttribute);
		// After that page has been seen, eight rounds must deal at least one walk monster.
		int dealt = 0;
		for (int round = 0; round < 8; round++)
		{
			NewRound();
			dealt += data.allMoveMonsterList.Count;
		}
		Assert.NotEqual(0, dealt);
	}

	/// <summary>A new round, started as the restart dialog does.</summary>
	static void NewRound()
	{
		Find("CodeHolder").GetComponent<GameSceneManger>().OnClickStartNewRound();
		// One engine frame lets the new round finish setting up before the test reads its state.
		EngineLoop.Frame();
	}

	[Fact]
	public void NextItemDrawIsWeightedByStepAndToolsComeOnlyLater()
	{
		StartGame();
		// At step 0 the draw yields only four types, with A_0 more frequent than A_1.
		var early = Enumerable.Range(0, 300).Select(i => MetaManger.instance.GetRandomInGameCombineItem(0).combinType).ToList();
		Assert.Equal(new[] { "A_0", "A_1", "B_0", "D_0" }, early.Distinct().OrderBy(t => t));
		Assert.True(early.Count(t => t == "A_0") > early.Count(t => t == "A_1"));
		// At step 100 the draw spans nine types, tools included.
		Assert.Equal(9, Enumerable.Range(0, 1000).Select(i => MetaManger.instance.GetRandomInGameCombineItem(100).combinType).Distinct().Count());
		// Each draw records its type in debugRandnomType.
		Assert.Equal(MetaManger.instance.GetRandomInGameCombineItem(100).combinType, data.debugRandnomType);
	}
}
