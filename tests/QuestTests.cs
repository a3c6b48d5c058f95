/*
 * Quest tests over the shared static save data. Most tests first call ResetQuests, or replace Data
 * fields directly, and then drive QusetManager. They check quest states, the red dots, the timed
 * quest rows and the save file. Game.SavePath is deleted wherever a test must prove that a save
 * was written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class QuestTests
{
    public QuestTests() { Game.Start(); }

    static Quset Q(string id) => Data.qusetData.Find(q => q.ID == id);

    /// <summary>
    /// Zeroes state, progress, award count and hy on every quest and hides both red dots, so each
    /// test starts from the same quest state.
    /// </summary>
    static void ResetQuests()
    {
        foreach (Quset q in Data.qusetData)
        {
            q.state = q.accomplishNum = q.awardNum = q.hy = 0;
        }
        UIHome.Ins.dian_RW.SetActive(false);
        UIQuest.Ins.dian.SetActive(false);
    }

    [Fact]
    public void CompletedMakesTheQuestClaimableOnceAndLightsTheBadge()
    {
        ResetQuests();
        // Two calls leave quest 2 at state 0. The third makes it claimable and lights the home
        // dot. A fourth leaves both counts at 3.
        int index = Data.qusetData.IndexOf(Q("2")); // 3 ads, 5 activity each
        QusetManager.Ins.Completed(index);
        QusetManager.Ins.Completed(index);
        Assert.Equal(0, Q("2").state);
        Assert.False(UIHome.Ins.dian_RW.activeSelf);
        QusetManager.Ins.Completed(index);
        Assert.Equal(1, Q("2").state);
        Assert.True(UIHome.Ins.dian_RW.activeSelf);
        QusetManager.Ins.Completed(index);
        Assert.Equal((3, 3), (Q("2").accomplishNum, Q("2").awardNum)); // capped at 3 and at 15 activity

        // State 2 is set by hand, Completed must leave it alone, and Dian must hide the home dot
        // once no quest is claimable.
        Q("2").state = 2;
        QusetManager.Ins.Completed(index);
        Assert.Equal(2, Q("2").state);
        QusetManager.Ins.Dian();
        Assert.False(UIHome.Ins.dian_RW.activeSelf);
    }

    [Fact]
    public void InitMergesASaveWhoseQuestsDifferFromTheTable()
    {
        // Clears QusetManager's private static instance so that Ins builds a fresh manager and
        // Init runs on this test's data.
        typeof(QusetManager).GetField("ins", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Data.qusetData = new List<Quset>
        {
            new Quset { ID = "1", accomplishNum = 1, state = 1, hy = 10 },
            new Quset { ID = "4", state = 2 },
        };
        Data.PO = new Dictionary<string, string> { { "1", "1" }, { "3", "2" } };
        Variable.AddJGPro = 0;
        // The two saved quests must merge with the table into 7, keeping quest 1's saved progress.
        // AddJGPro, zeroed first, must come out as 1.2, and POLV_Num and dataPO are checked
        // against the two offices in Data.PO.
        QusetManager.Ins.Init();

        Assert.Equal(7, Data.qusetData.Count);
        Assert.All(DataList.QusetData, q => Assert.Contains(q, Data.qusetData));
        Assert.Equal((1, 1, 10), (Q("1").accomplishNum, Q("1").state, Q("1").hy));
        Assert.Equal(2, Q("4").state);
        Assert.Equal(1.2f, Variable.AddJGPro, 4); // quest 4, claimed, gives 20%
        Assert.Equal((2, 1), (QusetManager.Ins.POLV_Num[1], QusetManager.Ins.POLV_Num[2]));
        Assert.Equal((1, 1), (QusetManager.Ins.dataPO[1], QusetManager.Ins.dataPO[2]));
    }

    [Fact]
    public void CaptureQuestsOpenAtTheirGoals()
    {
        ResetQuests();
        Data.occupyNumber = 1;
        Data.PO = new Dictionary<string, string> { { "1", "1" } };
        Data.h = new List<string> { "1", "2" };
        MiningCityManager.Ins.AllJB = 998;
        Data.dicNewEquips = new Dictionary<string, int>();
        // Each pair is a capture quest and the change that meets its goal. Each value starts just
        // below its goal and the changes are applied one at a time.
        var goals = new (string id, Action reach)[]
        {
            ("3", () => Data.occupyNumber = 2),          // numOrID 0: cities taken
            ("4", () => Data.PO["2"] = "2"),             // 1: every level 1 office held
            ("5", () => Data.h.Add("3")),                // 2: heroes owned
            ("6", () => MiningCityManager.Ins.AllJB = 999), // 3: gold mined, counted plus one
            ("7", () => Data.dicNewEquips["1"] = 1),     // 4: new equipment
        };
        QusetManager.Ins.UpdateCJInfo();
        Assert.All(goals, g => Assert.Equal(0, Q(g.id).state));
        Assert.False(UIHome.Ins.dian_RW.activeSelf);
        foreach (var (id, reach) in goals)
        {
            reach();
            QusetManager.Ins.UpdateCJInfo();
            Assert.Equal(1, Q(id).state);
        }
        Assert.True(UIHome.Ins.dian_RW.activeSelf);
        Assert.True(UIQuest.Ins.dian.activeSelf);
    }

    [Fact]
    public void DailyResetClearsOnlyDailyQuestsAndSaves()
    {
        ResetQuests();
        Q("1").state = Q("1").accomplishNum = 1;
        Q("1").hy = 10;
        Q("3").state = 1;
        Data.HY_Award = new[] { true, true };
        // Deleting the save first lets the File.Exists assert prove that Clear wrote it.
        File.Delete(Game.SavePath);
        // Quest 1 must be fully reset and quest 3 must stay claimable, which is why the quest dot
        // must come on.
        QusetManager.Ins.Clear();
        Assert.Equal((0, 0, 0), (Q("1").state, Q("1").accomplishNum, Q("1").hy));
        Assert.Equal(1, Q("3").state);
        Assert.Equal(new[] { false, false }, Data.HY_Award);
        Assert.True(File.Exists(Game.SavePath));
        Assert.True(UIQuest.Ins.dian.activeSelf);
    }

    [Fact]
    public void TimeLimitedQuestsOpenWhileTimeIsLeftAndFailAfter()
    {
        Data.arrTimeLimitQusetState = new int[3]; // 1, 2 and 3 hours for more than 3, 5 and 8 cities
        Data.occupyNumber = 4;
        UIHome.Ins.dian_ZJHD.SetActive(false);
        File.Delete(Game.SavePath);
        Variable.timeLimitQusetNumberS = 9000; // 2.5 of the 3 hours left
        // Half an hour has passed, so every quest is still in time, and 4 cities meet only the
        // first goal: states 1, 0, 0, with the save written.
        QusetManager.Ins.UpdateTimeLimitQusetInfo();
        Assert.Equal(new[] { 1, 0, 0 }, Data.arrTimeLimitQusetState);
        Assert.True(UIHome.Ins.dian_ZJHD.activeSelf);
        Assert.Equal(new[] { "可领取", "进行中", "进行中" }, Rows());
        Assert.True(File.Exists(Game.SavePath));

        Variable.timeLimitQusetNumberS = 3000; // 50 minutes left: the 2 hour quest is out of time
        // 2 h 10 min have passed with 4 cities, below the 5 that the 2-hour quest needs, so it
        // fails; the 3-hour quest keeps 0.
        QusetManager.Ins.UpdateTimeLimitQusetInfo();
        Assert.Equal(new[] { 1, -1, 0 }, Data.arrTimeLimitQusetState);
    }

    static string[] Rows() => Array.ConvertAll(new[] { 0, 1, 2 }, i => UITimeLimitQuset.Ins.transform.GetChild(i).GetComponent<Text>().text);

    [Fact]
    public void TooltipShowsTheQuestInfoAtTheElement()
    {
        // The box must open at the element's position, show text equal to the element's name, and
        // hide again on pointer exit.
        GameObject element = new GameObject("占领2座城市");
        element.transform.position = new Vector3(3, 4, 0);
        popPointerEventQusetInfo tooltip = element.AddComponent<popPointerEventQusetInfo>();
        Host.Frame(0.01f);
        GameObject box = UIQuest.Ins.transform.GetChild(4).gameObject;
        Assert.False(box.activeSelf);
        tooltip.OnPointerEnter(new PointerEventData());
        Assert.True(box.activeSelf);
        Assert.Equal((3f, 4f), (box.transform.position.x, box.transform.position.y));
        Assert.Equal("占领2座城市", box.transform.GetChild(1).GetComponent<Text>().text);
        tooltip.OnPointerExit(new PointerEventData());
        Assert.False(box.activeSelf);
    }
}
