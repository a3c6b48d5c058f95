using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LineupTests
{
    public LineupTests() { Game.Start(); }

    /// <summary>Empties the lineup, gear and offices, then places each hero at its level in slot (i, j).</summary>
    static void Place(params (string id, int lv, int i, int j)[] heroes)
    {
        Array.Clear(UIEmbattle.Ins.HZ);
        Data.PO.Clear();
        Data.dicEquip.Clear();
        Variable.buffAdd[1] = 1;
        foreach (var hero in heroes)
        {
            Data.HeroLv[hero.id] = hero.lv;
            UIEmbattle.Ins.SetHero(hero.id, hero.i, hero.j);
        }
    }

    static double Att(int i, int j) => UIEmbattle.Ins.HZ[i, j].MBATT;

    [Fact]
    public void LineupAttackTakesTheNeighboursSkills()
    {
        Place(("1", 1, 0, 0), ("2", 1, 0, 1), ("3", 1, 1, 0));
        Assert.Equal(175, Att(0, 0)); // 100 x (1 + 0.5 front row of 关羽 + 0.25 left column of 孙权)
        Assert.Equal(525, Att(0, 1)); // 100 x att 2 x gift 1.5 x (1 + 0.25 beside 刘备 + 0.5 own front row)
        Assert.Equal(125, Att(1, 0)); // 100 x (1 + 0.25 own left column)
    }

    [Fact]
    public void SlotClickShowsTheHerosBonusLines()
    {
        Place(("1", 3, 0, 0), ("3", 3, 0, 1));
        UIEmbattle.Ins.ranksPlace[0, 1].GetComponent<Button>().onClick.Invoke();
        // 孙权 is of 吴: 刘备's line for 蜀 heroes is left out
        Assert.Equal(new[] { "刘备:<color=#E1DF6A>左右相邻武将攻击+25%</color>", "孙权:<color=#E1DF6A>增加场上所有吴国武将基础攻击50%</color>" }, Lines());

        POPEmbattle.Ins.SetInfo(new List<string> { "甲|骑兵攻击+10%|ne12", "乙|弓兵攻击+10%|ne14" }, "3");
        Assert.Equal(new[] { "乙:<color=#E1DF6A>弓兵攻击+10%</color>" }, Lines());

        POPEmbattle.Ins.transform.GetChild(1).GetComponent<Button>().onClick.Invoke();
        Assert.False(POPEmbattle.Ins.gameObject.activeSelf);
    }

    static string[] Lines()
    {
        Transform content = POPEmbattle.Ins.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0);
        return Enumerable.Range(0, content.childCount).Select(content.GetChild)
            .Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<Text>().text).ToArray();
    }

    [Fact]
    public void SkillAboveTheHerosLevelIsNotApplied()
    {
        Place(("3", 1, 1, 0));
        Assert.Equal(125, Att(1, 0)); // 100 x (1 + 0.25 left column)
        Place(("3", 3, 1, 0));
        Assert.Equal(525, Att(1, 0)); // 300 x (1 + 0.25 + 0.5 for 吴 from the level 3 skill)
    }

    [Fact]
    public void WeaponAndOfficeMultiplyTheAttack()
    {
        Place(("1", 1, 0, 0));
        Assert.Equal(100, Att(0, 0));
        EquipClass sword = DataList.EquipData["101"];
        sword.SXLv = sword.QHLv = 1;
        Data.dicEquip["101"] = sword;
        UIEmbattle.Ins.UpdateZhen();
        Assert.Equal(250, Att(0, 0)); // x (Pro 2 + QHPro 0.5)
        Data.PO["1"] = "1";
        UIEmbattle.Ins.UpdateZhen();
        Assert.Equal(375, Att(0, 0)); // x 1.5 for the office's 50%
    }

    [Fact]
    public void ThreeFactionsApplyTheWholeLineupSkill()
    {
        Place(("1", 1, 0, 0), ("3", 1, 0, 2));
        Assert.Equal(125, Att(0, 0));
        // 曹操 of 魏 makes three factions, and his skill 127 gives every slot +50%
        Place(("1", 1, 0, 0), ("3", 1, 0, 2), ("4", 1, 1, 1));
        Assert.Equal((175, 150, 300), (Att(0, 0), Att(0, 2), Att(1, 1)));
        UIEmbattle.Ins.UpdateZhen();
        Assert.Equal((175, 150, 300), (Att(0, 0), Att(0, 2), Att(1, 1)));
        // 吕布 of 群 is the third faction beside 蜀 and 魏
        Place(("1", 1, 0, 0), ("17", 1, 0, 2), ("4", 1, 1, 1));
        Assert.Equal((150, 800, 300), (Att(0, 0), Att(0, 2), Att(1, 1))); // 100, 400 x (1 + 0.5 own 101) and 200, each +50%
    }
}
