/// <summary>敌人</summary>
public class EnemyTable : IDs
{
    public string pictureID;
    /// <summary>
    /// prof and enemyType are enums, while EnemyTableExcel holds these columns as ints.
    /// </summary>
    public EnumType.ProfType prof;
    public EnumType.EnemyType enemyType;
    public int num;
    /// <summary>军功</summary>
    public int JGnum;
    /// <summary>掉落</summary>
    public string[] SCID;
    public int level;
}
