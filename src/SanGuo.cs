/*
 * Startup sequence. Awake loads every table from its JSON file into DataList, then reads the save
 * over Data's defaults. Next it gives every table item that is missing from the save a count of
 * zero, and last it initializes the quests. The order matters: the goods fill-in needs
 * DataList.Goods loaded and Data.Goods already replaced by the save, and quest setup runs after
 * both.
 */
using UnityEngine;
using ZXFramework;

/// <summary>
/// 游戏入口：加载表格，读档，初始化任务
/// </summary>
public class SanGuo : MonoBehaviour
{
    /// <summary>版本号</summary>
    public static string versionsString = "1.0.0";

    void Awake()
    {
        ZXDataManager excel = Singleton<ZXDataManager>.Instance;
        DataList.SetHeroData(excel.GetExcelDataList<HeroExcel>());
        DataList.SetEnemyPro(excel.GetExcelDataList<EnemyProExcel>());
        DataList.SetEnemyTable(excel.GetExcelDataList<EnemyTableExcel>());
        DataList.SetEquipData(excel.GetExcelDataList<EquipExcel>());
        DataList.SetLvData(excel.GetExcelDataList<LvExcel>());
        DataList.Setm_PublicOffice(excel.GetExcelDataList<PublicOfficeExcel>());
        DataList.Set_City(excel.GetExcelDataList<CityExcel>());
        DataList.Set_Goods(excel.GetExcelDataList<GoodsExcel>());
        DataList.Set_Skills(excel.GetExcelDataList<SkillExcel>());
        DataList.Set_Box(excel.GetExcelDataList<BoxExcel>());
        DataList.Set_Quset(excel.GetExcelDataList<QusetExcel>());
        DataList.Set_NewEquip(excel.GetExcelDataList<NewEquipExcel>());
        DataList.Set_BUFF(excel.GetExcelDataList<BuffExcel>());

        // With no save file, Data keeps its field initializers, so every goods count comes from
        // the loop below.
        Singleton<ZXSaveManager>.Instance.LoadAll();
        //存档里没有的表中物品从0开始
        foreach (string id in DataList.Goods.Keys)
        {
            Data.Goods.TryAdd(id, 0);
        }
        QusetManager.Ins.Init();
    }
}
