// Stand-in for the Unity engine's player loop: the part of Unity that the host program drives.
// Each Frame advances game time by a fixed step and calls Start, Update, coroutines, the end of
// frame and pending destroys, as Unity does. Scenes are built by code that the host registers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal const string PERSISTENT_SCENE = "DontDestroyOnLoad";

		public const float FRAME_TIME = 1f / 30f;

		internal static readonly List<GameObject> mObjects = new List<GameObject>();
		internal static readonly List<GameObject> mPendingDestroy = new List<GameObject>();
		internal static readonly List<Coroutine> mCoroutines = new List<Coroutine>();
		static readonly List<Action> mEndOfFrame = new List<Action>();
		static readonly List<Action> mNextFrame = new List<Action>();
		static readonly Dictionary<string, Action> mSceneBuilders = new Dictionary<string, Action>();
		static readonly List<string> mLoadedScenes = new List<string>();
		static readonly Dictionary<(Type, string), MethodInfo[]> mMethods = new Dictionary<(Type, string), MethodInfo[]>();

		internal static string sceneForNewObjects;
		internal static int mDeferAwake;
		internal static int frameCount;
		internal static double time;
		internal static KeyCode? mKeyUp;

		/// <summary>Set by Application.Quit; the host stops when it sees it.</summary>
		public static bool quitRequested { get; internal set; }

		public static IReadOnlyList<string> loadedScenes { get { return mLoadedScenes; } }

		/// <summary>The scene's objects are made by this code when the scene loads.</summary>
		public static void RegisterScene(string sceneName, Action build)
		{
			mSceneBuilders[sceneName] = build;
		}

		/// <summary>A prefab: a template that takes no part in the frame loop; its copies do.</summary>
		public static GameObject NewPrefab(string name)
		{
			return new GameObject(name) { mTemplate = true };
		}

		public static void ReleaseKey(KeyCode key) { mKeyUp = key; }

		/// <summary>Tells every object OnApplicationFocus, as Unity does when the app gains or loses focus.</summary>
		public static void SetFocus(bool hasFocus)
		{
			foreach (GameObject root in Roots().ToArray()) root.BroadcastMessage("OnApplicationFocus", hasFocus);
		}

		public static IEnumerable<GameObject> Roots()
		{
			return mObjects.Where(go => go.transform.parent == null && IsLive(go) && go.mScene != PERSISTENT_SCENE);
		}

		/// <summary>Destroys every object and scene, for a fresh start or on quit.</summary>
		public static void Reset()
		{
			foreach (GameObject go in mObjects.ToArray()) DestroyNow(go);
			mObjects.Clear();
			mPendingDestroy.Clear();
			mCoroutines.Clear();
			mEndOfFrame.Clear();
			mNextFrame.Clear();
			mLoadedScenes.Clear();
			mKeyUp = null;
			quitRequested = false;
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / FRAME_TIME - 1e-4);
			for (int i = 0; i < frames && !quitRequested; i++) Frame();
		}

		/// <summary>A frame; the player's touch, if any, comes after its Starts and before its Updates,
		/// and what the touch made starts before them too.</summary>
		public static void Frame(Action touch = null)
		{
			frameCount++;
			time += FRAME_TIME;
			Action[] later = mNextFrame.ToArray();
			mNextFrame.Clear();
			foreach (Action a in later) a();

			StartNew();
			if (touch != null)
			{
				touch();
				StartNew();
			}
			foreach (GameObject go in mObjects.ToArray())
			{
				foreach (Component c in go.mComponents.ToArray())
				{
					if (c is Behaviour b && b.enabled && c.mStarted && IsLive(go) && go.activeInHierarchy) Send(c, "Update", null);
				}
			}
			foreach (Coroutine c in mCoroutines.ToArray())
			{
				if (!c.done && c.owner == null) c.done = true;
				if (!c.done && IsReady(c)) Step(c);
			}
			foreach (Coroutine c in mCoroutines.ToArray())
			{
				if (!c.done && c.waitFor is WaitForEndOfFrame) Step(c);
			}
			mCoroutines.RemoveAll(c => c.done);

			Action[] endOfFrame = mEndOfFrame.ToArray();
			mEndOfFrame.Clear();
			foreach (Action a in endOfFrame) a();
			while (mPendingDestroy.Count > 0)
			{
				GameObject[] pending = mPendingDestroy.ToArray();
				mPendingDestroy.Clear();
				foreach (GameObject go in pending) DestroyNow(go);
			}
			mObjects.RemoveAll(go => go.mDestroyed);
			mKeyUp = null;
		}

		/// <summary>Start for each enabled behaviour that is awake and has not started.</summary>
		static void StartNew()
		{
			foreach (GameObject go in mObjects.ToArray())
			{
				foreach (Component c in go.mComponents.ToArray())
				{
					if (c is Behaviour b && b.enabled && c.mAwoken && !c.mStarted && IsLive(go) && go.activeInHierarchy)
					{
						c.mStarted = true;
						Send(c, "Start", null);
					}
				}
			}
		}

		internal static void NextFrame(Action action) { mNextFrame.Add(action); }

		internal static bool IsLive(GameObject go)
		{
			return !go.mDestroyed && !go.transform.root.gameObject.mTemplate;
		}

		/// <summary>Awake for every component of the tree that is active and not yet awake.</summary>
		internal static void Awaken(GameObject go)
		{
			if (mDeferAwake > 0 || !IsLive(go) || !go.activeInHierarchy) return;
			foreach (Component c in go.mComponents.ToArray())
			{
				if (c.mAwoken) continue;
				c.mAwoken = true;
				Send(c, "Awake", null);
			}
			foreach (Transform child in go.transform.mChildren.ToArray()) Awaken(child.gameObject);
		}

		/// <summary>Calls a message method of any access, as Unity does; an exception is logged, not thrown.</summary>
		internal static void Send(Component c, string methodName, object arg)
		{
			MethodInfo method = FindMethod(c.GetType(), methodName, arg);
			if (method == null) return;
			try
			{
				method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		static MethodInfo FindMethod(Type type, string methodName, object arg)
		{
			if (!mMethods.TryGetValue((type, methodName), out MethodInfo[] found))
			{
				var list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
				{
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == methodName && m.GetParameters().Length <= 1));
				}
				found = list.ToArray();
				mMethods[(type, methodName)] = found;
			}
			MethodInfo withArg = found.FirstOrDefault(m => m.GetParameters().Length == 1 && (arg == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(arg)));
			MethodInfo noArg = found.FirstOrDefault(m => m.GetParameters().Length == 0);
			return arg != null ? withArg ?? noArg : noArg ?? withArg;
		}

		internal static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				c.done = true;
				Debug.LogException(e);
				return;
			}
			c.waitFor = c.routine.Current;
			c.waitFrame = frameCount;
			if (c.waitFor is WaitForSeconds w) c.resumeAt = time + w.seconds - 1e-6;
		}

		static bool IsReady(Coroutine c)
		{
			switch (c.waitFor)
			{
				case WaitForSeconds _: return time >= c.resumeAt;
				case AsyncOperation ao: return ao.isDone;
				case WaitForEndOfFrame _: return false;
				default: return frameCount > c.waitFrame;
			}
		}

		static void DestroyNow(GameObject go)
		{
			if (go.mDestroyed) return;
			foreach (Transform child in go.transform.mChildren.ToArray()) DestroyNow(child.gameObject);
			foreach (Component c in go.mComponents.ToArray())
			{
				if (c.mAwoken) Send(c, "OnDestroy", null);
			}
			go.mDestroyed = true;
			if (!ReferenceEquals(go.transform.mParent, null)) go.transform.mParent.mChildren.Remove(go.transform);
		}

		internal static void LoadScene(string sceneName, bool additive, AsyncOperation operation)
		{
			mEndOfFrame.Add(() =>
			{
				if (!additive)
				{
					foreach (string loaded in mLoadedScenes.ToArray()) UnloadNow(loaded);
				}
				sceneForNewObjects = sceneName;
				mLoadedScenes.Add(sceneName);
				mDeferAwake++;
				mSceneBuilders[sceneName]();
				mDeferAwake--;
				foreach (GameObject root in Roots().Where(r => r.mScene == sceneName).ToArray()) Awaken(root);
				if (operation != null) operation.isDone = true;
			});
		}

		internal static void UnloadScene(string sceneName)
		{
			mEndOfFrame.Add(() => UnloadNow(sceneName));
		}

		static void UnloadNow(string sceneName)
		{
			foreach (GameObject go in mObjects.ToArray())
			{
				if (go.transform.parent == null && go.mScene == sceneName) DestroyNow(go);
			}
			mObjects.RemoveAll(go => go.mDestroyed);
			mLoadedScenes.Remove(sceneName);
			if (sceneForNewObjects == sceneName) sceneForNewObjects = mLoadedScenes.LastOrDefault();
		}
	}
}
