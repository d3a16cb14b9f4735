// The player's side of the host: touches, button presses and keys, one command a line, and the
// screen as text. A touch reaches what NGUI's colliders would let it reach.
using System;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Turns one text command into a player action and renders what is on screen as text. Execute picks
/// the action by the first word. Click, tile and press all end in Touch, which gives EngineLoop one
/// frame callback. That callback first asks WhyUnreachable for a reason the object cannot be
/// touched, and only when there is none sends the named message to it. Key, focus and wait drive
/// EngineLoop directly. Screen prints the board from DataManger when MainGame is loaded, then walks
/// every root object three times to list labels, dialogs and overlays, and sprites.
/// </summary>
public static class Player
{
	/// <summary>
	/// {0} is the column and {1} the row, so Tile(2, 3) targets .../Line_3/PlayZoneTile_2, the
	/// nesting Scenes.MakeBoard builds.
	/// </summary>
	const string PLAY_ZONE_TILE_PATH = GameSceneConfig.GO_PATH_PLAY_ZONE_TILE_ROOT + "/Line_{1}/PlayZoneTile_{0}";
	static readonly string[] TOUCH_DISABLE_PATHS = { "UI Root/TouchDisablePanel", "UI Root/TouchDisable" };

	/// <summary>Runs one command; false when it is not one.</summary>
	public static bool Execute(string line)
	{
		// At most two pieces, so the rest keeps its inner spaces for press; with no argument, rest
		// is empty.
		string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
		switch (words[0])
		{
			case "click": Click(rest.Trim('"')); break;
			case "tile":
				string[] xy = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				Tile(int.Parse(xy[0]), int.Parse(xy[1]));
				break;
			case "press":
				// A quoted path may hold spaces. For press "UI Root/A B" OnSet 3, the path is UI
				// Root/A B, the next slice skips it plus both quotes, and the remainder splits
				// into method OnSet and argument 3. Unquoted, the path ends at the first space.
				string path = rest.StartsWith("\"") ? rest.Substring(1, rest.IndexOf('"', 1) - 1) : rest.Split(' ')[0];
				string[] args = rest.Substring(rest.StartsWith("\"") ? path.Length + 2 : path.Length).Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
				Press(path, args[0], args.Length > 1 ? args[1] : null);
				break;
			// Only escape is known; another key falls to default and the line counts as no
			// command.
			case "key" when rest == "escape": KeyEscape(); break;
			case "focus": Focus(rest == "on"); break;
			case "wait": Wait(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture)); break;
			case "screen": Console.Write(Screen()); EngineLoop.Frame(); break;
			default: return false;
		}
		return true;
	}

	/// <summary>A touch: NGUI's OnClick on the object at the path, within a frame.</summary>
	public static bool Click(string path)
	{
		return Touch(path, "OnClick", null);
	}

	public static bool Tile(int x, int y)
	{
		return Click(string.Format(PLAY_ZONE_TILE_PATH, x, y));
	}

	/// <summary>A scene button wired to a script's public method.</summary>
	public static bool Press(string path, string method, string arg = null)
	{
		return Touch(path, method, arg);
	}

	public static void KeyEscape()
	{
		EngineLoop.ReleaseKey(KeyCode.Escape);
		EngineLoop.Frame();
	}

	public static void Focus(bool hasFocus)
	{
		EngineLoop.SetFocus(hasFocus);
		EngineLoop.Frame();
	}

	public static void Wait(float seconds)
	{
		EngineLoop.Run(seconds);
	}

	static bool Touch(string path, string method, string arg)
	{
		string blocked = null;
		// Check and send run in the same frame callback, so both see one scene state; blocked is
		// read once Frame has returned.
		EngineLoop.Frame(() =>
		{
			blocked = WhyUnreachable(path, method);
			if (blocked != null)
			{
				Console.WriteLine("(the touch does not reach " + path + ": " + blocked + ")");
			}
			else
			{
				CECacaheFind.instance.GetGameObjectByFullPath(path).SendMessage(method, arg);
			}
		});
		return blocked == null;
	}

	static string WhyUnreachable(string path, string method)
	{
		GameObject go = CECacaheFind.instance.GetGameObjectByFullPath(path);
		if (go == null) return "no such object";
		if (!go.activeInHierarchy) return "it is not active";
		Collider collider = go.GetComponent<Collider>();
		// An object with no collider at all passes; only a collider that is present and disabled
		// refuses.
		if (collider != null && !collider.enabled) return "its collider is off";
		// Only OnClick is refused by covering, and only by direct children, so press reaches an
		// object even under an active child that has a collider.
		for (int i = 0; i < go.transform.childCount && method == "OnClick"; i++)
		{
			GameObject child = go.transform.GetChild(i).gameObject;
			if (child.activeSelf && child.GetComponent<Collider>() != null) return "it is covered by " + child.name;
		}
		if (TOUCH_DISABLE_PATHS.Any(IsShown)) return "touch is disabled";
		// While the gray background shows, only objects below the dialog root take touches; the
		// trailing slash keeps out the root itself.
		if (IsShown(GameSceneConfig.GO_PATH_DIALOG_GRAY_BG) && !path.StartsWith(GameSceneConfig.GO_PATH_DIALOG_ROOT + "/")) return "a dialog is open";
		return null;
	}

	static bool IsShown(string path)
	{
		GameObject go = CECacaheFind.instance.GetGameObjectByFullPath(path);
		return go != null && go.activeInHierarchy;
	}

	/// <summary>What a player sees: scenes, board, held item, labels, dialogs, overlays and sprites.</summary>
	public static string Screen()
	{
		var text = new StringBuilder();
		text.AppendLine("scenes: " + string.Join(", ", EngineLoop.loadedScenes));
		if (EngineLoop.loadedScenes.Contains("MainGame"))
		{
			DataManger data = DataManger.instance;
			text.AppendLine("held: " + ItemName(data.currentSelectItemMeta) + "   selected tile: "
				+ (data.currentSelectTile == null ? "-" : data.currentSelectTile.tileX + "," + data.currentSelectTile.tileY));
			text.AppendLine("board, y 5 at the top (swap slot in [ ], * three-star), with the background tile sprite Tile_n:");
			for (int y = GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_Y - 1; y >= 0; y--)
			{
				text.Append("  " + y + " ");
				for (int x = 0; x < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_X; x++)
				{
					DataEachTileInfo info = data.GetTileInfo(x, y);
					// A tile with no info is the swap slot, shown in brackets with what it holds.
					// Cells pad to nine characters so they line up with the x labels printed after
					// the rows.
					string cell = info == null ? "[" + ItemName(data.currentSwapPlaceMeta) + "]"
						: info.item == null ? "." : ItemName(info.item.meta);
					text.Append(cell.PadRight(9));
				}
				text.Append("   ");
				for (int x = 0; x < GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_X; x++) text.Append(data.GetBgTileAttributeByTileIndex(x, y) + " ");
				text.AppendLine();
			}
			text.AppendLine("    " + string.Concat(Enumerable.Range(0, GameSceneConfig.GAME_PLAY_ZONE_TILE_NUM_X).Select(x => ("x" + x).PadRight(9))));
		}
		text.AppendLine("labels:");
		Walk(text, go => go.GetComponent<UILabel>() is UILabel label && label.text.Length > 0 ? label.text : null);
		text.AppendLine("dialogs and overlays:");
		Walk(text, go => go.GetComponent<DialogBasic>() != null || TOUCH_DISABLE_PATHS.Contains(Path(go))
			|| new[] { "GrayBg", "SelectOverlay", "GuideArrow", "OepnChestsIcon" }.Contains(go.name) ? "shown" : null);
		text.AppendLine("sprites:");
		// Background tiles are left out, as their sprite names are printed beside the board.
		Walk(text, go => go.GetComponent<UISprite>() is UISprite sprite && sprite.spriteName.Length > 0
			&& go.GetComponent<EachGameBgTile>() == null ? sprite.spriteName : null);
		return text.ToString();
	}

	static string ItemName(MetaCombinItem meta)
	{
		return meta == null ? "-" : meta.combinType + (meta.isMutation ? "*" : string.Empty);
	}

	/// <summary>Lists each active, visible object that describe names, with its path.</summary>
	static void Walk(StringBuilder text, Func<GameObject, string> describe)
	{
		foreach (GameObject root in EngineLoop.Roots()) Walk(text, root.transform, describe);
	}

	static void Walk(StringBuilder text, Transform t, Func<GameObject, string> describe)
	{
		// An inactive or faded (alpha at most 0.01) object ends the descent, so activeSelf is
		// enough: nothing below a hidden object is reached.
		if (!t.gameObject.activeSelf || Alpha(t) <= 0.01f) return;
		string what = describe(t.gameObject);
		if (what != null) text.AppendLine("  " + Path(t.gameObject) + ": " + what);
		for (int i = 0; i < t.childCount; i++) Walk(text, t.GetChild(i), describe);
	}

	static float Alpha(Transform t)
	{
		UIWidget widget = t.GetComponent<UIWidget>();
		UIPanel panel = t.GetComponent<UIPanel>();
		// Only this object's own widget and panel count, multiplied: a widget at 0.5 in a panel at
		// 0.01 gives 0.005 and is skipped.
		return (widget != null ? widget.alpha : 1) * (panel != null ? panel.alpha : 1);
	}

	static string Path(GameObject go)
	{
		// Joins names from the root down with slashes, the form the touch-disable paths are
		// compared in.
		return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
	}
}
