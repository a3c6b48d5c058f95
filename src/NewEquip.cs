/// <summary>升级兑换</summary>
public class NewEquip : IDs
{
    /// <summary>
    /// These fields mirror NewEquipExcel's Info, type, MaxLv and formula columns.
    /// </summary>
    public string info;
    public string type;
    /// <summary>最高等级，表中为0时不限</summary>
    public float MaxLv;
    public string formula;
}
