/*
 * Holds one formation cell's accumulated bonuses and the text lines that describe them. Skill code
 * adds to the fields and appends to info, Close resets the cell between computations, and Info
 * builds a merged display list.
 */
using System.Collections.Generic;
using UnityEngine;

public class Ranks : MonoBehaviour 
{
    [HideInInspector]
    public int Hang, Lie;

    public List<string> info = new List<string>();
    List<string> _info = new List<string>();

    /// <summary>
    /// Percent fields are summed fractions that reset to 0. The SQ_, Prof, Equip, PO and HPMul
    /// fields are factors or exponents that reset to 1.
    /// </summary>
    public float
        heroAttPercent,
        heroHPPercent,
        AttPercent_Shu,
        AttPercent_Wu,
        AttPercent_Wei,
        heroAttPercent_132,
        SQ_heroAttAll,
        SQ_AttPercent1,
        SQ_AttPercent2,
        SQ_AttPercent_Shu,
        SQ_AttPercent_Wu,
        SQ_AttPercent_Wei,
        SQ_AttPercent_Qun,
        heroHPMul,
        heroProfAtt_B,
        heroProfAtt_Q,
        heroProfAtt_G,
        heroEquipAtt,
        heroEquipHP,
        heroPOPro;

    /// <summary>
    /// Groups entries shaped name|skillID|text|value by skillID. It keeps the first entry's name
    /// and text, sums the values and replaces &lt;value&gt; in the text. Example:
    /// A|104|Atk+&lt;value&gt;%|10 and B|104|Atk+&lt;value&gt;%|5 give A|Atk+15%|104. Values must
    /// parse as whole numbers.
    /// </summary>
    public List<string> Info
    {
        get
        {
            // The same list is returned on every read and cleared on the next one.
            _info.Clear();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            for (int i = 0; i < info.Count; i++)
            {
                var v = info[i].Split('|');
                if (!dic.ContainsKey(v[1]))
                {
                    dic.Add(v[1], v[0] + '|' + v[2] + '|' + v[3] + '|' + v[1]);
                }
                else
                {
                    var v1 = dic[v[1]].Split('|');
                    int num = int.Parse(v1[2]) + int.Parse(v[3]);
                    dic[v[1]] =  v1[0] + '|' + v1[1]  +'|' + num + '|' + v[1];
                }
            }
            foreach (var item in dic)
            {
                var v = item.Value.Split('|');
                var v1 = v[0] + '|' + v[1].Replace("<value>", v[2]) + '|' + v[3];
                _info.Add(v1);
            }
            return _info;
        }
    }

    public void Close()
    {
        info.Clear();
        AttPercent_Shu = AttPercent_Wu = AttPercent_Wei = heroAttPercent = heroHPPercent = heroAttPercent_132 = 0;

        SQ_heroAttAll = SQ_AttPercent1 = SQ_AttPercent2
            = heroProfAtt_B = heroProfAtt_Q = heroProfAtt_G
            = SQ_AttPercent_Shu = SQ_AttPercent_Wu = SQ_AttPercent_Wei = SQ_AttPercent_Qun
            = heroEquipHP=heroEquipAtt=heroPOPro = heroHPMul = 1;
    }
}
