/*
 * Holds the game's static configuration tables as process-wide static collections. The Set…
 * methods fill them from lists of spreadsheet rows, and getter properties hand them out to the
 * rest of the game. Each Set method walks its rows in order and copies columns into a runtime
 * object. It splits delimited text columns into arrays or lists, then adds the object under its ID
 * or appends it to a list table. The Set methods only add, so each one must run once per table; a
 * second call on a keyed table throws at the first repeated ID. QiHunData and QianDaoData instead
 * build themselves from ZXDataManager the first time they are read.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZXFramework;

/// <summary>存档的静态表</summary>
public class DataList
{
    #region 武将表
    /// <summary>存储武将表的武将列表</summary>
    private static Dictionary<string, HeroClass> m_HeroData = new Dictionary<string, HeroClass>();
    /// <summary>获取武将表的武将列表</summary>
    public static Dictionary<string, HeroClass> HeroData
    {
        get { return m_HeroData; }
    }
    #endregion


    #region 敌人属性表
    /// <summary>存储敌人属性列表</summary>
    private static Dictionary<string, EnemyPro> m_EnemyProData = new Dictionary<string, EnemyPro>();
    /// <summary>获取敌人属性列表</summary>
    public static Dictionary<string, EnemyPro> EnemyProData
    {
        get { return m_EnemyProData; }
    }
    #region 敌人表
    /// <summary>存储敌人表</summary>
    private static Dictionary<string, EnemyTable> m_EnemyTable = new Dictionary<string, EnemyTable>();
    /// <summary>获取敌人表</summary>
    public static Dictionary<string, EnemyTable> EnemyTableData
    {
        get { return m_EnemyTable; }
    }
    #endregion
    #endregion


    #region 装备表
    /// <summary>存储装备表</summary>
    private static SortedList<string, EquipClass> m_EquipData = new SortedList<string, EquipClass>();
    /// <summary>获取装备列表</summary>
    public static SortedList<string, EquipClass> EquipData
    {
        get { return m_EquipData; }
    }
    #endregion


    #region 等级
    #region 等级表
    /// <summary>存储等级表</summary>
    private static List<double[]> m_LvData = new List<double[]>();
    /// <summary>获取等级列表</summary>
    public static List<double[]> LvData
    {
        get { return m_LvData; }
    }
    #endregion
    #endregion


    #region 职位表
    /// <summary>职位表</summary>
    private static Dictionary<string, PublicOffice> m_PublicOffice = new Dictionary<string, PublicOffice>();
    /// <summary>获取职位表内容</summary>
    public static Dictionary<string, PublicOffice> POData
    {
        get { return m_PublicOffice; }
    }
    #endregion


    #region 城市表
    /// <summary>城市表</summary>
    private static List<City> m_City = new List<City>();
    public static List<City> City
    {
        get { return m_City; }
    }
    #endregion

    #region 物品表
    /// <summary>物品表</summary>
    private static Dictionary<string, GoodsClass> m_Goods = new Dictionary<string, GoodsClass>();
    /// <summary>获取物品表</summary>
    public static Dictionary<string, GoodsClass> Goods
    {
        get { return m_Goods; }
    }
    #endregion

    #region 技能表
    /// <summary>技能表</summary>
    private static Dictionary<string, Skill> m_Skill = new Dictionary<string, Skill>();
    /// <summary>获取技能表</summary>
    public static Dictionary<string, Skill> SkillData
    {
        get { return m_Skill; }
    }
    #endregion
    #region 宝箱表
    /// <summary>宝箱表</summary>
    private static Dictionary<string, BoxAw> m_Box = new Dictionary<string, BoxAw>();
    /// <summary>获取宝箱表</summary>
    public static Dictionary<string, BoxAw> BoxData
    {
        get { return m_Box; }
    }
    #endregion
    #region 任务表
    /// <summary>任务表</summary>
    private static List<Quset> m_Quset = new List<Quset>();
    /// <summary>获取任务表</summary>
    public static List<Quset> QusetData
    {
        get { return m_Quset; }
    }
    #endregion

    #region 升级兑换表
    /// <summary>升级兑换表</summary>
    private static List<NewEquip> m_NewEquip = new List<NewEquip>();
    /// <summary>获取升级兑换表</summary>
    public static List<NewEquip> NewEquipData
    {
        get { return m_NewEquip; }
    }
    #endregion

    #region QiHun
    /// <summary>
    /// Stays null until QiHunData is first read.
    /// </summary>
    private static Dictionary<int,int> m_qiHun = null;
    public static Dictionary<int, int> QiHunData
    {
        get
        {
            // The table is built once, on first access, and every later read returns the cached
            // dictionary. Rows loaded into ZXDataManager after that first read are therefore never
            // picked up.
            if (m_qiHun == null)
            {
                m_qiHun = new Dictionary<int, int>();
                List<QihunExcel> da = Singleton<ZXDataManager>.Instance.GetExcelDataList<QihunExcel>();
                for (int i = 0; i < da.Count; i++)
                {
                    // Level is the key and Num is the value. A repeated Level throws
                    // ArgumentException partway through, which leaves a partial dictionary already
                    // cached.
                    m_qiHun.Add(da[i].Level,da[i].Num);
                }
            }

            return m_qiHun;
        }
    }
    #endregion
    #region 签到
    private static Dictionary<int, string> m_qianDao = null;
    public static Dictionary<int, string> QianDaoData
    {
        get {
            // Built lazily like QiHunData: the first read fills it from ZXDataManager, and later
            // reads reuse the cached dictionary.
            if (m_qianDao == null)
            {
                m_qianDao = new Dictionary<int, string>();
                List<QianDaoExcel> da = Singleton<ZXDataManager>.Instance.GetExcelDataList<QianDaoExcel>();
                for (int i = 0; i < da.Count; i++)
                {
                    // Day number is the key and the aw text is the value; a repeated day throws.
                    m_qianDao.Add(da[i].day, da[i].aw);
                }
            }

            return m_qianDao;
        }
    }
    #endregion

    #region 武将表赋值
    /// <summary>
    /// 武将表赋值
    /// </summary>
    /// <param name="_data">武将表数据</param>
    public static void SetHeroData(List<HeroExcel> _data)
    {
        for (int i = 0; i < _data.Count; i++)
        {
            // equipID keeps the order arms, armor, treasure, house. SanGuoSDK.LbPayBtn reads
            // indices 0 to 3 in that order.
            HeroClass _HeroClass = new HeroClass()
            {
                moveTime = _data[i].move_time,
                ID = _data[i].id,
                Name = _data[i].NAME,
                prof = (EnumType.ProfType)_data[i].prof,
                gift = _data[i].zizhi,
                att = _data[i].att,
                hp = _data[i].HP,
                money = _data[i].money,
                attack_delay = _data[i].attack_delay,
                FS = _data[i].FSSL,
                equipID = new string[] {
                    _data[i].arms,
                    _data[i].armor,
                    _data[i].treasure,
                    _data[i].house
                }
            };
            _HeroClass.hard = _data[i].hard;

            // The skill column holds entries separated by '|', each written "id:a:b". For example,
            // "5:x:y|7:p:q" gives skill[5]={"x","y"} and skill[7]={"p","q"}. A non-numeric id
            // fails in int.Parse, and an entry with fewer than three parts throws
            // IndexOutOfRangeException.
            string[] _skill = _data[i].skill.Split('|');
            for (int j = 0; j < _skill.Length; j++)
            {
                string[] _skinfo = _skill[j].Split(':');
                _HeroClass.skill.Add(int.Parse(_skinfo[0]), new string[] { _skinfo[1], _skinfo[2] });
            }
            // Dictionary.Add throws on a repeated hero ID. Rows before it stay in the table, and
            // rows after it are not loaded.
            HeroData.Add(_HeroClass.ID, _HeroClass);
        }
    }
    #endregion

    #region 敌人属性表赋值
    /// <summary>
    /// 敌人属性表赋值
    /// </summary>
    /// <param name="_data">敌人属性表数据</param>
    public static void SetEnemyPro(List<EnemyProExcel> _data)
    {
        for (int i = 0; i < _data.Count; i++)
        {
            EnemyPro _EnemyPro = new EnemyPro()
            {
                ID = _data[i].enemyID,
                att = _data[i].att,
                hp = _data[i].hp,
            };
            // A repeated enemyID throws here and stops the load at that row.
            m_EnemyProData.Add(_EnemyPro.ID, _EnemyPro);
        }
    }
    #region 敌人表赋值
    /// <summary>
    /// 敌人表赋值
    /// </summary>
    /// <param name="_data">敌人表数据</param>
    public static void SetEnemyTable(List<EnemyTableExcel> _data)
    {
        for (int i = 0; i < _data.Count; i++)
        {
            EnemyTable _EnemyTable = new EnemyTable()
            {
                ID = _data[i].enemyID,
                Name = _data[i].name,
                pictureID = _data[i].picture,
                prof = (EnumType.ProfType)_data[i].prof,
                enemyType = (EnumType.EnemyType)_data[i].enemyType,
                num = _data[i].num,
                JGnum = _data[i].jungong
            };
            // The SCDL column is split on ':', so "a:b" becomes the array {"a","b"}.
            _EnemyTable.SCID = _data[i].SCDL.Split(':');
                m_EnemyTable.Add(_EnemyTable.ID, _EnemyTable);
            _EnemyTable.level = _data[i].level;
        }
    }
    #endregion
    #endregion


    #region 装备表赋值
    /// <summary>
    /// 装备表赋值
    /// </summary>
    /// <param name="_data">装备表数据</param>
    public static void SetEquipData(List<EquipExcel> _data)
    {
        for (int i = 0; i < _data.Count; i++)
        {
            EquipClass _EquipClass = new EquipClass()
            {
                ID = _data[i].zbid,
                Name = _data[i].name
            };
            // basepro is a ';'-separated list of integers; for example, "10;20;30" gives Pro =
            // [10, 20, 30].
            string[] pro = _data[i].basepro.Split(';');
            for (int j = 0; j < pro.Length; j++)
            {
                _EquipClass.Pro.Add(int.Parse(pro[j]));
            }

            // stocost nests three separators: '|' divides levels, ';' divides items in a level,
            // and ':' divides an item's fields. QHInfo is keyed by level index from 0. For
            // example, "a:5;b:100|a:8" gives QHInfo[0] = [{"a","5"},{"b","100"}] and QHInfo[1] =
            // [{"a","8"}].
            string[] info = _data[i].stocost.Split('|');
            for (int j = 0; j < info.Length; j++)
            {
                string[] info2 = info[j].Split(';');
                List<string[]> l = new List<string[]>();
                for (int k = 0; k < info2.Length; k++)
                {
                    string[] info3 = info2[k].Split(':');
                    l.Add(info3);
                }
                _EquipClass.QHInfo.Add(j, l);
            }

            string[] addpro = _data[i].straddpro.Split(';');
            for (int j = 0; j < addpro.Length; j++)
            {
                // InvariantCulture makes "1.5" parse the same on every device. A locale that uses
                // a comma for decimals would otherwise misread it.
                _EquipClass.QHPro.Add(float.Parse(addpro[j], System.Globalization.CultureInfo.InvariantCulture));
            }

            // gracost uses the same '|' / ';' / ':' nesting as stocost and is stored in SXInfo by
            // level index.
            string[] order = _data[i].gracost.Split('|');
            for (int j = 0; j < order.Length; j++)
            {
                string[] info2 = order[j].Split(';');
                List<string[]> l = new List<string[]>();
                for (int k = 0; k < info2.Length; k++)
                {
                    string[] info3 = info2[k].Split(':');
                    l.Add(info3);
                }
                _EquipClass.SXInfo.Add(j, l);
            }

            // SortedList.Add throws on a repeated zbid, just as the dictionaries do.
            EquipData.Add(_EquipClass.ID, _EquipClass);
        }
    }
    #endregion


    #region 等级赋值
    /// <summary>
    /// 等级赋值
    /// </summary>
    /// <param name="_data">等级数据</param>
    public static void SetLvData(List<LvExcel> _data)
    {
        for (int i = 0; i < _data.Count; i++)
        {
            // Readers index this array as 0 = att, 1 = hp, 2 = cost, so the element order must
            // stay fixed.
            double[] _LvData = new double[] {
                _data[i].att,
                _data[i].hp,
                _data[i].cost
            };
            m_LvData.Add(_LvData);
        }
    }
    #endregion


    #region 职位表赋值
    /// <summary>
    /// 职位表赋值
    /// </summary>
    /// <param name="_data">职位数据</param>
    public static void Setm_PublicOffice(List<PublicOfficeExcel> _data)
    {
        for (int i = 0; i < _data.Count; i++)
        {
            PublicOffice _PublicOffice = new PublicOffice()
            {
                ID = _data[i].id,
                Name = _data[i].name,
                level = _data[i].level,
                info = _data[i].desc,
                swNum = int.Parse(_data[i].cost)
            };

            // add is split into ';' entries of ':' fields; for example, "a:1;b:2" gives addPro =
            // [{"a","1"},{"b","2"}].
            string[] _add = _data[i].add.Split(';');
            for (int j = 0; j < _add.Length; j++)
            {
                _PublicOffice.addPro.Add(_add[j].Split(':'));
            }
            m_PublicOffice.Add(_PublicOffice.ID, _PublicOffice);
        }
    }
    #endregion


    #region 城市表赋值
    /// <summary>
    /// 城市属性赋值
    /// </summary>
    /// <param name="_data"></param>
    public static void Set_City(List<CityExcel> _data)
    {
        for (int i = 0; i < _data.Count; i++)
        {
            City _City = new City()
            {
                ID = _data[i].id,
                Name = _data[i].name,
                guishu = _data[i].guishu,
                gongda = _data[i].gongda,
                grade = _data[i].grade,
                chanliang = _data[i].chanliang,
                guime = _data[i].guime,
                heroID = _data[i].heroID,
                levelNum = _data[i].levelNum,
                enemyNumber = _data[i].enemyNumber,
                mapID = _data[i].mapID,
            };
            // Cities are appended rather than keyed, so loading the same list twice duplicates
            // every city.
            m_City.Add(_City);
        }
    }
    #endregion


    #region 物品赋值
    /// <summary>
    /// 物品赋值
    /// </summary>
    /// <param name="_data"></param>
    public static void Set_Goods(List<GoodsExcel> _data)
    {
        for (int i = 0; i < _data.Count; i++)
        {
            GoodsClass _GoodClass = new GoodsClass()
            {
                ID = _data[i].id,
                Name = _data[i].NAME
            };
            m_Goods.Add(_GoodClass.ID, _GoodClass);
        }
    }
    #endregion

    #region 技能赋值
    /// <summary>
    /// 技能赋值
    /// </summary>
    /// <param name="_data"></param>
    public static void Set_Skills(List<SkillExcel> _data)
    {
        for (int i = 0; i < _data.Count; i++)
        {
            Skill _Skill = new Skill()
            {
                ID = _data[i].skillid,
                Name = _data[i].name,
                CD = _data[i].CD,
            };
            // Each '|'-separated part of desc becomes one line of the skill's info, in order.
            string[] a = _data[i].desc.Split('|');
            for (int j = 0; j < a.Length; j++)
            {
                _Skill.info.Add(a[j]);
            }
            m_Skill.Add(_Skill.ID, _Skill);
        }
    }
    #endregion

    #region 宝箱赋值
    /// <summary>
    /// 宝箱赋值
    /// </summary>
    /// <param name="_data"></param>
    public static void Set_Box(List<BoxExcel> _data)
    {
        for (int i = 0; i < _data.Count; i++)
        {
            BoxAw _BoxAw = new BoxAw()
            {
                ID = _data[i].ID
            };
            // All five box columns are parsed the same way: ';' separates entries and ':'
            // separates fields. For example, "1:2;3:4" gives [{"1","2"},{"3","4"}].
            string[] number = _data[i].number.Split(';');
            List<string[]> number2 = new List<string[]>();
            for (int j = 0; j < number.Length; j++)
            {
                number2.Add(number[j].Split(':'));
            }
            _BoxAw.number = number2;

            string[] quality = _data[i].quality.Split(';');
            List<string[]> quality2 = new List<string[]>();
            for (int j = 0; j < quality.Length; j++)
            {
                quality2.Add(quality[j].Split(':'));
            }
            _BoxAw.quality = quality2;

            string[] goods = _data[i].goods.Split(';');
            List<string[]> goods2 = new List<string[]>();
            for (int j = 0; j < goods.Length; j++)
            {
                goods2.Add(goods[j].Split(':'));
            }
            _BoxAw.goods = goods2;

            string[] id100 = _data[i].id100.Split(';');
            List<string[]> id1002 = new List<string[]>();
            for (int j = 0; j < id100.Length; j++)
            {
                id1002.Add(id100[j].Split(':'));
            }
            _BoxAw.id100 = id1002;

            string[] id101 = _data[i].id101.Split(';');
            List<string[]> id1012 = new List<string[]>();
            for (int j = 0; j < id101.Length; j++)
            {
                id1012.Add(id101[j].Split(':'));
            }
            _BoxAw.id101 = id1012;

            m_Box.Add(_BoxAw.ID, _BoxAw);
        }
    }
    #endregion
    #region 任务赋值
    /// <summary>
    /// 任务赋值
    /// </summary>
    /// <param name="data"></param>
    public static void Set_Quset(List<QusetExcel> data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            Quset quset = new Quset()
            {
                ID = data[i].ID,
                newID = data[i].newID,
                Name = data[i].Name,
                type = data[i].type,
                info = data[i].info,
                accomplish = data[i].accomplish,
                numOrID = data[i].numOrID,
                objective = data[i].objective,
            };
            // The award column "x:y" is stored as the array {"x","y"}.
            quset.award = data[i].award.Split(':');
            m_Quset.Add(quset);
        }
    }
    #endregion
    #region 兑换赋值
    /// <summary>
    /// 兑换赋值
    /// </summary>
    /// <param name="data"></param>
    public static void Set_NewEquip(List<NewEquipExcel> data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            NewEquip newEquip = new NewEquip()
            {
                ID = data[i].ID,
                Name = data[i].Name,
                info = data[i].Info,
                type = data[i].type,
                MaxLv = data[i].MaxLv,
                formula = data[i].formula
            };
            // A MaxLv of 0 in the data means "no cap". Replacing it with positive infinity keeps
            // every finite level below the limit in any comparison.
            if (data[i].MaxLv == 0)
            {
                newEquip.MaxLv = float.PositiveInfinity;
            }
            m_NewEquip.Add(newEquip);
        }
    }
    #endregion

    #region BUFF赋值
    /// <summary>
    /// BUFF赋值
    /// </summary>
    /// <param name="data"></param>
    public static void Set_BUFF(List<BuffExcel> data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            BuffClass buffClass = new BuffClass()
            {
                ID = data[i].ID,
                Name = data[i].name,
                buffID = data[i].BuffId,
                freeOfCharge = data[i].freeOfCharge,
                value = data[i].value,
                weight = data[i].weight,
                sw = data[i].sw,
                info = data[i].info
            };
            // Buffs are appended in row order to the public BuffData list.
            BuffData.Add(buffClass);
        }
    }

    private static List<BuffClass> buffData = new List<BuffClass>();
    /// <summary>
    /// This public field is the list Set_BUFF fills. Because it is a field and not a getter, any
    /// code can replace the list itself.
    /// </summary>
    public static List<BuffClass> BuffData = new List<BuffClass>();

    #endregion
}
