/// <summary>
/// 矿城管理
/// </summary>
public class MiningCityManager
{
    static MiningCityManager ins;
    /// <summary>
    /// Created on first access. AllJB lives only in this instance and is not one of Data's saved
    /// fields.
    /// </summary>
    public static MiningCityManager Ins
    {
        get
        {
            if (ins == null)
            {
                ins = new MiningCityManager();
            }
            return ins;
        }
    }

    /// <summary>已开采的金币</summary>
    public long AllJB;
}
