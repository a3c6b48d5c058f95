/*
 * Defines the enums shared across the game: enemy kind, profession, equipment quality, and which
 * UI panel or section to open. The table loaders cast raw integer columns into EnemyType and
 * ProfType.
 */
using UnityEngine;
using UnityEngine.UI;
using ZXFramework;

public class EnumType
{
    /// <summary>
    /// 敌人的类型
    /// </summary>
    public enum EnemyType
    {
        boss = 0,
        dogface = 1
    }

    /// <summary>
    /// 人物的职业
    /// </summary>
    public enum ProfType
    {
        NULL = 0,
        Infantry = 1,
        Cavalryman = 2,
        Archer = 3
    }

    /// <summary>
    /// 装备品质
    /// </summary>
    public enum IColor
    {
        r,      //白色
        g,     //绿色
        y       //金色
    }

    /// <summary>
    /// 打开的界面类型
    /// </summary>
    public enum UIInfoType
    {
        UINewEquip,     //新装备界面
        UIConstruction,     //建设部
        UIGameProps,        //道具面板
        UIPublicOffice      //政府部
    }

    public enum UIItem
    {
        PublicOffice,   //政府部
        Equip,          //装备部
        Hero            //招贤馆
    }
}
