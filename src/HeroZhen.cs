/*
 * Computes one hero's final attack for a formation slot. SetHero binds the hero data and the
 * slot's grid indices. SetSkillAndEquip then resets this hero's own flags and buffs and runs Buff
 * for each skill unlocked at the current level. Buff pushes most effects into the shared
 * UIEmbattle.Ins.ranksPlace cells through SkillManager_Zhen. HeroUpData reads those cells, the
 * hero's equipment and its PO entry, and multiplies everything into MBATT. Cells collect bonuses
 * from every hero's Buff calls, so HeroUpData sees only the bonuses applied before it runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeroZhen : MonoBehaviour
{
    /// <summary>
    /// Each flag is set by Buff when a skill of the matching group is active, and SetSkillAndEquip
    /// clears all of them before reapplying skills.
    /// </summary>
    public bool zhen_123;
    public bool zhen_456;
    public bool zhen_14;
    public bool zhen_25;
    public bool zhen_36;
    public bool zhen_1436;
    public bool zhen_wu;
    public bool zhen_shu;
    public bool zhen_wei;
    public bool zhen_LC;
    public bool zhen_XL;
    public bool zhen_BP;
    public bool zhen_BL;

    public HeroClass h;
    /// <summary>
    /// Indices into the ranksPlace grid. Hang is the first index (0 or 1) and Lie the second (0 to
    /// 2), matching the loop bounds in SkillManager_Zhen.
    /// </summary>
    public int Hang;
    public int Lie;
    double ATT_base;
    double WQMB;
    double AttAllBuff;
    /// <summary>
    /// Final attack: AttAllBuff rounded up, written only by HeroUpData.
    /// </summary>
    public double MBATT;


    float bonus_WA = 0;
    float bonus_GZA = 0;
    float bonus_FHA = 0;
    float bonus_ZZ = 0;
    float bonus_ITEMATT = 0;
    float FJMB = 0;


    float AS_base;
    float bonus_AS;
    float bonus_LSAS;
    float bonus_GZAS;

    float ATT_baowu;

    float bonusdef;




    float hpBuff;
    /// <summary>
    /// These are fractional attack bonuses kept on this hero rather than in a grid cell. attBuff
    /// collects num/100 from skill 101, and skill 128 sets attBuff_128 to 0.5.
    /// </summary>
    float attBuff;
    float attBuff_128;
    /// <summary>
    /// Must run before the other methods, since they all read h, Hang and Lie.
    /// </summary>
    public void SetHero(string heroID, int i, int j)
    {
        h = DataList.HeroData[heroID];
        Hang = i;
        Lie = j;
    }

    static Dictionary<string, int> si = new Dictionary<string, int>();

    public void SetSkillAndEquip()
    {
        if (h != null)
        {
            // Refreshes the level from saved data, so both the unlock check below and the level
            // row in HeroUpData use the current value.
            h.lv = Data.HeroLv[h.ID];
            // Clearing first stops repeated calls from stacking this hero's own bonuses. Bonuses
            // already added to ranksPlace cells are not undone here.
            attBuff = hpBuff = attBuff_128 = 0;
            zhen_123 = zhen_456 = zhen_14 = zhen_25 = zhen_36 = zhen_1436 = zhen_wu = zhen_shu = zhen_wei = false;
            zhen_LC = zhen_XL = zhen_BP = zhen_BL = false;
            foreach (var item in h.skill)
            {
                // Keys act as unlock levels. The loop stops at the first key above h.lv, so later
                // entries are reached only if the collection is ordered by ascending key.
                if (item.Key <= h.lv)
                    Buff(item.Value[0],item.Value[1]);
                else break;
            }
        }
    }

    public void HeroUpData()
    {
        // The default of 1 leaves the product unchanged when no Data.PO entry has this hero's ID
        // as its value.
        bonus_GZA = 1;
        foreach (var item in Data.PO)
        {
            if (item.Value == h.ID)
            {
                // Example: an addPro[0][1] of "20" gives 1.2, and a heroPOPro of 2 raises it to
                // 1.44. The loop ends at the first matching entry.
                bonus_GZA = 1f + float.Parse(DataList.POData[item.Key].addPro[0][1], System.Globalization.CultureInfo.InvariantCulture) * 0.01f;
                bonus_GZA = Mathf.Pow(bonus_GZA, UIEmbattle.Ins.ranksPlace[Hang, Lie].heroPOPro);
                break;
            }
        }

        // Only owned equips whose ID starts with '1' count. Each match overwrites bonus_WA, so the
        // last such entry in h.equipID decides it.
        bonus_WA = 1f;
        for (int j = 0; j < h.equipID.Length; j++)
        {
            string equipID = h.equipID[j];
            if (Data.dicEquip.ContainsKey(equipID))
            {
                switch (equipID[0])
                {
                    case '1':
                        // Adds the table value at SXLv to the enhancement value at QHLv, e.g. 1.1
                        // + 0.05 = 1.15, then raises the sum to the cell's heroEquipAtt.
                        bonus_WA = DataList.EquipData[h.equipID[j]].Pro[Data.dicEquip[h.equipID[j]].SXLv] +
                                   DataList.EquipData[h.equipID[j]].QHPro[Data.dicEquip[h.equipID[j]].QHLv];
                        bonus_WA = Mathf.Pow(bonus_WA, UIEmbattle.Ins.ranksPlace[Hang, Lie].heroEquipAtt);

                        break;
                    default:
                        break;
                }
            }
        }


        // Reads row lv - 1 of the level table, so h.lv must be at least 1.
        ATT_base = DataList.LvData[h.lv - 1][0];

        bonus_ZZ = h.gift;

        float atp = 0;
        float atp_SQ = 0;
        // Picks the cell bonuses that belong to h.FS. The 群 case sets only atp_SQ and leaves atp
        // at 0.
        switch (h.FS)
        {
            case "蜀":
                atp = UIEmbattle.Ins.ranksPlace[Hang, Lie].AttPercent_Shu;
                atp_SQ = UIEmbattle.Ins.ranksPlace[Hang, Lie].SQ_AttPercent_Shu;
                break;

            case "吴":
                atp = UIEmbattle.Ins.ranksPlace[Hang, Lie].AttPercent_Wu;
                atp_SQ = UIEmbattle.Ins.ranksPlace[Hang, Lie].SQ_AttPercent_Wu;
                break;

            case "魏":
                atp = UIEmbattle.Ins.ranksPlace[Hang, Lie].AttPercent_Wei;
                atp_SQ = UIEmbattle.Ins.ranksPlace[Hang, Lie].SQ_AttPercent_Wei;
                break;
            case "群":
                atp_SQ = UIEmbattle.Ins.ranksPlace[Hang, Lie].SQ_AttPercent_Qun;
                break;
            default:
                break;
        }
        // Professions other than the three listed keep a multiplier of 1.
        float atp_Prof = 1;
        switch (h.prof)
        {
            case EnumType.ProfType.Infantry:
                atp_Prof = UIEmbattle.Ins.ranksPlace[Hang, Lie].heroProfAtt_B;
                break;

            case EnumType.ProfType.Cavalryman:
                atp_Prof = UIEmbattle.Ins.ranksPlace[Hang, Lie].heroProfAtt_Q;
                break;

            case EnumType.ProfType.Archer:
                atp_Prof = UIEmbattle.Ins.ranksPlace[Hang, Lie].heroProfAtt_G;
                break;
            default:
                break;
        }
        // Additive bonuses are summed inside (1 + ...) and the other terms multiply. Example:
        // heroAttPercent 0.1 and attBuff_128 0.5, with the other summed terms at 0, give 1.6. With
        // every other multiplier at 1, the result is 1.6 × ATT_base × att × gift × bonus_WA ×
        // bonus_GZA.
        AttAllBuff = ATT_base * h.att * 
                     h.gift * bonus_WA *
                     bonus_GZA *
                     (1 + UIEmbattle.Ins.ranksPlace[Hang, Lie].heroAttPercent
                      + attBuff_128
                      + attBuff
                      + UIEmbattle.Ins.ranksPlace[Hang, Lie].heroAttPercent_132
                      + atp)
                     * Variable.buffAdd[1]
                     * atp_SQ
                     * UIEmbattle.Ins.ranksPlace[Hang, Lie].SQ_AttPercent1
                     * UIEmbattle.Ins.ranksPlace[Hang, Lie].SQ_AttPercent2
                     * UIEmbattle.Ins.ranksPlace[Hang, Lie].SQ_heroAttAll
                     * atp_Prof;


        // Rounded up, e.g. 1234.2 becomes 1235.
        MBATT = System.Math.Ceiling(AttAllBuff);
    }

    /// <summary>
    /// buff码
    /// </summary>
    /// <param name="skillID">技能ID</param>
    /// <param name="_num">参考值</param>
    private void Buff(string skillID, string _num)
    {
        // Parsed with the invariant culture, so a decimal point reads the same under any device
        // locale. A non-numeric string throws.
        float num = float.Parse(_num, System.Globalization.CultureInfo.InvariantCulture);
        // Skill IDs not listed do nothing. Most cases set a flag and hand num to
        // SkillManager_Zhen, which adds num/100 to the chosen ranksPlace cells.
        switch (skillID)
        {
            case "104":
                zhen_LC = true;
                SkillManager_Zhen.Ins.SetPlaceAtt_LC(num, Hang, Lie, skillID, h.Name);
                break;

            case "130":
                zhen_LC = true;
                SkillManager_Zhen.Ins.SetPlaceHP_LC(num, Hang, Lie, skillID, h.Name);
                break;

            case "131":

                zhen_BP = true;
                SkillManager_Zhen.Ins.SetPlaceAtt_BP(num, Hang, skillID, h.Name);
                break;

            case "137":
                zhen_BP = true;
                SkillManager_Zhen.Ins.SetPlaceHP_BP(num, Hang, skillID, h.Name);
                break;

            case "129":
            case "133":
            case "136":
                zhen_XL = true;
                SkillManager_Zhen.Ins.SetPlaceAtt_XL_SZ(num, Hang, Lie, skillID, h.Name);
                break;

            case "105":
                zhen_123 = true;
                SkillManager_Zhen.Ins.SetPlaceAtt_QP(num, skillID, h.Name);
                break;

            case "106":
                zhen_456 = true;
                SkillManager_Zhen.Ins.SetPlaceAtt_HP(num, skillID, h.Name);
                break;

            case "107":
                zhen_14 = true;
                SkillManager_Zhen.Ins.SetPlaceAtt_SL(num, skillID, h.Name);
                break;

            case "108":
                zhen_25 = true;
                SkillManager_Zhen.Ins.SetPlaceAtt_ZL(num, skillID, h.Name);
                break;

            case "109":
                zhen_36 = true;
                SkillManager_Zhen.Ins.SetPlaceAtt_XL(num, skillID, h.Name);
                break;

            case "123":
                zhen_14 = true;
                SkillManager_Zhen.Ins.SetPlaceHP_SL(num, skillID, h.Name);
                break;


            case "124":
                zhen_36 = true;
                SkillManager_Zhen.Ins.SetPlaceHP_XL(num, skillID, h.Name);
                break;

            case "134":
                zhen_1436 = true;
                SkillManager_Zhen.Ins.SetPlaceAtt_SX(num, skillID, h.Name);
                break;

            // Only stores the parameters. SkillManager_Zhen.PlaceAtt_ALL applies them later, once
            // its faction count condition holds.
            case "127":
                SkillManager_Zhen.Ins.SetAttAll(num, skillID, h.Name);
                break;

            case "132":
                zhen_shu = zhen_BL = true;
                // Assigns 0.3 rather than adding it, on both cells that share this hero's Lie, so
                // several such skills on the same Lie still give 0.3.
                for (int i = 0; i < 2; i++)
                {
                    UIEmbattle.Ins.ranksPlace[i, Lie].heroAttPercent_132 = .3f;
                }
                SkillManager_Zhen.Ins.Set_FS_Att(num, h.FS, skillID, h.Name);
                break;

            case "128":
                zhen_wei = true;
                // This 0.5 is kept in attBuff_128, so it raises only this hero, on top of the
                // faction-wide bonus below.
                attBuff_128 = .5f;
                SkillManager_Zhen.Ins.Set_FS_Att(num, h.FS, skillID, h.Name);
                break;

            case "135":
                zhen_wu = true;
                SkillManager_Zhen.Ins.Set_FS_Att(num, h.FS, skillID, h.Name);
                break;
            case "101":
                Log.L("基础攻击");
                // AddPro turns a percent into a fraction, e.g. 15 becomes 0.15, and the result
                // applies to this hero only.
                attBuff += SkillManager_Zhen.Ins.AddPro(num);
                break;
            default:
                break;
        }
    }
}
