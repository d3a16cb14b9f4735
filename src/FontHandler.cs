/*
 * Switches two shared NGUI reference fonts to a per-language font and sets Localization.language,
 * so every label that uses smallFont or titleFont changes together. Start publishes the static
 * instance and applies the key stored in PlayerVo, and Refresh can be called again later to switch
 * language.
 */
using UnityEngine;



/// <summary>
/// I18N  +  FONT  
///  这个类是挂载在GAMEPLAY界面上的,用来做游戏国际化的通用优化操作
/// </summary>
public class FontHandler : MonoBehaviour {

	public static FontHandler instance ;

	/// <summary>
	/// 字号小的字体
	/// </summary>
	public UIFont smallFont;

	/// <summary>
	///  字号大一点点击的的字体
	/// </summary>
	public UIFont titleFont ;

	public UIFont smallJapan;
	public UIFont smallEnglish ;
	public UIFont smallChinese ;
	public UIFont smallKorea ;

	public UIFont titleJapan;
	public UIFont titleEnglish ;
	public UIFont titleChinese ;
	public UIFont titleKorea ;
	
	

	void Start () 
	{
		instance = this ;



		Refresh(PlayerVo.instance.languageKey) ;
	}


	public void Refresh(string _languageKey)
	{

		// Keys must match exactly, so "JP" works but "Japan" does not. An unknown key only logs an
		// error and leaves the current replacements in place.
		switch (_languageKey) {
		case "Chinese":
			smallFont.replacement=smallChinese;
			
			titleFont.replacement=titleChinese;
			
			break;
		case "English":
			
			smallFont.replacement=smallEnglish;
			
			titleFont.replacement=titleEnglish;
			break;
		case "Korea":
			
			smallFont.replacement=smallKorea;
			
			titleFont.replacement=titleKorea;
			break;
		case "JP":
			
			smallFont.replacement=smallJapan;
			
			titleFont.replacement=titleJapan;
			break;
			
		default:
			Debug.LogError("Unknow language with name: "+_languageKey) ;
			break;
		}
		
		
		// This runs even for an unknown key, so the localization language still changes.
		Localization.language=_languageKey;
	}
	
}
