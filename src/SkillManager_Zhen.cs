/*
 * Applies formation skills to the shared 2 by 3 grid UIEmbattle.Ins.ranksPlace. Each setter turns
 * a percent into a fraction (num × 0.01, e.g. 20 becomes 0.2) and adds it to heroAttPercent,
 * heroHPPercent or a faction field of the targeted cells. It also appends a name|skillID|text|num
 * line, which Ranks.Info later merges for display. Every setter adds rather than assigns, so cells
 * must be reset, as Ranks.Close does, before skills are reapplied, or the bonuses stack. The
 * all-team skill is deferred: SetAttAll stores its parameters and PlaceAtt_ALL applies them only
 * when the faction condition holds.
 */
using UnityEngine;

public class SkillManager_Zhen
{
    /// <summary>
    /// Created on first access to Ins and shared by every caller afterwards.
    /// </summary>
    private static SkillManager_Zhen ins;
    /// <summary>
    /// Holds the parameters saved by SetAttAll for PlaceAtt_ALL. Until SetAttAll runs, these are 0
    /// and null.
    /// </summary>
    float numAll;
    string skillIDAll;
    string heroNameAll;

    public static SkillManager_Zhen Ins
    {
        get
        {
            if (ins == null)
            {
                ins = new SkillManager_Zhen();
            }
            return ins;
        }
    }

    /// <summary>
    /// Converts a percent to a fraction, used for bonuses kept on the hero instead of in a cell.
    /// </summary>
    public float AddPro(float num)
    {
        num *= .01f;
        return num;
    }

