/*
 * Lazily created singleton that holds the player's coins, stamina, unlimited-stamina flag, and
 * sound, music and language settings. The first access to instance loads these values from
 * ObscuredPrefs and PlayerPrefs, and Save writes them back. ChangeCoins and ChangeStamina update
 * the obscured values and their plain int mirrors together.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class PlayerVo {
	private static PlayerVo mInstance;

	// 玩家的金币数量是多少
	public ObscuredInt realCoins;
	// 玩家当前的体力是多少
	public ObscuredInt realStamina;
	// 玩家是否拥有无限体力？
	public ObscuredBool isUnlimitedStamina;

	// 快速获取金币数量
	public int fastGetCoinsNum;
	// 快速获取体力的数量
	public int fastGetStamina;

	// 最基础的Pattern
	public static PlayerVo instance {
		get {
			// Load runs only when the instance is first created, not on later accesses.
			if(mInstance == null) {
				mInstance = new PlayerVo();
				mInstance.Load();
			}
			return mInstance;
		}
	}

	public bool isPlaySoundFX = true;
	public bool isPlayBgMusic = true;
	public string languageKey = "Chinese";

	// 主要用来测试代码使用的，用来招一个没法生成东西的文件的
	public void Dummy() {
		
	}

	public void ChangeCoins(int _changeNum) {
		realCoins = realCoins + _changeNum;
		fastGetCoinsNum += _changeNum;
		// A new crypto key is picked after each change, which re-encrypts the value held in
		// memory.
		realCoins.RandomizeCryptoKey();
	}

	public void ChangeStamina(int _changeNum) {
		// While unlimited stamina is on, every change is ignored, so both the obscured value and
		// its mirror stay as they are.
		if(!isUnlimitedStamina) {
			realStamina = realStamina + _changeNum;
			fastGetStamina += _changeNum;
			realStamina.RandomizeCryptoKey();
		}
	}

	private void Load() {
		if(PlayerPrefs.HasKey("isPlaySoundFX")) {
			isPlaySoundFX = PlayerPrefs.GetInt("isPlaySoundFX") > 0 ? true : false;
		}
		if(PlayerPrefs.HasKey("isPlayBgMusic")) {
			isPlayBgMusic = PlayerPrefs.GetInt("isPlayBgMusic") > 0 ? true : false;
		}

		if(PlayerPrefs.HasKey("language")) {
			languageKey = PlayerPrefs.GetString("language");
		}

		// 对于玩家钞票数量的加载
		if(ObscuredPrefs.HasKey("Coins")) {
			realCoins = ObscuredPrefs.GetInt("Coins");
		} else if(!ObscuredPrefs.HasKey(SaveDataVo.SAVE_KEY)) {
			// Defaults apply only to a new player. With no Coins key and no SaveDataVo save, the
			// player gets 3000 coins, but a save without a Coins key gives 0. Stamina follows the
			// same rule with 600.
			realCoins = 3000;
		} else {
			realCoins = 0;
		}

		// 对于玩家体力数量的加载
		if(ObscuredPrefs.HasKey("Stamina")) {
			realStamina = ObscuredPrefs.GetInt("Stamina");
		} else if(!ObscuredPrefs.HasKey(SaveDataVo.SAVE_KEY)) {
			realStamina = 600;
		} else {
			realStamina = 0;
		}

		// 对于玩家无限体力是否加载
		if(ObscuredPrefs.HasKey("UnlimitedStamina")) {
			isUnlimitedStamina = ObscuredPrefs.GetBool("UnlimitedStamina");
		} else {
			isUnlimitedStamina = false;
		}

		// The plain mirrors are seeded from the loaded values here. After that, ChangeCoins and
		// ChangeStamina update each value and its mirror together.
		fastGetStamina = realStamina;
		fastGetCoinsNum = realCoins;
	}

	public void Save() {
		ObscuredPrefs.SetInt("Coins", realCoins);
		ObscuredPrefs.SetInt("Stamina", realStamina);
		ObscuredPrefs.SetBool("UnlimitedStamina", isUnlimitedStamina);
		// Booleans are stored as 1 or 0, which matches Load's greater-than-zero test.
		PlayerPrefs.SetInt("isPlaySoundFX", isPlaySoundFX ? 1 : 0);
		PlayerPrefs.SetInt("isPlayBgMusic", isPlayBgMusic ? 1 : 0);
		PlayerPrefs.SetString("language", languageKey);
	}
}
