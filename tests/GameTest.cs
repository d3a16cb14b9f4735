// Test helpers: each test starts the game afresh as the host does (its scenes, its touches), with a
// seeded Random and its own temporary PlayerPrefs file, and fails on any error the game logs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected const string DIALOG_ROOT = "UI Root/DialogRoot/";
	protected const string TOP_BAR = "UI Root/TopPanel/TopBar/";
	protected const string BOTTOM_BAR = "UI Root/BottomPanel/BottomBar/";
	protected const string DEBUG_PANEL = "UI Root/DebugPanel/";
	protected readonly List<string> errors = new List<string>();
	readonly string mPrefsPath = Path.GetTempFileName();

	protected GameTest()
	{
		File.Delete(mPrefsPath);
		EngineLoop.Reset();
		PlayerPrefs.filePath = mPrefsPath;
		ForgetGameState();
		UnityEngine.Random.InitState(7);
		AndroidJavaObject.purchaseResult = "0";
		AndroidJavaObject.isPluginMissing = false;
		Application.logMessageReceived += OnLog;
		Scenes.Register();
	}

	void OnLog(string message, string stackTrace, LogType type)
	{
		if (type == LogType.Error || type == LogType.Exception) errors.Add(message);
	}

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
		File.Delete(mPrefsPath);
		Assert.Empty(errors);
	}

	/// <summary>What a new start of the program has not loaded yet.</summary>
	protected static void ForgetGameState()
	{
		foreach (Type type in new[] { typeof(PlayerVo), typeof(SaveDataVo), typeof(DataManger), typeof(DialogManger), typeof(IAPManger) })
		{
			type.GetField("mInstance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		}
		CECacaheFind.instance.Clear();
		DialogResHoder.instance = null;
	}

	protected static void OpenMenu()
	{
		SceneManager.LoadScene("Menu");
		EngineLoop.Frame();
	}

	/// <summary>Menu, then the start button, as a player; tutorials already seen unless asked.</summary>
	protected static void StartGame(bool isTutorialSeen = true)
	{
		if (isTutorialSeen) SaveDataVo.instance.tutorialAttribute = 63;
		OpenMenu();
		Player.Click("UI Root/StartBtn");
		Player.Wait(2);
	}

	protected static DataManger data { get { return DataManger.instance; } }

	protected static MetaCombinItem Meta(string type, bool isThreeStar = false)
	{
		return MetaManger.instance.GetMetaCombineItem(type, isThreeStar);
	}

	/// <summary>An empty board, holding the given item.</summary>
	protected static void EmptyBoard(string held = "A_0")
	{
		data.Reset(false);
		data.currentSelectItemMeta = Meta(held);
		EngineLoop.Frame();
	}

	/// <summary>Fills every tile but one with items that do not merge: D_0 and D_1 in a checkerboard, one A_4.</summary>
	protected static void FillBoardBut(int freeX, int freeY)
	{
		EmptyBoard();
		for (int x = 0; x < 6; x++)
		{
			for (int y = 0; y < 6; y++)
			{
				if ((x != freeX || y != freeY) && data.GetTileInfo(x, y) != null) Put(x == 2 && y == 2 ? "A_4" : (x + y) % 2 == 0 ? "D_0" : "D_1", x, y);
			}
		}
	}

	/// <summary>Takes the tile's item away and puts one of the type there.</summary>
	protected static void Replace(string type, int x, int y)
	{
		CombineItem old = data.GetTileInfo(x, y).item;
		old.CleanTileReference();
		CEGenerate.Destroy(old);
		Put(type, x, y);
	}

	protected static CombineItem Put(string type, int x, int y, bool isThreeStar = false)
	{
		return CombineItemFactory.CreateNewItemWithoutAnimation(Meta(type, isThreeStar), x, y);
	}

	/// <summary>The tile's item as the screen shows it: its type, * for three-star, "." when empty.</summary>
	protected static string At(int x, int y)
	{
		CombineItem item = data.GetTileInfo(x, y).item;
		return item == null ? "." : item.meta.combinType + (item.meta.isMutation ? "*" : string.Empty);
	}

	/// <summary>Two touches on one tile, then time for the animations.</summary>
	protected static void Drop(int x, int y)
	{
		Player.Tile(x, y);
		Player.Tile(x, y);
		Player.Wait(1.5f);
	}

	protected static GameObject Find(string path)
	{
		return CECacaheFind.instance.GetGameObjectByFullPath(path);
	}

	protected static bool IsOpen(string dialog)
	{
		GameObject go = Find(DIALOG_ROOT + dialog + "(Clone)");
		return go != null && go.activeInHierarchy;
	}

	protected static string Text(string path)
	{
		return Find(path).GetComponent<UILabel>().text;
	}

	protected static int coins { get { return PlayerVo.instance.realCoins; } }

	protected static int stamina { get { return PlayerVo.instance.realStamina; } }
}
