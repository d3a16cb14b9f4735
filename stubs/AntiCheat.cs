// Stand-in for CodeStage's Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): values kept
// hidden in memory by XOR with a key, and ObscuredPrefs, which keeps values obscured inside
// PlayerPrefs. Written from the game's callers.
using System;
using System.Text;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		static readonly System.Random mKeys = new System.Random();
		int mCryptoKey;
		int mHiddenValue;

		ObscuredInt(int value, int cryptoKey)
		{
			mCryptoKey = cryptoKey;
			mHiddenValue = value ^ cryptoKey;
		}

		/// <summary>Hides the same value again under a new key.</summary>
		public void RandomizeCryptoKey() { this = new ObscuredInt(this, mKeys.Next(1, int.MaxValue)); }

		public static implicit operator int(ObscuredInt value) { return value.mHiddenValue ^ value.mCryptoKey; }

		public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value, 0x5A5A5A5); }
	}

	public struct ObscuredBool
	{
		ObscuredInt mHiddenValue;

		public void RandomizeCryptoKey() { mHiddenValue.RandomizeCryptoKey(); }

		public static implicit operator bool(ObscuredBool value) { return value.mHiddenValue != 0; }

		public static implicit operator ObscuredBool(bool value) { return new ObscuredBool { mHiddenValue = value ? 1 : 0 }; }
	}

	/// <summary>Each value is stored XOR-ed with its key's characters and Base64 encoded.</summary>
	public static class ObscuredPrefs
	{
		static string Obscure(string key, string value)
		{
			var chars = new char[value.Length];
			for (int i = 0; i < value.Length; i++) chars[i] = (char)(value[i] ^ key[i % key.Length]);
			return new string(chars);
		}

		public static bool HasKey(string key) { return PlayerPrefs.HasKey(key); }

		public static void SetString(string key, string value)
		{
			PlayerPrefs.SetString(key, Convert.ToBase64String(Encoding.UTF8.GetBytes(Obscure(key, value))));
		}

		public static string GetString(string key)
		{
			return HasKey(key) ? Obscure(key, Encoding.UTF8.GetString(Convert.FromBase64String(PlayerPrefs.GetString(key)))) : string.Empty;
		}

		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static int GetInt(string key) { return HasKey(key) ? int.Parse(GetString(key)) : 0; }

		public static void SetBool(string key, bool value) { SetInt(key, value ? 1 : 0); }

		public static bool GetBool(string key) { return GetInt(key) != 0; }
	}
}
