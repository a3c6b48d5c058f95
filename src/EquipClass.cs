using System.Collections.Generic;

/// <summary>装备</summary>
public class EquipClass : IDs
{
    /// <summary>各升星等级的基础属性</summary>
    public List<int> Pro = new List<int>();
    /// <summary>各强化等级的消耗：{物品ID, 数量}</summary>
    public Dictionary<int, List<string[]>> QHInfo = new Dictionary<int, List<string[]>>();
    /// <summary>各强化等级的加成</summary>
    public List<float> QHPro = new List<float>();
    /// <summary>各升星等级的消耗：{物品ID, 数量}</summary>
    public Dictionary<int, List<string[]>> SXInfo = new Dictionary<int, List<string[]>>();
    /// <summary>升星等级</summary>
    public int SXLv;
    /// <summary>强化等级</summary>
    public int QHLv;
}