    public void SetPlaceAtt_ALL(float num, string skillID, string heroName)
    {
        // Covers all six cells. The text carries the <value> placeholder that Ranks.Info fills
        // with the summed num.
        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                UIEmbattle.Ins.ranksPlace[i, j].heroAttPercent += num * .01f;
                var str = "" + heroName + '|' + skillID + "|全体基础攻击+<value>%|" + num;
                UIEmbattle.Ins.ranksPlace[i,j].info.Add(str);
                Log.L(str);
            }
        }
    }

    public void SetPlaceAtt_LC(float num, int i, int j, string skillID, string heroName)
    {
        // Targets cells with the same first index i. A j of 0 reaches second index 1, a j of 1
        // reaches 0 and 2, and a j of 2 reaches 1. Any other j changes nothing. The text is the
        // first info entry of the skill's data.
        if (j == 0)
        {
            UIEmbattle.Ins.ranksPlace[i, 1].heroAttPercent += num * .01f;
            var str = "" + heroName + '|' + skillID + "|" + DataList.SkillData[skillID].info[0] + '|' + num;
            UIEmbattle.Ins.ranksPlace[i, 1].info.Add(str);
            Log.L(str);
        }
        else if (j == 1)
        {
            UIEmbattle.Ins.ranksPlace[i, 0].heroAttPercent += num * .01f;
            UIEmbattle.Ins.ranksPlace[i, 2].heroAttPercent += num * .01f;
            var str = "" + heroName + '|' + skillID + "|"+ DataList.SkillData[skillID].info[0] + '|' + num;
            UIEmbattle.Ins.ranksPlace[i, 0].info.Add(str);
            UIEmbattle.Ins.ranksPlace[i, 2].info.Add(str);
            Log.L(str);
        }
        else if (j == 2)
        {
            UIEmbattle.Ins.ranksPlace[i, 1].heroAttPercent += num * .01f;
            var str = "" + heroName + '|' + skillID + "|" + DataList.SkillData[skillID].info[0] + '|' + num;
            UIEmbattle.Ins.ranksPlace[i, 1].info.Add(str);
            Log.L(str);
        }
    }

    public void SetPlaceAtt_QP(float num, string skillID, string heroName)
    {
        // Covers the three cells with first index 0.
        for (int i = 0; i < 3; i++)
        {
            UIEmbattle.Ins.ranksPlace[0, i].heroAttPercent += num * .01f;
            var str = "" + heroName + '|' + skillID + "|" + DataList.SkillData[skillID].info[0] + '|' + num;
            UIEmbattle.Ins.ranksPlace[0, i].info.Add(str);
            Log.L(str);
        }
    }

    public void SetPlaceAtt_HP(float num, string skillID, string heroName)
    {
        // Covers the three cells with first index 1.
        for (int i = 0; i < 3; i++)
        {
            UIEmbattle.Ins.ranksPlace[1, i].heroAttPercent += num * .01f;
            var str = "" + heroName + '|' + skillID + "|" + DataList.SkillData[skillID].info[0] + '|' + num;
            UIEmbattle.Ins.ranksPlace[1, i].info.Add(str);
            Log.L(str);
        }
    }

    public void SetPlaceAtt_SL(float num, string skillID, string heroName)
    {
        // Covers both cells with second index 0.
        for (int i = 0; i < 2; i++)
        {
            UIEmbattle.Ins.ranksPlace[i, 0].heroAttPercent += num * .01f;
            var str = "" + heroName + '|' + skillID + "|" + DataList.SkillData[skillID].info[0] + '|' + num;
            UIEmbattle.Ins.ranksPlace[i, 0].info.Add(str);
            Log.L(str);
        }
    }

    public void SetPlaceAtt_ZL(float num, string skillID, string heroName)
    {
        // Covers both cells with second index 1.
        for (int i = 0; i < 2; i++)
        {
            UIEmbattle.Ins.ranksPlace[i, 1].heroAttPercent += num * .01f;
            var str = "" + heroName + '|' + skillID + "|" + DataList.SkillData[skillID].info[0] + '|' + num;
            UIEmbattle.Ins.ranksPlace[i, 1].info.Add(str);
            Log.L(str);
        }
    }

    public void SetPlaceAtt_XL(float num, string skillID, string heroName)
    {
        // Covers both cells with second index 2.
        for (int i = 0; i < 2; i++)
        {
            UIEmbattle.Ins.ranksPlace[i, 2].heroAttPercent += num * .01f;
            var str = "" + heroName + '|' + skillID + "|" + DataList.SkillData[skillID].info[0] + '|' + num;
            UIEmbattle.Ins.ranksPlace[i, 2].info.Add(str);
            Log.L(str);
        }
    }

    public void SetPlaceHP_SL(float num, string skillID, string heroName)
    {
        // Same cells as SetPlaceAtt_SL, but adds to heroHPPercent.
        for (int i = 0; i < 2; i++)
        {
            UIEmbattle.Ins.ranksPlace[i, 0].heroHPPercent += num * .01f;
            var str = "" + heroName + '|' + skillID + "|" + DataList.SkillData[skillID].info[0] + '|' + num;
            UIEmbattle.Ins.ranksPlace[i, 0].info.Add(str);
            Log.L(str);
        }
    }

    public void SetPlaceHP_XL(float num, string skillID, string heroName)
    {
        // Same cells as SetPlaceAtt_XL, but adds to heroHPPercent.
        for (int i = 0; i < 2; i++)
        {
            UIEmbattle.Ins.ranksPlace[i, 2].heroHPPercent += num * .01f;
            var str = "" + heroName + '|' + skillID + "|" + DataList.SkillData[skillID].info[0] + '|' + num;
            UIEmbattle.Ins.ranksPlace[i, 2].info.Add(str);
            Log.L(str);
        }
    }

    public void SetAttAll(float num,string skillID,string heroName)
    {
        // Only records the values. A later call replaces them, so a single stored skill is what
        // PlaceAtt_ALL applies.
        numAll = num;
        skillIDAll = skillID;
        heroNameAll = heroName;
    }

    /// <summary>
    /// 计算开关
    /// </summary>
    public bool PlaceAtt_ALL(bool isShow)
    {
        // Marks which of the four faction strings appear among the non-null HZ entries.
        bool[] b = new bool[4];
        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                if (UIEmbattle.Ins.HZ[i, j] != null)
                {
                    if (UIEmbattle.Ins.HZ[i, j].h.FS == "吴")
                    {
                        b[0] = true;
                    }
                    else if (UIEmbattle.Ins.HZ[i, j].h.FS == "蜀")
                    {
                        b[1] = true;
                    }
                    else if (UIEmbattle.Ins.HZ[i, j].h.FS == "魏")
                    {
                        b[2] = true;
                    }
                    else if (UIEmbattle.Ins.HZ[i, j].h.FS == "群")
                    {
                        b[3] = true;
                    }
                }
            }
        }
        // Example: entries using 吴, 蜀 and 魏 give n = 3, which meets the threshold. If isShow is
        // true, the method only reports the result. If it is false, the stored skill is added to
        // all cells again on every call.
        int n = 0;
        for (int i = 0; i < b.Length; i++)
        {
            if(b[i])
            {
                n++;
            }
        }
        if (n >= 3)
        {
            if (!isShow)
            {
                SetPlaceAtt_ALL(numAll, skillIDAll, heroNameAll);
            }
            return true;
        }

        return false;
    }

    public void Set_FS_Att(float num, string FSID, string skillID, string heroName)
    {
        // Adds num/100 to the FSID-specific field in all six cells. For any other FSID no field
        // changes, but the six text lines are still added.
        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                switch (FSID)
                {
                    case "蜀":
                        UIEmbattle.Ins.ranksPlace[i, j].AttPercent_Shu += num * .01f;
                        break;

                    case "吴":
                        UIEmbattle.Ins.ranksPlace[i, j].AttPercent_Wu += num * .01f;
                        break;

                    case "魏":
                        UIEmbattle.Ins.ranksPlace[i, j].AttPercent_Wei += num * .01f;
                        break;
                    default:
                        break;
                }

                var str = "" + heroName + '|' + skillID + "|增加场上所有" + FSID + "国武将基础攻击" + num + "%" + '|' + num;
                UIEmbattle.Ins.ranksPlace[i, j].info.Add(str);
                Log.L(str);
            }
        }
    }

    public void SetPlaceAtt_XL_SZ(float num, int i, int j, string skillID, string heroName)
    {
        // Reaches the cell with the other first index at the same j, then the neighbours along the
        // second index. Example: i = 1, j = 1 gives [0,1], [1,0] and [1,2].
        if (i == 0)
        {
            SetPlaceAtt_XL_0(heroName, skillID, num, i + 1, j);
        }
        else
        {
            SetPlaceAtt_XL_0(heroName, skillID, num, i - 1, j);
        }

        if (j == 0)
        {
            SetPlaceAtt_XL_0(heroName, skillID, num, i, j + 1);
        }
        else if (j == 1)
        {
            SetPlaceAtt_XL_0(heroName, skillID, num, i, j - 1);
            SetPlaceAtt_XL_0(heroName, skillID, num, i, j + 1);
        }
        else if (j == 2)
        {
            SetPlaceAtt_XL_0(heroName, skillID, num, i, j - 1);
        }
    }

    /// <summary>
    /// Shared step that adds to one cell's attack fraction and appends its text line.
    /// </summary>
    void SetPlaceAtt_XL_0(string heroName, string skillID, float num, int i, int j)
    {
        UIEmbattle.Ins.ranksPlace[i, j].heroAttPercent += num * .01f;
        var str = "" + heroName + '|' + skillID + "|" + DataList.SkillData[skillID].info[0] + '|' + num;
        UIEmbattle.Ins.ranksPlace[i, j].info.Add(str);
        Log.L(str);
    }


    /// <summary>
    /// Uses the same neighbour pattern as SetPlaceAtt_LC, but adds to heroHPPercent.
    /// </summary>
    public void SetPlaceHP_LC(float num, int i, int j, string skillID, string heroName)
    {
        if (j == 0)
        {
            UIEmbattle.Ins.ranksPlace[i, 1].heroHPPercent += num * .01f;
            var str = "" + heroName + '|' + skillID + "|" + DataList.SkillData[skillID].info[0] + '|' + num;
            UIEmbattle.Ins.ranksPlace[i, 1].info.Add(str);
            Log.L(str);
        }
        else if (j == 1)
        {
            UIEmbattle.Ins.ranksPlace[i, 0].heroHPPercent += num * .01f;
            UIEmbattle.Ins.ranksPlace[i, 2].heroHPPercent += num * .01f;
            var str = "" + heroName + '|' + skillID + "|" + DataList.SkillData[skillID].info[0] + '|' + num;
            UIEmbattle.Ins.ranksPlace[i, 0].info.Add(str);
            UIEmbattle.Ins.ranksPlace[i, 2].info.Add(str);
            Log.L(str);
        }
        else if (j == 2)
        {
            UIEmbattle.Ins.ranksPlace[i, 1].heroHPPercent += num * .01f;
            var str = "" + heroName + '|' + skillID + "|" + DataList.SkillData[skillID].info[0] + '|' + num;
            UIEmbattle.Ins.ranksPlace[i, 1].info.Add(str);
            Log.L(str);
        }
    }

    public void SetPlaceAtt_BP(float num, int i, string skillID, string heroName)
    {
        // Covers all three cells whose first index is i.
        for (int j = 0; j < 3; j++)
        {
            UIEmbattle.Ins.ranksPlace[i, j].heroAttPercent += num * .01f;
            var str = "" + heroName + '|' + skillID + "|" + DataList.SkillData[skillID].info[0] + '|' + num;
            UIEmbattle.Ins.ranksPlace[i, j].info.Add(str);
            Log.L(str);
        }
    }

    public void SetPlaceAtt_SX(float num, string skillID, string heroName)
    {
        // Covers the cells with second index 0 and then 2, four cells in all.
        for (int i = 0; i < 2; i++)
        {
            UIEmbattle.Ins.ranksPlace[i, 0].heroAttPercent += num * .01f;
            var str = "" + heroName + '|' + skillID + "|" + DataList.SkillData[skillID].info[0] + '|' + num;
            UIEmbattle.Ins.ranksPlace[i, 0].info.Add(str);
            Log.L(str);
        }
        for (int i = 0; i < 2; i++)
        {
            UIEmbattle.Ins.ranksPlace[i, 2].heroAttPercent += num * .01f;
            var str = "" + heroName + '|' + skillID + "|" + DataList.SkillData[skillID].info[0] + '|' + num;
            UIEmbattle.Ins.ranksPlace[i, 2].info.Add(str);
            Log.L(str);
        }
    }

    public void SetPlaceHP_BP(float num, int i, string skillID, string heroName)
    {
        // Same cells as SetPlaceAtt_BP, but adds to heroHPPercent.
        for (int j = 0; j < 3; j++)
        {
            UIEmbattle.Ins.ranksPlace[i, j].heroHPPercent += num * .01f;
            var str = "" + heroName + '|' + skillID + "|" + DataList.SkillData[skillID].info[0] + '|' + num;
            UIEmbattle.Ins.ranksPlace[i, j].info.Add(str);
            Log.L(str);
        }
    }
}
