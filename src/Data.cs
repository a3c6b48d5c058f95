/*
 * Holds the whole save as public static fields. ZXSaveManager reflects over every public static
 * field of Data and writes them all as one JSON object keyed by field name. On load it restores
 * each field that the file names. Adding a public static field here therefore adds it to the save,
 * and renaming one loses its old value. Fields that the save lacks keep their initializers.
 * HY_Award has no initializer, so it stays null until it is loaded or set.
 */
using System.Collections.Generic;

/// <summary>
/// 存档数据：公共静态字段由 ZXSaveManager 保存、读取
/// </summary>
public class Data
{
    /// <summary>武将ID → 等级</summary>
    public static Dictionary<string, int> HeroLv = new Dictionary<string, int>();
    /// <summary>拥有的武将ID</summary>
    public static List<string> h = new List<string>();
    /// <summary>职位ID → 担任该职位的武将ID</summary>
    public static Dictionary<string, string> PO = new Dictionary<string, string>();
    /// <summary>拥有的装备</summary>
    public static Dictionary<string, EquipClass> dicEquip = new Dictionary<string, EquipClass>();
    /// <summary>物品ID → 数量</summary>
    public static Dictionary<string, int> Goods = new Dictionary<string, int>();
    /// <summary>兑换的新装备ID → 等级</summary>
    public static Dictionary<string, int> dicNewEquips = new Dictionary<string, int>();
    /// <summary>任务进度</summary>
    public static List<Quset> qusetData = new List<Quset>();
    /// <summary>每日活跃奖励是否已领取</summary>
    public static bool[] HY_Award;
    /// <summary>限时任务状态：0进行中，1可领取，-1失败</summary>
    public static int[] arrTimeLimitQusetState = new int[Const.TimeLimitQusetInfo.Length];
    /// <summary>占领城市数</summary>
    public static int occupyNumber;
    /// <summary>三档礼包是否已购买</summary>
    public static bool[] isLBPay = new bool[3];
    /// <summary>看广告得声望的次数</summary>
    public static int ShowADSW;
    /// <summary>广告声望冷却（秒）</summary>
    public static float AD_SW_CD;
    public static string UserName;
    public static int nowLevel;
    /// <summary>声望</summary>
    public static int SW;
    /// <summary>金币</summary>
    public static long JB;
    /// <summary>军功</summary>
    public static long JG;
}
