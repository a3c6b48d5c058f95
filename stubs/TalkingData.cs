// Stand-in for the TalkingData game analytics SDK: each call writes one line with what it was given.
// Nothing is sent anywhere.
using System;
using System.Collections.Generic;

public static class TalkingDataGA
{
    /// <summary>
    /// Unlike the TalkingData SDK, which reports to its analytics service, every call here only
    /// prints one console line.
    /// </summary>
    internal static void Line(string call, params object[] args) => Console.WriteLine("TalkingData " + call + ": " + string.Join(", ", args));

    public static void OnStart(string appId, string channelId) => Line("OnStart", appId, channelId);
    public static void OnEvent(string eventId, Dictionary<string, object> eventData) => Line("OnEvent", eventId, string.Join(" ", eventData));
    public static void OnEnd() => Line("OnEnd");
}

public class TDGAAccount
{
    string accountId;

    public static TDGAAccount SetAccount(string accountId)
    {
        TalkingDataGA.Line("SetAccount", accountId);
        return new TDGAAccount { accountId = accountId };
    }

    public void SetLevel(int level) => TalkingDataGA.Line("SetLevel", accountId, level);
}

public static class TDGAMission
{
    public static void OnBegin(string missionId) => TalkingDataGA.Line("Mission.OnBegin", missionId);
    public static void OnFailed(string missionId, string cause) => TalkingDataGA.Line("Mission.OnFailed", missionId, cause);
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType) =>
        TalkingDataGA.Line("OnChargeRequest", orderId, iapId, currencyAmount, currencyType, virtualCurrencyAmount, paymentType);
}
