// Stand-in for NGUI, the UI library (global namespace): widgets, labels, sprites, panels, tables,
// fonts, the UI root, localization and the tweeners that the game's scripts use. Nothing is drawn:
// the host program prints what a widget holds. Written from the game's callers.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int depth;
	public int width = 100;
	public int height = 100;
	public Color color = Color.white;

	public float alpha { get { return color.a; } set { color.a = value; } }

	public Vector2 localSize { get { return new Vector2(width, height); } }
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
	public UIFont bitmapFont;
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
	public float fillAmount = 1f;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UIRoot : MonoBehaviour
{
	public int manualWidth = 640;
	public int manualHeight = 1136;

	public int activeHeight { get { return manualHeight; } }
}

public class UIFont : MonoBehaviour
{
	public UIFont replacement;
}

/// <summary>Lays its children out in order, one below the other.</summary>
public class UITable : MonoBehaviour
{
	public float cellHeight = 100f;

	public void Reposition()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).localPosition = new Vector3(0, -i * cellHeight, 0);
		}
	}
}

public class UIGrid : UITable
{
	public void AddChild(Transform trans)
	{
		trans.SetParent(transform);
		Reposition();
	}
}

/// <summary>The label on the same object shows Localization's text for the key.</summary>
public class UILocalize : MonoBehaviour
{
	string mKey;

	public string key { get { return mKey; } set { mKey = value; OnLocalize(); } }

	void Start() { OnLocalize(); }

	void OnLocalize()
	{
		UILabel label = GetComponent<UILabel>();
		if (label != null && !string.IsNullOrEmpty(mKey)) label.text = Localization.Get(mKey);
	}
}

/// <summary>Texts from Resources/Localization.txt: a first row of KEY and the language names, then a row a key.</summary>
public static class Localization
{
	static Dictionary<string, string[]> mTexts;
	static string[] mLanguages;
	static string mLanguage;

	static void Load()
	{
		if (mTexts != null) return;
		string[] lines = Resources.Load<TextAsset>("Localization").text.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0).ToArray();
		mLanguages = lines[0].Split(',').Skip(1).ToArray();
		mTexts = lines.Skip(1).Select(l => l.Split(',')).ToDictionary(cells => cells[0], cells => cells.Skip(1).ToArray());
	}

	/// <summary>Setting the language tells every object OnLocalize.</summary>
	public static string language
	{
		get { Load(); return mLanguage ?? mLanguages[0]; }
		set
		{
			mLanguage = value;
			foreach (GameObject root in EngineLoop.Roots().ToArray()) root.BroadcastMessage("OnLocalize");
		}
	}

	public static string Get(string key)
	{
		Load();
		int index = System.Array.IndexOf(mLanguages, language);
		return mTexts.TryGetValue(key, out string[] texts) && index >= 0 && index < texts.Length ? texts[index] : key;
	}
}

public static class NGUITools
{
	/// <summary>Takes the object out of its parent at once, then destroys it.</summary>
	public static void Destroy(Object obj)
	{
		if (obj is GameObject go) go.transform.SetParent(null);
		Object.Destroy(obj);
	}
}

public class EventDelegate
{
	public delegate void Callback();
}

/// <summary>Plays while enabled; at the end it disables itself and calls its finished callback.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 0.5f;
	float mElapsed;
	EventDelegate.Callback mOnFinished;

	public void SetOnFinished(EventDelegate.Callback del) { mOnFinished = del; }

	protected abstract void OnUpdate(float factor);

	void Update()
	{
		mElapsed += Time.deltaTime;
		OnUpdate(Mathf01(mElapsed / duration));
		if (mElapsed < duration) return;
		mElapsed = 0;
		enabled = false;
		mOnFinished?.Invoke();
	}

	static float Mathf01(float f) { return f < 0 ? 0 : f > 1 ? 1 : f; }
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 0f;

	protected override void OnUpdate(float factor)
	{
		GetComponent<UIWidget>().alpha = from + (to - from) * factor;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = new Vector3(1.5f, 1.5f, 1.5f);

	protected override void OnUpdate(float factor)
	{
		transform.localScale = from + (to - from) * factor;
	}
}

public class RenderQueueModifier : MonoBehaviour
{
	public UIWidget m_target;
}
