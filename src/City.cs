/// <summary>城市</summary>
public class City : IDs
{
    /// <summary>
    /// Variable.SetEnemyMaxNumber indexes City rows by occupied-city count, so their order matters.
    /// </summary>
    public string guishu;
    public int gongda;
    public int grade;
    public int chanliang;
    public int guime;
    public string heroID;
    public int levelNum;
    /// <summary>关卡敌人上限</summary>
    public int enemyNumber;
    public string mapID;
}
