/*
 * Gives this object's UILabel a Chinese or English bitmap font whenever NGUI localization
 * broadcasts OnLocalize.
 */
using UnityEngine;

/// <summary>
/// 国际化的脚本
/// 
/// ##
/// 当切换国际化语言的时候这个类需要重新配置一次字体
/// </summary>
public class I18NFontChange : MonoBehaviour {

	public UIFont chineseFont ;
	
	public UIFont englishFont;

	private UILabel mLable ;
	
	void Awake()
	{
		

		mLable=this.GetComponent<UILabel>() ;
	}

	void Start () 
	{

	}
	
	void Update () 
	{
	}



	void OnLocalize()
	{
		Debug.Log("OnLocalize Has been called , now language is : "+Localization.language) ;
		
		// Any language other than "Chinese", including "JP" and "Korea", gets englishFont.
		if(Localization.language == "Chinese")
		{
			mLable.bitmapFont=chineseFont;
		}else
		{
			mLable.bitmapFont = englishFont ;
		}
		
	}
	
}
