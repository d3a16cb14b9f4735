/*
 * Constants for the game scene: paths of scene objects under the UI root, found through the cached
 * lookup, plus board size, a special tile position and drawing depths.
 */
using UnityEngine;

public class GameSceneConfig {
    public const string UI_ROOT = "UI Root";
    public const string GO_PATH_CODE_HOLDER = "CodeHolder";
    public const string GO_PATH_GAME_FX = "GameFX";

	public const string GO_PATH_TOP_BAR = "UI Root/TopPanel/TopBar";

	public const string GO_PATH_CENTER_AREA = "UI Root/MiddlePanel/CenterArea";
	public const string GO_PATH_PLAY_ZONE = "UI Root/MiddlePanel/CenterArea/GameTile";
	public const string GO_PATH_PLAY_ZONE_TILE_ROOT = "UI Root/MiddlePanel/CenterArea/GameTile/GamePlayZone";
	/// <summary>
	/// Looked up in GameSceneManger.Start for the SelectTile component.
	/// </summary>
	public const string GO_PATH_SELECT_TILE = "UI Root/MiddlePanel/CenterArea/GameTile/GamePlayZone/SelectTile";

    /// <summary>
    /// Holds the BottomBarHandle that is refreshed after each handled click.
    /// </summary>
    public const string GO_PATH_BOTTOM_BAR = "UI Root/BottomPanel/BottomBar";
    public const string GO_PATH_TOP_BAR_NPC = "UI Root/TopPanel/TopBar/NPC";
    public const string GO_PATH_TOP_BAR_ICON_PH = "UI Root/TopPanel/TopBar/NPC/IconPH";

    public const string GO_PATH_WRONG_CLICK_ANIMATION = "UI Root/MiddlePanel/CenterArea/GameTile/GamePlayZone/WrongClickAnimate";
    /// <summary>
    /// Found by ChestItemClickLogic to place its open-chest icon over a marked chest.
    /// </summary>
    public const string GO_PATH_OPEN_CHEST_ICON = "UI Root/MiddlePanel/CenterArea/GameTile/GamePlayZone/OepnChestsIcon";

    //Dialog
    public const string GO_PATH_DIALOG_ROOT = "UI Root/DialogRoot";
    public const string GO_PATH_DIALOG_GRAY_BG = "UI Root/DialogRoot/GrayBg";
    public const string GO_PATH_DIALOG_COMMON_MSG = "UI Root/DialogRoot/CommonMsgDialog";
    public const string GO_PATH_DIALOG_GAME_OVER = "UI Root/DialogRoot/GameFinishOverlay";
    public const string GO_PATH_DIALOG_GAME_SHOP = "UI Root/DialogRoot/GameShopDialog";
    public const string GO_PATH_DIALOG_NO_STAMINA = "UI Root/DialogRoot/NoStaminaDialog";
    public const string GO_PATH_DIALOG_DEBUG = "UI Root/DialogRoot/DebugDialog";

	//Config
	public const int GAME_PLAY_ZONE_TILE_NUM_X = 6;
	/// <summary>
	/// The board is 6 tiles by 6.
	/// </summary>
	public const int GAME_PLAY_ZONE_TILE_NUM_Y = 6;

	public const int GAME_PLAY_ZONE_SWAP_PLACE_TILE_X = 0;
	/// <summary>
	/// A tile position given as X 0 and Y 5 in tile coordinates.
	/// </summary>
	public const int GAME_PLAY_ZONE_SWAP_PLACE_TILE_Y = 5;

	//Depth Config
	public const int TOP_BAR_ICON_DEPTH = 40;
    public const int BOOM_GUIDE_ARROW_DEPTH = 100;
    /// <summary>
    /// Set on the open-chest icon each time it is shown.
    /// </summary>
    public const int OPEN_CHEST_GUIDE_ARROW_DEPTH = 100;
    public const int OPEN_CHEST_FLY_FX_DEPTH = 100;
}
