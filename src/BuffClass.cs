/// <summary>BUFF</summary>
public class BuffClass : IDs
{
    /// <summary>Variable.buffAdd 的下标</summary>
    public int buffID;
    public bool freeOfCharge;
    /// <summary>倍率</summary>
    public float value;
    /// <summary>随机权重</summary>
    public int weight;
    public int sw;
    /// <summary>
    /// Text shown under the buff name in the second child of the BUFF popup.
    /// </summary>
    public string info;
}
