/// <summary>
/// 常量
/// </summary>
public class Const
{
    /// <summary>限时任务："小时|城市数"，按时间升序</summary>
    public static readonly string[] TimeLimitQusetInfo = { "1|3", "2|5", "3|8" };
    /// <summary>看一次广告得到的声望</summary>
    public const int ADSWNumber = 50;
}
