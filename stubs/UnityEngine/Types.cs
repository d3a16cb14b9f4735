// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): its value types,
// Random, Debug, Time, Input, Application, Animator, ParticleSystem, colliders, the sound device,
// PlayerPrefs, JsonUtility, Resources and the SceneManager; and for Unity's Android bridge
// (AndroidJavaClass, AndroidJavaObject) with the device and the Bmob pay SDK behind it, which
// answers every purchase unpaid. Written from the game's callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public Vector3(float x, float y) : this(x, y, 0) { }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }

		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

		public override bool Equals(object other) { return other is Vector3 v && this == v; }

		public override int GetHashCode() { return (x, y, z).GetHashCode(); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1, 1, 1); } }
	}

	public static class Random
	{
		// $RANDOM_SEED makes a play repeat.
		static System.Random mRandom = int.TryParse(Environment.GetEnvironmentVariable("RANDOM_SEED"), out int seed) ? new System.Random(seed) : new System.Random();

		public static void InitState(int seed) { mRandom = new System.Random(seed); }

		/// <summary>The upper bound is excluded, as Unity's int Range.</summary>
		public static int Range(int min, int max) { return max <= min ? min : mRandom.Next(min, max); }

		public static float Range(float min, float max) { return min + (float)mRandom.NextDouble() * (max - min); }
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Debug
	{
		static void Write(LogType type, string message)
		{
			Console.WriteLine(type == LogType.Log ? message : type + ": " + message);
			Application.RaiseLog(message, type);
		}

		public static void Log(object message) { Write(LogType.Log, message + string.Empty); }

		public static void LogError(object message) { Write(LogType.Error, message + string.Empty); }

		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }

		public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }

		public static void LogException(Exception exception) { Write(LogType.Exception, exception.ToString()); }
	}

	public static class Time
	{
		public static float time { get { return (float)EngineLoop.time; } }

		public static float deltaTime { get { return EngineLoop.FRAME_TIME; } }
	}

	public enum KeyCode { Escape = 27 }

	public sealed class Input
	{
		/// <summary>True in the frame in which the host releases the key.</summary>
		public static bool GetKeyUp(KeyCode key) { return EngineLoop.mKeyUp == key; }
	}

	public sealed class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		internal static void RaiseLog(string message, LogType type) { logMessageReceived?.Invoke(message, string.Empty, type); }

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			EngineLoop.quitRequested = true;
		}
	}

	public class Animator : Behaviour
	{
		const float STATE_LENGTH = 0.5f;
		Dictionary<string, bool> mBools;
		string mState = string.Empty;
		float mStateStart;

		public void SetBool(string name, bool value) { (mBools ??= new Dictionary<string, bool>())[name] = value; }

		public void Play(string stateName)
		{
			mState = stateName;
			mStateStart = Time.time;
		}

		/// <summary>A played state lasts a short while, then the animator is back to idle.</summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(Time.time - mStateStart < STATE_LENGTH ? mState : string.Empty);
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string mName;

		internal AnimatorStateInfo(string name) { mName = name; }

		public bool IsName(string name) { return mName == name; }
	}

	public class ParticleSystem : Component
	{
		const float DURATION = 1f;
		float mStartTime = -1;

		/// <summary>Alive for a second after the first time it is asked.</summary>
		public bool IsAlive()
		{
			if (mStartTime < 0) mStartTime = Time.time;
			return Time.time - mStartTime < DURATION;
		}
	}

	public class Collider : Component
	{
		bool mEnabled = true;

		public bool enabled { get { return mEnabled; } set { mEnabled = value; } }
	}

	public class BoxCollider : Collider { }

	/// <summary>The sound device: it prints what plays.</summary>
	public class AudioSource : Behaviour
	{
		public void Play() { Console.WriteLine("Sound: " + name + " plays"); }

		public void Stop() { Console.WriteLine("Sound: " + name + " stops"); }
	}

	/// <summary>Kept in a JSON file, so a later start resumes the saved game.</summary>
	public sealed class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static string mFilePath = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.json";
		static Store mStore;

		/// <summary>Where the values are kept: $PLAYERPREFS_PATH, else playerprefs.json in the working directory.</summary>
		public static string filePath
		{
			get { return mFilePath; }
			set { mFilePath = value; mStore = null; }
		}

		static Store store
		{
			get
			{
				if (mStore == null)
				{
					mStore = File.Exists(mFilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(mFilePath)) : new Store();
				}
				return mStore;
			}
		}

		static void Write() { File.WriteAllText(mFilePath, JsonSerializer.Serialize(store)); }

		public static bool HasKey(string key) { return store.ints.ContainsKey(key) || store.strings.ContainsKey(key); }

		public static int GetInt(string key) { return store.ints.TryGetValue(key, out int v) ? v : 0; }

		public static string GetString(string key) { return store.strings.TryGetValue(key, out string v) ? v : string.Empty; }

		public static void SetInt(string key, int value) { store.ints[key] = value; Write(); }

		public static void SetString(string key, string value) { store.strings[key] = value; Write(); }

		public static void DeleteAll()
		{
			store.ints.Clear();
			store.strings.Clear();
			Write();
		}
	}

	/// <summary>Public fields only, as Unity's: properties are neither written nor read.</summary>
	public static class JsonUtility
	{
		static readonly JsonSerializerOptions mOptions = new JsonSerializerOptions
		{
			IncludeFields = true,
			TypeInfoResolver = new DefaultJsonTypeInfoResolver
			{
				Modifiers =
				{
					info =>
					{
						foreach (var p in info.Properties.Where(p => !(p.AttributeProvider is FieldInfo)).ToList()) info.Properties.Remove(p);
					}
				}
			}
		};

		public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), mOptions); }

		public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, mOptions); }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	/// <summary>Files of the Resources folder shipped beside the game.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = Directory.GetFiles(dir, path + ".*").FirstOrDefault();
			return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) } as T;
		}
	}

	/// <summary>The Android device and the Bmob pay SDK behind it; a purchase is answered unpaid.</summary>
	public class AndroidJavaObject : IDisposable
	{
		/// <summary>Only a test's own call may set these: a paid answer, or a missing pay plugin.</summary>
		public static string purchaseResult = "0";
		public static bool isPluginMissing;

		readonly string mClassName;

		public AndroidJavaObject(string className) { mClassName = className; }

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject(mClassName + "." + fieldName);
		}

		public void Call(string methodName, params object[] args)
		{
			Console.WriteLine("Android: " + methodName + "(" + string.Join(", ", args) + ")");
			if (methodName == "BmobPurchaseItem")
			{
				// As the SDK's UnitySendMessage, a frame later.
				EngineLoop.NextFrame(() => GameObject.Find("CodeHolder")?.SendMessage("OnReceiveBmobPurchaseResult", purchaseResult));
			}
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return methodName == "BmobIsNeedInstallPlugin" ? (T)(object)isPluginMissing : default(T);
		}

		public IntPtr GetRawObject() { return IntPtr.Zero; }

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	/// <summary>Each scene is built by code that the host registers with EngineLoop.RegisterScene.</summary>
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { EngineLoop.LoadScene(sceneName, false, null); }

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			var operation = new AsyncOperation();
			EngineLoop.LoadScene(sceneName, mode == LoadSceneMode.Additive, operation);
			return operation;
		}

		public static bool UnloadScene(string sceneName)
		{
			EngineLoop.UnloadScene(sceneName);
			return true;
		}
	}
}
