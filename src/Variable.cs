/*
 * Runtime-only globals that live outside Data, so they are never saved and reset on every launch.
 */
using UnityEngine;

/// <summary>
/// 运行时变量（不存档）
/// </summary>
public class Variable
{
    /// <summary>BUFF倍率，按buffID索引，未获得时为1；1为攻击</summary>
    public static float[] buffAdd = { 1, 1, 1, 1 };
    /// <summary>提示框文字</summary>
    public static string hint;
    /// <summary>军功加成倍率</summary>
    public static float AddJGPro;
    /// <summary>限时任务剩余秒数</summary>
    public static float timeLimitQusetNumberS;
    /// <summary>支付或广告界面打开时暂停</summary>
    public static bool isSDKPause;
    /// <summary>看广告的用途：-1无，0离线收益x2，1BUFF，2声望</summary>
    public static int AD = -1;
    /// <summary>上阵武将数</summary>
    public static int heroNumber;
    /// <summary>关卡敌人上限</summary>
    public static int enemyMaxNumber;

    /// <summary>
    /// 关卡敌人上限：广告播放时为0，之后恢复为当前城市的敌人数
    /// </summary>
    public static void SetEnemyMaxNumber(bool isAD = true)
    {
        // The index is clamped to the last city. With 5 cities and 7 occupied, the limit is read
        // from City[4]. With isAD true, the limit is always 0.
        enemyMaxNumber = isAD ? 0 : DataList.City[Mathf.Min(Data.occupyNumber, DataList.City.Count - 1)].enemyNumber;
    }
}
