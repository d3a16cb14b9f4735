/*
 * Static helpers that each look up an EachSoundFX component by name under CodeHolder/SoundFX
 * through CECacaheFind and then play it. Each call performs a fresh lookup through GetFX, and no
 * state is kept between calls.
 */
using UnityEngine;

public class SoundFXUtils {

	public SoundFXUtils()
	{
	}


	public static void PlayChangeTileFX()
	{
		EachSoundFX _fx = GetFX ("ChangeGameTileFX") ;

		// The lookup result is used without a null check, so the named object must exist in the
		// scene.
		_fx.Play();
	}


	/// <summary>
	/// 当UI上点击到按钮的时候播放此声音
	/// </summary>
	public static void PlayButtonOnClickFX()
	{
		EachSoundFX _fx = GetFX ("ButtonClickFX") ;

		_fx.Play();
	}



	public static void PlayDropItemFX()
	{
	}

	public static void PlayNotCombinDropItemFX()
	{
		EachSoundFX _fx = GetFX ("NotCombinDropItemFX") ;
		
		_fx.Play();
	}

	public static void PlayCombinNormalFX()
	{
		EachSoundFX _fx = GetFX ("CombinNormalFX") ;
		
		_fx.Play();
	}

	public static void PlayCombinMutationFX()
	{
		EachSoundFX _fx = GetFX ("CombinMutationFX") ;
		
		_fx.Play();
	}

	public static void PlayWrongDropActionFX()
	{
		EachSoundFX _fx = GetFX ("WrongDropActionFX") ;
		
		_fx.Play();
	}


	public static void PlayShovelItemFX()
	{
	}
	public static void PlayBoomItemFX()
	{
		EachSoundFX _fx = GetFX ("BoomItemFX") ;
		
		_fx.Play();
	}


	/// <summary>
	/// 当成功购买一个商品，扣除玩家的金币以后，播放此音频
	/// </summary>
	public static void PlayBuyShopItemSubCoinsFX()
	{
		EachSoundFX _fx = GetFX ("BuyShopItemSubCoinsFX") ;
		
		_fx.Play();
	}

	public static void PlayOpenChestFX()
	{
		EachSoundFX _fx = GetFX ("OpenChestFX") ;
		
		_fx.Play();
	}

	/// <summary>
	/// 当游戏中点击到地图块的循环的时候，保层
	/// </summary>
	public static void PlaySwapPlaceClickFX()
	{
		EachSoundFX _fx = GetFX ("SwapPlaceClickFX") ;
		
		_fx.Play();
	}

	/// <summary>
	/// Builds the path from the name, so "BoomItemFX" becomes "CodeHolder/SoundFX/BoomItemFX".
	/// </summary>
	private static EachSoundFX GetFX(string _fxName)
	{
		return CECacaheFind.instance.GetCompoentInGameObject<EachSoundFX>("CodeHolder/SoundFX/"+_fxName);
	}
}
