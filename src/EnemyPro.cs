/// <summary>敌人属性</summary>
public class EnemyPro : IDs
{
    /// <summary>
    /// att and hp mirror the att and hp columns of EnemyProExcel rows.
    /// </summary>
    public float att;
    public float hp;
}
