// Stand-in for CopyEngine, the studio's utility library (global namespace: CECacaheFind, CEGenerate,
// CERandom, VectorInt2; namespace CopyEngine: CEDoTween, CEAttribute), written from the game's callers.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

/// <summary>Finds objects, active or not, by their full path from a scene root; found paths are cached.</summary>
public class CECacaheFind
{
	static CECacaheFind mInstance;
	readonly Dictionary<string, GameObject> mCache = new Dictionary<string, GameObject>();

	public static CECacaheFind instance { get { return mInstance ?? (mInstance = new CECacaheFind()); } }

	public void Clear() { mCache.Clear(); }

	/// <summary>The newest loaded scene's object wins; a destroyed cached object is looked up again.</summary>
	public GameObject GetGameObjectByFullPath(string fullPath)
	{
		if (mCache.TryGetValue(fullPath, out GameObject cached) && cached != null) return cached;
		string[] parts = fullPath.Split(new[] { '/' }, 2);
		GameObject root = EngineLoop.Roots().LastOrDefault(r => r.name == parts[0]);
		Transform found = root == null ? null : parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
		if (found == null) return null;
		mCache[fullPath] = found.gameObject;
		return found.gameObject;
	}

	public T GetCompoentInGameObject<T>(string fullPath) where T : Component
	{
		GameObject go = GetGameObjectByFullPath(fullPath);
		return go == null ? null : go.GetComponent<T>();
	}
}

public static class CEGenerate
{
	/// <summary>Runs coroutines for code that has no MonoBehaviour; it outlives scene changes.</summary>
	class CECoroutineRunner : MonoBehaviour { }

	static CECoroutineRunner mRunner;

	/// <summary>The child keeps its local position and scale.</summary>
	public static void AddChild(GameObject parent, GameObject child) { child.transform.SetParent(parent.transform); }

	public static void AddChild(Component parent, GameObject child) { AddChild(parent.gameObject, child); }

	public static void AddChild(GameObject parent, Component child) { AddChild(parent, child.gameObject); }

	public static void AddChild(Component parent, Component child) { AddChild(parent.gameObject, child.gameObject); }

	public static void Destroy(GameObject target)
	{
		if (target != null) Object.Destroy(target);
	}

	public static void Destroy(Component target)
	{
		if (target != null) Object.Destroy(target.gameObject);
	}

	public static void CESetActive(this GameObject target, bool isActive)
	{
		if (target != null) target.SetActive(isActive);
	}

	public static void CESetActive(this Component target, bool isActive)
	{
		if (target != null) target.gameObject.SetActive(isActive);
	}

	public static void CleanAllChild(Component parent)
	{
		while (parent.transform.childCount > 0) NGUITools.Destroy(parent.transform.GetChild(0).gameObject);
	}

	public static Coroutine StartCoroutine(IEnumerator routine)
	{
		if (mRunner == null)
		{
			var go = new GameObject("[CECoroutineRunner]");
			Object.DontDestroyOnLoad(go);
			mRunner = go.AddComponent<CECoroutineRunner>();
		}
		return mRunner.StartCoroutine(routine);
	}
}

public static class CERandom
{
	public static void Shuffle<T>(this IList<T> list)
	{
		for (int i = list.Count - 1; i > 0; i--)
		{
			int j = Random.Range(0, i + 1);
			T swap = list[i];
			list[i] = list[j];
			list[j] = swap;
		}
	}

	/// <summary>A random element, or the default when the list is empty.</summary>
	public static T InCollection<T>(this IList<T> list)
	{
		return list.Count == 0 ? default(T) : list[Random.Range(0, list.Count)];
	}
}

public struct VectorInt2
{
	public int x;
	public int y;

	public VectorInt2(int x, int y)
	{
		this.x = x;
		this.y = y;
	}
}

namespace CopyEngine
{
	public static class CEDoTween
	{
		/// <summary>Tweens the alpha of the object's UIWidget, else of its UIPanel.</summary>
		public static Tweener DONguiAlpha(this GameObject target, float endValue, float duration)
		{
			UIWidget widget = target.GetComponent<UIWidget>();
			UIPanel panel = target.GetComponent<UIPanel>();
			return DOTween.To(target.transform,
				() => new Vector3(widget != null ? widget.alpha : panel != null ? panel.alpha : 0, 0, 0),
				v =>
				{
					if (widget != null) widget.alpha = v.x;
					else if (panel != null) panel.alpha = v.x;
				},
				new Vector3(endValue, 0, 0), duration);
		}

		public static Tweener DONguiAlpha(this Component target, float endValue, float duration)
		{
			return target.gameObject.DONguiAlpha(endValue, duration);
		}
	}

	public static class CEAttribute
	{
		public static void SetAttribute(ref int attribute, int index) { attribute |= 1 << index; }

		public static bool IsAttributeSet(int attribute, int index) { return (attribute & (1 << index)) != 0; }
	}
}
