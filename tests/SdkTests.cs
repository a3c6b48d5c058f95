/*
 * Exercises the purchase, ad and analytics layer against the game's static state. Each test calls
 * Game.Start through the constructor, resets the Data and Variable fields it reads, and drives
 * SanGuoSDK, SanGuoStatistics and the UI panels. It then checks both the changed fields and the
 * console text that Game.Console collects. Host.Frame moves host time forward so work that waits
 * on it, such as the end of an ad, can run. The stub store and ad result are switched through
 * UnityPurchasing.approve and ShowAdPlacementContent.result and restored in finally blocks, so
 * later tests see the refusing store and finished ads.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using UnityEngine.Monetization;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using ZXFramework;

public class SdkTests
{
    public SdkTests() { Game.Start(); }

    /// <summary>
    /// Pays through OnPay with amount 6 and the same id in all three string arguments, returning
    /// only the console text; the grants are read back from Data afterward.
    /// </summary>
    static string Pay(string id) => Game.Console(() => SanGuoSDK.Ins.OnPay(6, id, id, id));

    [Fact]
    public void PurchasesGrantTheGiftTiersAndPrestige()
    {
        // Adding the component and running one short frame initializes the store, and the log must
        // list all eight product ids in this order.
        string log = Game.Console(() => { new GameObject("SDK").AddComponent<SanGuoSDK>(); Host.Frame(0.01f); });
        Assert.Contains("商品初始化:sanguo_lb_1,sanguo_lb_2,sanguo_lb_3,sanguo_sw_600,sanguo_sw_2000,sanguo_sw_5000,sanguo_sw_8800,sanguo_sw_18000", log);
        // Starts from no tiers bought, no heroes, equipment or currency, and zero counts of the
        // four goods the gift tiers add to.
        Data.isLBPay = new bool[3];
        Data.h = new List<string>();
        Data.HeroLv = new Dictionary<string, int>();
        Data.dicEquip = new Dictionary<string, EquipClass>();
        Data.Goods = new Dictionary<string, int> { { "1002", 0 }, { "1003", 0 }, { "1012", 0 }, { "1013", 0 } };
        Data.JB = Data.SW = 0;

        log = Pay("SanGuo_LB");
        Assert.Contains("商品ID:sanguo_lb_1", log);
        Assert.Contains("支付失败", log); // the store answers unpaid
        // A refused payment grants nothing, and a restore with nothing bought reports that.
        Assert.Empty(Data.h);
        Assert.Contains("无可恢复商品", Game.Console(SanGuoSDK.Ins.TransactionRestired));

        UnityPurchasing.approve = true;
        try
        {
            // Tier one unlocks hero 17 at level 1, and each further SanGuo_LB payment moves to the
            // next tier id.
            Pay("SanGuo_LB");
            Assert.Equal((true, 1), (Data.h.Contains("17"), Data.HeroLv["17"]));
            Assert.Contains("商品ID:sanguo_lb_2", Pay("SanGuo_LB"));
            // Tier two leaves every equipment piece of hero 17 at SXLv 1 with one matching good
            // each.
            Assert.All(DataList.HeroData["17"].equipID, id => Assert.Equal((1, 1), (Data.dicEquip[id].SXLv, Data.Goods[id])));

            // Without equipment 103, tier three reports its id but is not marked bought, so paying
            // again after putting 103 back goes through.
            Data.dicEquip.Remove("103");
            Assert.Contains("商品ID:sanguo_lb_3", Pay("SanGuo_LB"));
            Assert.False(Data.isLBPay[2]); // only while the weapon is owned
            Data.dicEquip["103"] = DataList.EquipData["103"];
            Pay("SanGuo_LB");
            // Totals after tier three, from counts that started at zero: 30 each of 1002 and 1003,
            // 60 each of 1012 and 1013, and 7,000,000 JB.
            Assert.Equal((30, 30, 60, 60, 7000000L), (Data.Goods["1002"], Data.Goods["1003"], Data.Goods["1012"], Data.Goods["1013"], Data.JB));
            Assert.True(Data.isLBPay[2]);

            Pay("sanguo_sw_600");
            // Each purchase adds 600 SW and the UI text follows the total, so 600 and then 1200.
            Assert.Equal((600, "600"), (Data.SW, UIManager.Ins.SWText.text));
            UIShop shop = new GameObject("UIShop").AddComponent<UIShop>();
            shop.LBBtn = new GameObject("LB");
            Pay("sanguo_sw_600");
            Assert.Equal((1200, "1200"), (Data.SW, UIManager.Ins.SWText.text));
            Assert.False(shop.LBBtn.activeSelf); // all three tiers bought

            Assert.Contains("有可恢复商品", Game.Console(SanGuoSDK.Ins.TransactionRestired));
        }
        finally
        {
            // Restores the refusing store and clears the shop singleton so later tests do not
            // reach this panel.
            UnityPurchasing.approve = false;
            UIShop.Ins = null;
        }
    }

    /// <summary>Shows an ad for the use and lets it play to its end.</summary>
    static void WatchAd(int use)
    {
        // Selects which reward the ad pays: 0 offline earnings, 1 a buff and 2 SW, as the test
        // below uses them.
        Variable.AD = use;
        SanGuoSDK.Ins.ShowAD();
        Assert.Equal(0, Variable.enemyMaxNumber); // no enemies while the ad plays
        // 1.1 seconds of host time lets the ad finish and its result be handled.
        Host.Frame(1.1f);
        Assert.Equal((10, -1), (Variable.enemyMaxNumber, Variable.AD)); // back to the city's 10
    }

    [Fact]
    public void AdsPayTheirRewardOnlyWhenFinished()
    {
        Data.occupyNumber = 0;
        ZXUIManager.Instance.OpenPanel<POPOffLine>(UIType.WINDOW);
        // The offline panel holds 100 JG, and a finished ad pays double, so JG goes from 0 to 200
        // and the panel closes.
        POPOffLine.Ins.JG = 100;
        Data.JG = 0;
        WatchAd(0);
        Assert.Equal(200, Data.JG);
        Assert.False(POPOffLine.Ins.gameObject.activeSelf);

        // All buffs start at 1 so the applied one shows; the offered buff is found by the name in
        // the panel's first child, and its value lands at its buffID slot.
        Variable.buffAdd = new float[] { 1, 1, 1, 1 };
        ZXUIManager.Instance.OpenPanel<POPBuff>(UIType.WINDOW);
        POPBuff.Ins.OpenUI();
        string offered = POPBuff.Ins.transform.GetChild(0).GetComponent<Text>().text;
        BuffClass buff = DataList.BuffData.Find(b => b.Name == offered);
        WatchAd(1);
        Assert.Equal(buff.value, Variable.buffAdd[buff.buffID]);
        Assert.False(POPBuff.Ins.gameObject.activeSelf);

        Data.SW = Data.ShowADSW = 0;
        WatchAd(2);
        // The SW ad pays Const.ADSWNumber, counts one view and starts a 3600-second cooldown.
        Assert.Equal((Const.ADSWNumber, 1, 3600f), (Data.SW, Data.ShowADSW, Data.AD_SW_CD));
        Assert.Equal(Const.ADSWNumber.ToString(), UIManager.Ins.SWText.text);

        // A skipped ad still ends the ad state, restoring the enemy limit and unpausing, but
        // leaves SW where the previous ad left it.
        ShowAdPlacementContent.result = ShowResult.Skipped;
        try
        {
            Variable.AD = 2;
            SanGuoSDK.Ins.ShowAD();
            Host.Frame(1.1f);
            Assert.Equal((10, false, Const.ADSWNumber), (Variable.enemyMaxNumber, Variable.isSDKPause, Data.SW)); // no reward, out of the ad state
        }
        finally { ShowAdPlacementContent.result = ShowResult.Finished; }
    }

    [Fact]
    public void AnalyticsKeepsTheAccountAndNamesTheCity()
    {
        // With no stored account the component creates one of eight digits, four letters
        // alternating upper and lower case, and a digit, then hands it to TalkingData; a second
        // component keeps it.
        Data.UserName = null;
        string log = Game.Console(() => new GameObject("Statistics").AddComponent<SanGuoStatistics>());
        string account = Data.UserName;
        Assert.Matches(@"^\d{8}[A-Z][a-z][A-Z][a-z]\d$", account);
        Assert.Contains("TalkingData SetAccount: " + account, log);
        SanGuoStatistics statistics = new GameObject("Statistics").AddComponent<SanGuoStatistics>();
        Assert.Equal(account, Data.UserName);

        // occupyNumber 1 gives the mission name 長安's table entry 长安, and the failure text adds
        // hero count 3 and level 2.
        Data.occupyNumber = 1;
        Variable.heroNumber = 3;
        Data.nowLevel = 2;
        log = Game.Console(() =>
        {
            statistics.StartLevel();
            statistics.FailLevel();
            statistics.OnChargeRequest("sanguo_sw_600", 600);
        });
        Assert.Contains("Mission.OnBegin: 长安", log);
        Assert.Contains("Mission.OnFailed: 长安, 上阵武将：3  |  关卡：2", log);
        Assert.Contains("OnChargeRequest: sanguo_sw_600, iap, 600, 人民币, 0, ", log);

        // Deleting the save first shows that OnEventAndSave itself writes it.
        File.Delete(Game.SavePath);
        statistics.OnEventAndSave("功能：签到");
        Assert.True(File.Exists(Game.SavePath));
    }

    [Fact]
    public void QuitSavesEndsTheAnalyticsAndTheHostLoop()
    {
        // Runs the program assembly as its own dotnet process with a fresh temp folder as
        // argument, so quitting can end the host loop and the process; exit code 0, save.json in
        // that folder and the TalkingData end call in stdout show the quit path ran.
        string folder = Directory.CreateTempSubdirectory("sanguo-quit").FullName;
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
        start.ArgumentList.Add(typeof(Program).Assembly.Location);
        start.ArgumentList.Add(folder);
        using Process example = Process.Start(start);
        string output = example.StandardOutput.ReadToEnd();
        example.WaitForExit();
        Assert.Equal(0, example.ExitCode);
        Assert.True(File.Exists(Path.Combine(folder, "save.json")));
        Assert.Contains("TalkingData OnEnd", output);
    }
}
