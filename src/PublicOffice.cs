/*
 * Office definition: its level, its prestige cost and {attribute, percent} bonus pairs.
 */
using System.Collections.Generic;

/// <summary>职位</summary>
public class PublicOffice : IDs
{
    public int level;
    public string info;
    /// <summary>声望消耗</summary>
    public int swNum;
    /// <summary>加成：{属性, 百分比}</summary>
    public List<string[]> addPro = new List<string[]>();
}
