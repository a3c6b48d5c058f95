/// <summary>
/// 资源增加
/// </summary>
public class Goods
{
    /// <summary>增加声望</summary>
    public static void AddSW(int number)
    {
        // Adds with no bounds or checks, so a negative number subtracts and the total can drop
        // below zero.
        Data.SW += number;
    }

    /// <summary>增加金币</summary>
    public static void AddJB(long number)
    {
        Data.JB += number;
    }
}
