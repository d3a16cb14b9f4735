// Stand-in for the TalkingData analytics service (TalkingDataGA, TDGAAccount): it prints the calls
// that the game reports instead of sending them.
using System;

public static class TalkingDataGA
{
	public static void OnStart(string appId, string channelId) { Console.WriteLine("TalkingData: OnStart(" + appId + ", " + channelId + ")"); }

	public static void OnEnd() { Console.WriteLine("TalkingData: OnEnd"); }

	public static string GetDeviceId() { return Environment.MachineName; }
}

public class TDGAAccount
{
	readonly string mAccountId;

	TDGAAccount(string accountId) { mAccountId = accountId; }

	public static TDGAAccount SetAccount(string accountId)
	{
		Console.WriteLine("TalkingData: SetAccount(" + accountId + ")");
		return new TDGAAccount(accountId);
	}

	public void SetAccountType(AccountType type) { Console.WriteLine("TalkingData: SetAccountType(" + mAccountId + ", " + type + ")"); }
}
