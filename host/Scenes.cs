// Builds the Menu and MainGame scenes in code, as Unity would load them from scene files, with the
// objects, paths and fields that the game's scripts look up. Prefabs and art are blank placeholders.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		EngineLoop.RegisterScene("Menu", BuildMenu);
		EngineLoop.RegisterScene("MainGame", BuildMainGame);
	}

	/// <summary>
	/// Position is set after parenting, so x and y are relative to the parent. Passing active false
	/// leaves the object built but inactive, and Player's checks and screen walk then treat it as
	/// hidden.
	/// </summary>
	static GameObject Go(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform);
		go.transform.localPosition = new Vector3(x, y, 0);
		go.SetActive(active);
		return go;
	}

	static T Add<T>(GameObject parent, string name, float x = 0, float y = 0, bool active = true) where T : Component
	{
		return Go(name, parent, x, y, active).AddComponent<T>();
	}

	static UILabel Label(GameObject parent, string name, string text = "", float x = 0, float y = 0)
	{
		UILabel label = Add<UILabel>(parent, name, x, y);
		label.text = text;
		return label;
	}

	static UISprite Sprite(GameObject parent, string name, string spriteName, float x = 0, float y = 0, bool active = true)
	{
		UISprite sprite = Add<UISprite>(parent, name, x, y, active);
		sprite.spriteName = spriteName;
		return sprite;
	}

	/// <summary>A button: a collider that takes touches, with the scripts that answer its OnClick.</summary>
	static GameObject Button(GameObject parent, string name, float x = 0, float y = 0)
	{
		GameObject go = Go(name, parent, x, y);
		go.AddComponent<BoxCollider>();
		return go;
	}

	static GameObject Prefab(string name)
	{
		// Every prefab gets a UIWidget, so its copies carry an alpha for the screen walk.
		GameObject go = EngineLoop.NewPrefab(name);
		go.AddComponent<UIWidget>();
		return go;
	}

	/// <summary>
	/// The Menu scene needs only the code holder with dialogs, fonts and escape handling, two
	/// buttons and the dialog root.
	/// </summary>
	static void BuildMenu()
	{
		GameObject codeHolder = Go(GameSceneConfig.GO_PATH_CODE_HOLDER);
		MakeDialogPrefabs(codeHolder.AddComponent<DialogResHoder>());
		MakeFonts(codeHolder);
		codeHolder.AddComponent<EscapeHandle>();

		GameObject uiRoot = Go(GameSceneConfig.UI_ROOT);
		uiRoot.AddComponent<UIRoot>();
		Button(uiRoot, "StartBtn", 0, -200).AddComponent<StartBtn>();
		Button(uiRoot, "MenuSceneSettingBtn", 0, -350).AddComponent<MenuSceneSettingBtn>();
		MakeDialogRoot(uiRoot);
	}

	static void MakeDialogRoot(GameObject uiRoot)
	{
		GameObject dialogRoot = Go("DialogRoot", uiRoot);
		// The gray background starts hidden and takes a collider; the dialogs listing reports it
		// by its name GrayBg whenever it is shown.
		Add<UIWidget>(dialogRoot, "GrayBg", active: false).gameObject.AddComponent<BoxCollider>();
	}

	static void MakeFonts(GameObject codeHolder)
	{
		// Each font slot gets a UIFont on its own child under Fonts, so no slot is left null.
		FontHandler fonts = codeHolder.AddComponent<FontHandler>();
		GameObject root = Go("Fonts", codeHolder);
		fonts.smallFont = Add<UIFont>(root, "SmallFont");
		fonts.titleFont = Add<UIFont>(root, "TitleFont");
		fonts.smallEnglish = Add<UIFont>(root, "SmallEnglish");
		fonts.smallChinese = Add<UIFont>(root, "SmallChinese");
		fonts.smallKorea = Add<UIFont>(root, "SmallKorea");
		fonts.smallJapan = Add<UIFont>(root, "SmallJapan");
		fonts.titleEnglish = Add<UIFont>(root, "TitleEnglish");
		fonts.titleChinese = Add<UIFont>(root, "TitleChinese");
		fonts.titleKorea = Add<UIFont>(root, "TitleKorea");
		fonts.titleJapan = Add<UIFont>(root, "TitleJapan");
	}

	static void BuildMainGame()
	{
		// The item catalogue comes from the MetaGameConfig text asset in Resources and feeds both
		// the item prefabs and the debug pickers.
		MetaCombinItem[] catalogue = JsonUtility.FromJson<MetaGameConfig>(Resources.Load<TextAsset>("MetaGameConfig").text).combineItemList;

		// CodeHolder first, and on it the holders whose Awake or Start others rely on.
		GameObject codeHolder = Go(GameSceneConfig.GO_PATH_CODE_HOLDER);
		// The reward row prefab made here is kept for the debug panel, built last.
		GameObject rewardCellPrefab = MakeDialogPrefabs(codeHolder.AddComponent<DialogResHoder>());
		MakeFonts(codeHolder);
		MakeFxPrefabs(codeHolder.AddComponent<FxResHolder>());
		// One prefab per distinct prefabName, shaped by the first catalogue entry with that name.
		// If entries A and B share prefab X and only B is a walkMonster, X gets no Face or Hand
		// animators.
		codeHolder.AddComponent<ItemResHolder>().allGameItemPrefabArray = catalogue.Select(m => m.prefabName).Distinct()
			.Select(name => new ItemResHolder.GameItemPrefabInfo { prefab = MakeItemPrefab(name, catalogue.First(m => m.prefabName == name)) }).ToArray();
		// Both references are held until the UI root exists, when their overlays are created and
		// assigned below.
		TouchDisableManger touchDisableManger = codeHolder.AddComponent<TouchDisableManger>();
		TouchDisable touchDisable = codeHolder.AddComponent<TouchDisable>();
		codeHolder.AddComponent<EscapeHandle>();
		codeHolder.AddComponent<StatisticsFacade>();
		codeHolder.AddComponent<BmboNativeMessageReceiver>();
		codeHolder.AddComponent<GameOverPanelCloseHandle>();
		codeHolder.AddComponent<GameSceneManger>();
		Add<AudioSource>(codeHolder, "Music").gameObject.AddComponent<BackGroundMusic>();
		GameObject soundFx = Go("SoundFX", codeHolder);
		// Each sound name becomes its own child of SoundFX with an AudioSource and EachSoundFX.
		foreach (string fx in new[] { "ChangeGameTileFX", "ButtonClickFX", "NotCombinDropItemFX", "CombinNormalFX", "CombinMutationFX",
			"WrongDropActionFX", "BoomItemFX", "BuyShopItemSubCoinsFX", "OpenChestFX", "SwapPlaceClickFX" })
		{
			Add<AudioSource>(soundFx, fx).gameObject.AddComponent<EachSoundFX>();
		}

		GameObject uiRoot = Go(GameSceneConfig.UI_ROOT);
		uiRoot.AddComponent<UIRoot>();
		MakeTopBar(Go("TopBar", Go("TopPanel", uiRoot), 0, 450));
		// The board ends up at MiddlePanel/CenterArea/GameTile under the UI root, with CenterArea
		// offset by (-300, -350).
		MakeBoard(Go("GameTile", Add<UIWidget>(Go("MiddlePanel", uiRoot), "CenterArea", -300, -350).gameObject));
		MakeBottomBar(Add<BottomBarHandle>(Go("BottomPanel", uiRoot), "BottomBar", 0, -450));
		MakeDialogRoot(uiRoot);
		// Both overlays start hidden under the UI root; their names are the last parts of Player's
		// touch-disable paths.
		touchDisableManger.touchDisablePanel = Go("TouchDisablePanel", uiRoot, active: false);
		touchDisable.overlay = Go("TouchDisable", uiRoot, active: false);
		MakeDebugPanel(Go("DebugPanel", uiRoot, 400, 0), catalogue, rewardCellPrefab);
	}

	static void MakeTopBar(GameObject topBar)
	{
		NPCHandler npc = Add<NPCHandler>(topBar, "NPC", 250);
		// One NPC position per column, 100 apart along TopBar: column 3 sits at x 300.
		npc.allMovePosV3Array = Enumerable.Range(0, GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_X).Select(x => Go("NPCPos_" + x, topBar, x * 100).transform).ToArray();
		npc.leftHand = Add<Animator>(npc.gameObject, "LeftHand").gameObject.AddComponent<NPCHandAnimation>();
		npc.rightHand = Add<Animator>(npc.gameObject, "RightHand").gameObject.AddComponent<NPCHandAnimation>();
		npc.eye = Add<Animator>(npc.gameObject, "Eye").gameObject.AddComponent<NPCEyeAnimation>();
		npc.mouth = Add<Animator>(npc.gameObject, "Mouth").gameObject.AddComponent<NPCMouthAnimation>();
		Add<CurrentCombineItemIcon>(npc.gameObject, "IconPH", 0, -60);

		Label(topBar, "ScoreTF").gameObject.AddComponent<InSceneGameScoreLable>();
		StaminaLabel stamina = Label(topBar, "StaminaTF", x: -250).gameObject.AddComponent<StaminaLabel>();
		// Stamina shows up to 9999, in white normally and red when lacking.
		stamina.displayMaxNum = 9999;
		stamina.normal = Color.white;
		stamina.lack = new Color(1, 0, 0);
		GameObject bottle = Button(topBar, "StaminaBottle", -200);
		bottle.AddComponent<ClickStaminaBottle>();
		// Fill is made before FillBg, and its script is pointed at the FillBg sibling.
		Sprite(bottle, "Fill", "StaminaBottleFill").gameObject.AddComponent<StaminaBottleFill>().fillBg = Sprite(bottle, "FillBg", "StaminaBottleBg").gameObject;
		// The infinity icon's sprite child starts inactive, so it is missing from the screen's
		// sprite list until shown.
		Sprite(Go("StaminaInfinityIcon", topBar, -200).AddComponent<StaminaInfinityIcon>().gameObject, "Icon", "StaminaInfinity", active: false);
		GameObject buyCoins = Button(topBar, "BuyCoinsBtn", 200);
		buyCoins.AddComponent<UIWidget>();
		buyCoins.AddComponent<BuyCoinsBtn>();
		buyCoins.AddComponent<ButtonPlaySound>();
		Button(topBar, "SettingBtn", 280).AddComponent<SettingBtn>();
		Button(topBar, "RestartBtn", 280, 60).AddComponent<RestartBtn>();
	}

	static void MakeBoard(GameObject gameTile)
	{
		GameObject playZone = Go("GamePlayZone", gameTile);
		GameObject background = Go("GameBg", gameTile);
		for (int y = 0; y < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_Y; y++)
		{
			// Each row is a Line_y child in both GamePlayZone and GameBg at y times 100, so row 2
			// sits at y 200. The same name under two parents keeps the full paths apart.
			GameObject line = Go("Line_" + y, playZone, 0, y * 100);
			GameObject bgLine = Go("Line_" + y, background, 0, y * 100);
			for (int x = 0; x < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_X; x++)
			{
				// A tile is a button with a widget and EachPlayZoneTile; its full path is the one
				// Player.Tile formats.
				GameObject tile = Button(line, "PlayZoneTile_" + x, x * 100);
				tile.AddComponent<UIWidget>();
				tile.AddComponent<EachPlayZoneTile>();
				Sprite(bgLine, "GameBgTile_" + x, string.Empty, x * 100).gameObject.AddComponent<EachGameBgTile>();
			}
		}
		Sprite(playZone, "SelectTile", "SelectTile").gameObject.AddComponent<SelectTile>();
		// Hidden at first; OepnChestsIcon is one of the names the dialogs-and-overlays listing
		// reports when shown.
		Add<UIWidget>(playZone, "OepnChestsIcon", active: false);
		GameObject swapPlace = Go("SwapPlaceTile", playZone, 50, 550);
		swapPlace.AddComponent<UIWidget>();
		Go("IconPH", swapPlace);
		swapPlace.AddComponent<SwapPlaceTile>();
		// The guide arrow starts inactive far below the board at y -1000 and is handed to the
		// guide script on SwapPlaceGuide.
		Add<GameOverHaveBoomGuideArrow>(playZone, "SwapPlaceGuide").guideArrow = Add<UIWidget>(playZone, "GuideArrow", 0, -1000, false);
	}

	static void MakeBottomBar(BottomBarHandle bottomBar)
	{
		bottomBar.selectOverlay = Go("SelectOverlay", bottomBar.gameObject, active: false);
		BottomBarCoinsNumTF coins = Label(bottomBar.gameObject, "CoinsTF", x: -250).gameObject.AddComponent<BottomBarCoinsNumTF>();
		coins.fxStartPosPH = Go("CoinsFxPH", bottomBar.gameObject, -250, 40).transform;
		int index = 0;
		// Shop buttons come from MetaManger.instance at build time, so it must already be set
		// here. They sit 150 apart from x -100: the first at -100, the third at 200.
		foreach (MetaCombinItem meta in MetaManger.instance.GetShopCanBuyItemArray())
		{
			GameObject button = Button(bottomBar.gameObject, "ShopItem_" + meta.combinType, index++ * 150 - 100);
			button.AddComponent<ButtonPlaySound>();
			BottomEachItem item = button.AddComponent<BottomEachItem>();
			item.metaID = meta.ID;
			item.handle = bottomBar;
			item.buyItemPriceTF = Label(button, "PriceTF");
			item.itemRemainNumTF = Label(button, "RemainTF", y: -30);
			item.lockPanel = Sprite(button, "Lock", "ShopItemLock").gameObject;
			// The Lock child is active and has a collider, so while it stays active Player reports
			// a click on the shop button as covered by Lock.
			item.lockPanel.AddComponent<BoxCollider>();
			item.normalBuyPriceColor = item.normalItemRemainColor = Color.white;
			item.noEnoughMoneyBuyPriceColor = item.emptyItemRemainColor = new Color(1, 0, 0);
		}
	}

	static void MakeDebugPanel(GameObject panel, MetaCombinItem[] catalogue, GameObject rewardCellPrefab)
	{
		Go("DebugBtn1", panel).AddComponent<DebugBtn1>();
		Go("DebugBtn2", panel).AddComponent<DebugBtn2>();
		Go("DebugCleanPP", panel).AddComponent<DebugCleanPP>();
		// One picker per distinct combinType, named Pick_ plus the type.
		foreach (string type in catalogue.Select(m => m.combinType).Distinct())
		{
			Go("Pick_" + type, panel).AddComponent<DebugManualChoiceItem>().metaType = type;
		}
		Go("DebugFakeGameOver", panel).AddComponent<DebugFakeGameOver>();
		Go("PopDebugDialogBtn", panel).AddComponent<PopDebugDialogBtn>();
		Label(panel, "DebugStepLabel").gameObject.AddComponent<DebugStepLabel>();
		Label(panel, "DebugRandomTypeLabel", y: -30).gameObject.AddComponent<DebugRandomTypeLabel>();
		DebugI18N i18n = Go("DebugI18N", panel).AddComponent<DebugI18N>();
		i18n.lable = Label(i18n.gameObject, "I18NLabel", "Language", y: -60);
		DebugAddGameOverItem addItem = Go("DebugAddGameOverItem", panel).AddComponent<DebugAddGameOverItem>();
		// The same reward row prefab the game-finish overlay uses.
		addItem.cellRenderPrefab = rewardCellPrefab;
		addItem.grid = Add<UIGrid>(addItem.gameObject, "Grid");
	}

	static GameObject MakeItemPrefab(string name, MetaCombinItem meta)
	{
		GameObject prefab = Prefab(name);
		// Only walkMonster and jumpMonster prefabs get a Body/Face animator and a Hand animator;
		// other items are a bare widget.
		if (meta.itemType == "walkMonster" || meta.itemType == "jumpMonster")
		{
			Add<Animator>(Go("Body", prefab), "Face");
			Add<Animator>(prefab, "Hand");
		}
		return prefab;
	}

	static void MakeFxPrefabs(FxResHolder holder)
	{
		holder.CombinItemFXPrefab = Particles("CombinItemFX");
		holder.BoomExplosionFXPrefab = Particles("BoomExplosionFX");
		// The explosion prefab gets two extra RenderQueueModifier children, Light and SecondFx,
		// besides the one Particles puts on its root.
		Add<RenderQueueModifier>(holder.BoomExplosionFXPrefab, "Light");
		Add<RenderQueueModifier>(holder.BoomExplosionFXPrefab, "SecondFx");
		holder.ItemDropScoreFXPrefab = Prefab("ItemDropScoreFX");
		Go("iconPH", holder.ItemDropScoreFXPrefab);
		Label(holder.ItemDropScoreFXPrefab, "ScoreTF");
		holder.OpenChestFlyFXPrefab = Prefab("OpenChestFlyFX");
		Label(holder.OpenChestFlyFXPrefab, "AddNumTF");
		holder.BottomShopSubCoinsFXPrefab = Prefab("BottomShopSubCoinsFX");
		Label(holder.BottomShopSubCoinsFXPrefab, "SubNumTF");
		holder.GameOverFlyScoreFXPrefab = Prefab("GameOverFlyScoreFX");
		Label(holder.GameOverFlyScoreFXPrefab, "ScoreTF");
		holder.WrongClickAnimationFXPrefab = Prefab("WrongClickAnimationFX");
		holder.WrongClickAnimationFXPrefab.AddComponent<TweenAlpha>().enabled = false;
		holder.WrongClickAnimationFXPrefab.AddComponent<TweenScale>().enabled = false;
		holder.WrongClickAnimationFXPrefab.AddComponent<WrongClickAnimation>();
	}

	static GameObject Particles(string name)
	{
		// Each particle prefab gets a ParticleSystem, a RenderQueueModifier and FXAutoDestory on
		// its root.
		GameObject prefab = Prefab(name);
		prefab.AddComponent<ParticleSystem>();
		prefab.AddComponent<RenderQueueModifier>();
		prefab.AddComponent<FXAutoDestory>();
		return prefab;
	}

	/// <summary>Fills the holder's dialog prefabs; returns the game-over reward row prefab.</summary>
	static GameObject MakeDialogPrefabs(DialogResHoder holder)
	{
		GameObject setting = holder.SettingDialogPrefab = Prefab("SettingDialog");
		setting.AddComponent<SettingDialog>();
		MakeToggle(setting, "SoundBtn", false, -100);
		MakeToggle(setting, "MusicBtn", true, 0);
		// One selected-icon sprite is shared by all four language buttons.
		GameObject selectIcon = Sprite(setting, "LanguageSelectIcon", "LanguageSelected", 0, -100).gameObject;
		string[] languages = { "English", "Chinese", "Korea", "JP" };
		for (int i = 0; i < languages.Length; i++)
		{
			// Buttons sit 120 apart from x -180: English -180, Chinese -60, Korea 60, JP 180, each
			// keyed by its own name.
			LanguageBtn language = Button(setting, languages[i] + "Btn", i * 120 - 180, -100).AddComponent<LanguageBtn>();
			language.languageKey = languages[i];
			language.selectIcon = selectIcon;
		}

		(holder.RestartDialogPrefab = Prefab("RestartDialog")).AddComponent<RestartDialog>();
		(holder.QuitDialogPrefab = Prefab("QuitDialog")).AddComponent<QuitDialog>();
		StaminaDialog stamina = (holder.StaminaDialogPrefab = Prefab("StaminaDialog")).AddComponent<StaminaDialog>();
		stamina.conisBuyStaminaLable = Label(stamina.gameObject, "CoinsBuyStaminaTF");
		stamina.notEnoughMoneyLable = Label(stamina.gameObject, "NotEnoughMoneyTF", "Not enough coins", 0, -50);
		CoinsDialog coins = (holder.CoinsDialogPrefab = Prefab("CoinsDialog")).AddComponent<CoinsDialog>();
		coins.buyCoinsNumTF = Label(coins.gameObject, "BuyCoinsNumTF");
		PayChoiceDialog payChoice = (holder.PayChoiceDialogPrefab = Prefab("PayChoiceDialog")).AddComponent<PayChoiceDialog>();
		payChoice.itemPriceTF = Label(payChoice.gameObject, "ItemPriceTF");
		payChoice.itemPriceTF.gameObject.AddComponent<UILocalize>();
		payChoice.attentionTF = Label(payChoice.gameObject, "AttentionTF", string.Empty, 0, -50);
		payChoice.aliPayBtn = Add<UIWidget>(payChoice.gameObject, "AliPayBtn", -100, -100);
		payChoice.weChatPayBtn = Add<UIWidget>(payChoice.gameObject, "WeChatPayBtn", 0, -100);
		payChoice.applePayBtn = Add<UIWidget>(payChoice.gameObject, "ApplePayBtn", 100, -100);
		(holder.BmobInstallPluginDialogPrefab = Prefab("BmobInstallPluginDialog")).AddComponent<BmobInstallPluginDialog>();

		// A reward row has NumTF and GainCoinsTF labels and an ItemIcon placeholder at x -100.
		GameObject rewardCell = Prefab("RewardCell");
		Label(rewardCell, "NumTF");
		Label(rewardCell, "GainCoinsTF", x: 100);
		Go("ItemIcon", rewardCell, -100);
		GameFinishOverlay overlay = (holder.GameFinshOverlayPrefab = Prefab("GameFinishOverlay")).AddComponent<GameFinishOverlay>();
		// The overlay's rows and the debug panel's rows come from this one prefab, returned below.
		overlay.CellRenderPrefab = rewardCell;
		overlay.leftDoor = Add<UIWidget>(overlay.gameObject, "LeftDoor");
		overlay.rightDoor = Add<UIWidget>(overlay.gameObject, "RightDoor");
		overlay.resultPanel = Add<UIWidget>(overlay.gameObject, "ResultPanel");
		overlay.resultPanelBackBg = Add<UIWidget>(overlay.resultPanel.gameObject, "BackBg");
		overlay.resultPanelCenterBg = Add<UIWidget>(overlay.resultPanel.gameObject, "CenterBg");
		overlay.rewardItemView = Add<UIPanel>(overlay.resultPanel.gameObject, "RewardItemView");
		overlay.scrollViewTable = Add<UITable>(overlay.rewardItemView.gameObject, "Table");
		overlay.addCoinsNumTF = Label(overlay.resultPanel.gameObject, "AddCoinsNumTF", y: 200);
		GameObject okBtn = Button(overlay.resultPanel.gameObject, "OkBtn", 0, -300);
		overlay.resultPanelOkBtn = okBtn.AddComponent<UIWidget>();
		// The OK button carries a UIWidget for resultPanelOkBtn and a script pointed back at the
		// overlay.
		okBtn.AddComponent<GameFinishOkBtn>().dialog = overlay;

		// Every tutorial prefab is only a widget with TutorialDialog.
		holder.TutorialA0Prefab = TutorialPrefab("TutorialA0");
		holder.TutorialBoomPrefab = TutorialPrefab("TutorialBoom");
		holder.TutorialCrystalPrefab = TutorialPrefab("TutorialCrystal");
		holder.TutorialRelocatePrefab = TutorialPrefab("TutorialRelocate");
		holder.TutorialWalkMonsterPrefab = TutorialPrefab("TutorialWalkMonster");
		holder.TutorialJumpMonsterPrefab = TutorialPrefab("TutorialJumpMonster");
		return rewardCell;
	}

	static void MakeToggle(GameObject dialog, string name, bool isMusic, float y)
	{
		// isMusic picks the sprite names: the music toggle shows Music_On and Music_Off, the sound
		// one Sound_On and Sound_Off.
		string what = isMusic ? "Music" : "Sound";
		GameObject button = Button(dialog, name, 100, y);
		button.AddComponent<UISprite>().spriteName = what + "_On";
		// The toggle's sprite is on the button itself; Bg is a separate child sprite with an empty
		// name.
		SoundAndFxBtn toggle = button.AddComponent<SoundAndFxBtn>();
		toggle.isTypeBgMusic = isMusic;
		toggle.btnBg = Sprite(button, "Bg", string.Empty);
		toggle.enableColor = Color.white;
		toggle.disableColor = new Color(0.5f, 0.5f, 0.5f);
		toggle.disableSpriteName = what + "_Off";
		// The off position is a sibling in the dialog at x 40, 60 left of the button at x 100 and
		// at the same height.
		toggle.closeTS = Go(name + "OffPos", dialog, 40, y).transform;
	}

	static GameObject TutorialPrefab(string name)
	{
		GameObject prefab = Prefab(name);
		prefab.AddComponent<TutorialDialog>();
		return prefab;
	}
}
