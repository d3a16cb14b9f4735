// Stand-in for the Unity engine (UnityEngine): the object model (Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour) with Unity's messages, Instantiate, Destroy and coroutines.
// Written from the game's callers; the frame loop that drives it is in EngineLoop.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		string mName;
		internal bool mDestroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		// A destroyed object, or a component that no GameObject holds, compares equal to null.
		internal virtual bool isAlive { get { return !mDestroyed; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && o.isAlive; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !Alive(a), bNull = !Alive(b);
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return ReferenceEquals(this, other); }

		public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }

		/// <summary>The object, or the component's object, goes at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			// Destroying a component queues its whole GameObject for removal in this stub, unlike
			// Unity, where destroying a component removes only that component.
			GameObject go = obj as GameObject ?? (obj is Component c ? c.gameObject : null);
			if (!ReferenceEquals(go, null)) EngineLoop.mPendingDestroy.Add(go);
		}

		public static void DontDestroyOnLoad(GameObject go)
		{
			go.transform.root.gameObject.mScene = EngineLoop.PERSISTENT_SCENE;
		}

		/// <summary>
		/// A deep copy of the object's tree and components; references into the copied tree point at
		/// the copies, all others stay. The copy is a live object even when the original is a prefab.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			// Only a GameObject can be cloned in this stub. A component passed in gives a null
			// source and the clone fails, unlike Unity, which copies the component's whole
			// GameObject and returns the copied component.
			var source = original as GameObject;
			var map = new Dictionary<Object, Object>();
			EngineLoop.mDeferAwake++;
			GameObject clone = CloneTree(source, map);
			clone.name = source.name + "(Clone)";
			foreach (var pair in map)
			{
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			}
			EngineLoop.mDeferAwake--;
			EngineLoop.Awaken(clone);
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			var clone = new GameObject(source.name);
			clone.mActiveSelf = source.mActiveSelf;
			map[source] = clone;
			Transform from = source.transform, to = clone.transform;
			map[from] = to;
			to.localPosition = from.localPosition;
			to.localScale = from.localScale;
			to.localEulerAngles = from.localEulerAngles;
			foreach (Component c in source.mComponents)
			{
				if (c is Transform) continue;
				var copy = (Component)RuntimeHelpers.GetUninitializedObject(c.GetType());
				copy.mGameObject = clone;
				clone.mComponents.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in from.mChildren)
			{
				CloneTree(child.gameObject, map).transform.SetParent(to);
			}
			return clone;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object copy)) return copy;
			if (value is Object[] array)
			{
				var copied = (Object[])array.Clone();
				for (int i = 0; i < copied.Length; i++)
				{
					if (copied[i] is Object e && map.TryGetValue(e, out Object c)) copied[i] = c;
				}
				return copied;
			}
			return value;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal bool mActiveSelf = true;
		internal bool mTemplate;
		internal string mScene;

		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			mScene = EngineLoop.sceneForNewObjects;
			transform = new Transform();
			transform.mGameObject = this;
			mComponents.Add(transform);
			EngineLoop.mObjects.Add(this);
		}

		public bool activeSelf { get { return mActiveSelf; } }

		public bool activeInHierarchy
		{
			get { return mActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			mActiveSelf = value;
			if (value) EngineLoop.Awaken(this);
		}

		public T AddComponent<T>() where T : Component
		{
			var c = (T)Activator.CreateInstance(typeof(T), true);
			c.mGameObject = this;
			mComponents.Add(c);
			EngineLoop.Awaken(this);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in mComponents)
			{
				if (c is T found) return found;
			}
			return default(T);
		}

		/// <summary>Calls the method, whatever its access, on every component of the object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in mComponents.ToArray())
			{
				EngineLoop.Send(c, methodName, value);
			}
		}

		public void BroadcastMessage(string methodName, object value = null)
		{
			SendMessage(methodName, value);
			foreach (Transform child in transform.mChildren.ToArray())
			{
				child.gameObject.BroadcastMessage(methodName, value);
			}
		}

		/// <summary>The first active live object of that name, newest scene first.</summary>
		public static GameObject Find(string name)
		{
			for (int i = EngineLoop.mObjects.Count - 1; i >= 0; i--)
			{
				GameObject go = EngineLoop.mObjects[i];
				// Only the object's own name is compared here, so a path such as "Parent/Child"
				// finds nothing, unlike Unity, where a name containing slashes is looked up as a
				// hierarchy path.
				if (go.name == name && EngineLoop.IsLive(go) && go.activeInHierarchy) return go;
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject mGameObject;
		internal bool mAwoken, mStarted;

		internal override bool isAlive { get { return !mDestroyed && !ReferenceEquals(mGameObject, null) && !mGameObject.mDestroyed; } }

		public GameObject gameObject { get { return mGameObject; } }

		public Transform transform { get { return mGameObject.transform; } }

		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }

		public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		bool mEnabled = true;

		public bool enabled { get { return mEnabled; } set { mEnabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine at once up to its first yield, then from the frame loop.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine(this, routine);
			EngineLoop.Step(c);
			if (!c.done) EngineLoop.mCoroutines.Add(c);
			return c;
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null) routine.done = true;
		}
	}

	public class Transform : Component
	{
		internal Transform mParent;
		internal readonly List<Transform> mChildren = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent { get { return mParent; } set { SetParent(value); } }

		public Transform root { get { return mParent == null ? this : mParent.root; } }

		public int childCount { get { return mChildren.Count; } }

		/// <summary>Moves the transform under a new parent, keeping its local position and scale.</summary>
		public void SetParent(Transform newParent)
		{
			// The world position moves with the new parent here, unlike Unity's SetParent, which
			// by default keeps the world position and adjusts the local one.
			if (!ReferenceEquals(mParent, null)) mParent.mChildren.Remove(this);
			mParent = newParent;
			if (ReferenceEquals(newParent, null))
			{
				gameObject.mScene = EngineLoop.sceneForNewObjects;
				return;
			}
			newParent.mChildren.Add(this);
			EngineLoop.Awaken(gameObject);
		}

		public Transform GetChild(int index) { return mChildren[index]; }

		/// <summary>Finds a child, active or not, by a relative path such as "Body/Face".</summary>
		public Transform Find(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/'))
			{
				current = current.mChildren.Find(t => t.name == part);
				if (current == null) return null;
			}
			return current;
		}

		public Transform FindChild(string path) { return Find(path); }

		Vector3 lossyScale
		{
			get
			{
				Vector3 s = mParent == null ? Vector3.one : mParent.lossyScale;
				return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
			}
		}

		/// <summary>The position in world terms, through the parents' positions and scales.</summary>
		public Vector3 position
		{
			get
			{
				if (mParent == null) return localPosition;
				Vector3 s = mParent.lossyScale, p = mParent.position;
				// Rotation plays no part here: localEulerAngles are ignored, unlike Unity, where a
				// parent's rotation also turns the child's offset.
				return new Vector3(p.x + s.x * localPosition.x, p.y + s.y * localPosition.y, p.z + s.z * localPosition.z);
			}
			set
			{
				if (mParent == null) { localPosition = value; return; }
				Vector3 s = mParent.lossyScale, p = mParent.position;
				localPosition = new Vector3((value.x - p.x) / s.x, (value.y - p.y) / s.y, (value.z - p.z) / s.z);
			}
		}
	}

	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal object waitFor;
		internal double resumeAt;
		internal int waitFrame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame { }

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}
}
