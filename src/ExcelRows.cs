/// <summary>表格行：字段名与 Excel 表头一致</summary>
public class HeroExcel
{
    /// <summary>
    /// Field names must match the JSON keys exactly, because ZXDataManager deserializes with
    /// IncludeFields and the default case-sensitive matching. Renaming NAME or HP would leave that
    /// column unread.
    /// </summary>
    public string id, NAME, FSSL, arms, armor, treasure, house, skill;
    public int prof, money, hard;
    public float move_time, zizhi, att, HP, attack_delay;
}

/// <summary>
/// Each row class name is also the file it is read from: EnemyProExcel loads
/// Excel/EnemyProExcel.json.
/// </summary>
public class EnemyProExcel
{
    public string enemyID;
    public float att, hp;
}

public class EnemyTableExcel
{
    public string enemyID, name, picture, SCDL;
    public int prof, enemyType, num, jungong, level;
}

public class EquipExcel
{
    public string zbid, name, basepro, stocost, straddpro, gracost;
}

public class LvExcel
{
    public double att, hp, cost;
}

public class PublicOfficeExcel
{
    public string id, name, desc, cost, add;
    public int level;
}

public class CityExcel
{
    public string id, name, guishu, heroID, mapID;
    public int gongda, grade, chanliang, guime, levelNum, enemyNumber;
}

public class GoodsExcel
{
    public string id, NAME;
}

public class SkillExcel
{
    public string skillid, name, desc;
    public float CD;
}

public class BoxExcel
{
    public string ID, number, quality, goods, id100, id101;
}

public class QusetExcel
{
    public string ID, newID, Name, type, info, objective, award;
    public int accomplish, numOrID;
}

public class NewEquipExcel
{
    public string ID, Name, Info, type, formula;
    public float MaxLv;
}

/// <summary>
/// freeOfCharge is a bool field, so its JSON values must be true or false, not 0 or 1, or
/// deserialization throws.
/// </summary>
public class BuffExcel
{
    public string ID, name, info;
    public int BuffId, weight, sw;
    public bool freeOfCharge;
    public float value;
}

public class QihunExcel
{
    public int Level, Num;
}

public class QianDaoExcel
{
    public int day;
    public string aw;
}
