/// <summary>
/// 用户账户类型
/// </summary>
public enum AccountType
{
	/// <summary>
	/// 匿名
	/// </summary>
	ANONYMOUS = 0,
	
	/// <summary>
	/// 注册用户
	/// </summary>
	REGISTERED = 1,
	
	/// <summary>
	/// 新浪微博
	/// </summary>
	SINA_WEIBO = 2,
	
	/// <summary>
	/// 腾讯QQ
	/// </summary>
	QQ = 3,
	
	/// <summary>
	/// 腾讯微博
	/// </summary>
	QQ_WEIBO = 4,
	
	/// <summary>
	/// 91账号
	/// </summary>
	ND91= 5,
	
	/// <summary>
	/// 其他账号类型
	/// </summary>
	TYPE1 = 11,
	
	/// <summary>
	/// 其他账号类型
	/// </summary>
	TYPE2 = 12,
	
	/// <summary>
	/// 其他账号类型
	/// </summary>
	TYPE3 = 13,
	
	/// <summary>
	/// 其他账号类型
	/// </summary>
	TYPE4 = 14,
	
	/// <summary>
	/// 其他账号类型
	/// </summary>
	TYPE5 = 15,
	
	/// <summary>
	/// 其他账号类型
	/// </summary>
	TYPE6 = 16,
	
	/// <summary>
	/// 其他账号类型
	/// </summary>
	TYPE7 = 17,
	
	/// <summary>
	/// 其他账号类型
	/// </summary>
	TYPE8 = 18,
	
	/// <summary>
	/// 其他账号类型
	/// </summary>
	TYPE9 = 19,
	
	/// <summary>
	/// 其他账号类型
	/// </summary>
	TYPE10 = 20
}
