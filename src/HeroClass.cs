/*
 * Hero record that combines table stats with a runtime level. skill is keyed by unlock level, and
 * each value is a two-element {skill ID, value} array. lv holds the hero's current level.
 */
using System.Collections.Generic;

/// <summary>武将</summary>
public class HeroClass : IDs
{
    public float moveTime;
    /// <summary>资质</summary>
    public float gift;
    public float att;
    public float hp;
    public int money;
    public float attack_delay;
    public int hard;
    public EnumType.ProfType prof;
    /// <summary>势力：蜀 吴 魏 群</summary>
    public string FS;
    /// <summary>武器、防具、宝物、坐骑的装备ID</summary>
    public string[] equipID;
    /// <summary>解锁等级 → {技能ID, 数值}，按解锁等级升序</summary>
    public Dictionary<int, string[]> skill = new Dictionary<int, string[]>();
    /// <summary>当前等级</summary>
    public int lv;
}
