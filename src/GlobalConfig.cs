/// <summary>
/// Pay constants: pay types count from 0, and a channel offers either only the platform's store or
/// a choice of pay types.
/// </summary>
public static class GlobalConfig {
	public const int IAP_PAY_TYPE_APPLE = 0;
	public const int IAP_PAY_TYPE_ALIPAY = 1;
	public const int IAP_PAY_TYPE_WECHAT = 2;

	public const int IAP_AVAILABLE_ONLY_APPLE_OR_GOOGLE = 0;
	public const int IAP_AVAILABLE_MULTIPLE_CHOICE = 1;
}
