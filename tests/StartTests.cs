/*
 * Checks what Game.Start loads and keeps. It covers the table sizes, that every quest and good
 * gets a player-side entry, and how DataList turns the JSON fields into lists, dictionaries and
 * split string pairs. It also checks that decimal fields read the same under a comma-decimal
 * culture, and that ZXSaveManager writes the player state and reads it back. The constructor
 * starts the game again for each test, and because tests change shared static tables, each one
 * sets the values it checks itself.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;
using ZXFramework;

public class StartTests
{
    public StartTests() { Game.Start(); }

    [Fact]
    public void StartLoadsTheTablesAndTheQuests()
    {
        // Row counts of the bundled tables: heroes, equipment, levels, POData and cities, then
        // skills, quests and buffs.
        Assert.Equal((8, 5, 5, 3, 3), (DataList.HeroData.Count, DataList.EquipData.Count, DataList.LvData.Count, DataList.POData.Count, DataList.City.Count));
        Assert.Equal((15, 7, 2), (DataList.SkillData.Count, DataList.QusetData.Count, DataList.BuffData.Count));
        // Every quest and every good from the tables must have a matching entry in Data after
        // start.
        Assert.All(DataList.QusetData, q => Assert.Contains(Data.qusetData, d => d.ID == q.ID));
        Assert.All(DataList.Goods.Keys, id => Assert.True(Data.Goods.ContainsKey(id)));
    }

    [Fact]
    public void TablesHoldTheJsonFieldsSplitAsDataListSplitsThem()
    {
        HeroClass lvbu = DataList.HeroData["17"];
        Assert.Equal(("吕布", "群", EnumType.ProfType.Cavalryman, 2f), (lvbu.Name, lvbu.FS, lvbu.prof, lvbu.gift));
        Assert.Equal(new[] { "103", "203", "303", "403" }, lvbu.equipID);
        // Hero 17's skill dictionary has keys 1 and 5, each holding a split id list.
        Assert.Equal(new[] { 1, 5 }, lvbu.skill.Keys);
        Assert.Equal(new[] { "136", "25" }, lvbu.skill[5]);
        Assert.Equal(800, DataList.EnemyProData["2"].hp);
        Assert.Equal(EnumType.EnemyType.boss, DataList.EnemyTableData["2"].enemyType);
        Assert.Equal(new[] { "1012", "2" }, DataList.EnemyTableData["2"].SCID);
        EquipClass ji = DataList.EquipData["103"];
        // Equipment 103 shows the split forms: Pro as ints, QHPro as floats, and QHInfo and SXInfo
        // as nested lists of id and count pairs.
        Assert.Equal(new List<int> { 2, 3, 4 }, ji.Pro);
        Assert.Equal(new List<float> { 0, 0.5f, 1 }, ji.QHPro);
        Assert.Equal(new[] { "1003", "10" }, ji.QHInfo[1][1]);
        Assert.Equal(new[] { "1013", "5" }, ji.SXInfo[0][1]);
        // LvData rows are arrays of three numbers.
        Assert.Equal(new double[] { 300, 3000, 150 }, DataList.LvData[2]);
        Assert.Equal(new[] { "att", "50" }, DataList.POData["1"].addPro[0]);
        Assert.Equal((1, 100), (DataList.POData["1"].level, DataList.POData["1"].swNum));
        Assert.Equal(("许昌", 15), (DataList.City[2].Name, DataList.City[2].enemyNumber));
        Assert.Equal("橙色升阶石", DataList.Goods["1013"].Name);
        Assert.Equal(new List<string> { "两侧武将攻击+<value>%", "两翼阵" }, DataList.SkillData["134"].info);
        Assert.Equal(new[] { "y", "5" }, DataList.BoxData["1"].quality[2]);
        Assert.Equal(new[] { "301", "1" }, DataList.BoxData["1"].id101[1]);
        Assert.Equal(new[] { "hy", "5" }, DataList.QusetData[1].award);
        // The first new-equipment row reads MaxLv as positive infinity and the second reads it as
        // 10.
        Assert.Equal((float.PositiveInfinity, 10f), (DataList.NewEquipData[0].MaxLv, DataList.NewEquipData[1].MaxLv));
        Assert.Equal((2, true, 40), (DataList.BuffData[1].buffID, DataList.BuffData[1].freeOfCharge, DataList.BuffData[1].weight));
        Assert.Equal(30, DataList.QiHunData[2]);
        Assert.Equal("sw:100", DataList.QianDaoData[2]);
    }

    [Fact]
    public void EquipmentDecimalsReadTheSameUnderACommaLocale()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        // de-DE writes decimals with a comma, so parsing that followed the current culture would
        // misread 0.5 and 1; the reload must match the invariant reading.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            // Cleared so the reload fills the table from scratch; the culture is put back in
            // finally, before the assert, so other tests parse normally.
            DataList.EquipData.Clear();
            DataList.SetEquipData(Singleton<ZXDataManager>.Instance.GetExcelDataList<EquipExcel>());
        }
        finally { CultureInfo.CurrentCulture = culture; }
        Assert.Equal(new List<float> { 0, 0.5f, 1 }, DataList.EquipData["103"].QHPro);
    }

    [Fact]
    public void SaveIsReadBackByTheStart()
    {
        // sword is the table's own object, so setting SXLv also changes DataList.EquipData["101"].
        EquipClass sword = DataList.EquipData["101"];
        sword.SXLv = 2;
        Data.dicEquip = new Dictionary<string, EquipClass> { { "101", sword } };
        Data.HeroLv = new Dictionary<string, int> { { "2", 4 } };
        Data.isLBPay = new[] { true, false, false };
        Data.SW = 321;
        Data.qusetData.Find(q => q.ID == "5").accomplishNum = 2;
        // Saves, wipes each field, then loads, so the asserts hold only if every field made the
        // round trip through the save.
        Singleton<ZXSaveManager>.Instance.SaveAll();

        Data.dicEquip = new Dictionary<string, EquipClass>();
        Data.HeroLv = new Dictionary<string, int>();
        Data.isLBPay = new bool[3];
        Data.SW = 0;
        Data.qusetData = new List<Quset>();
        Singleton<ZXSaveManager>.Instance.LoadAll();

        Assert.Equal(2, Data.dicEquip["101"].SXLv);
        // The loaded sword still carries its Pro list of 1, 2 and 3.
        Assert.Equal(new List<int> { 1, 2, 3 }, Data.dicEquip["101"].Pro);
        Assert.Equal(4, Data.HeroLv["2"]);
        Assert.Equal(new[] { true, false, false }, Data.isLBPay);
        Assert.Equal(321, Data.SW);
        Assert.Equal(2, Data.qusetData.Find(q => q.ID == "5").accomplishNum);
    }
}
