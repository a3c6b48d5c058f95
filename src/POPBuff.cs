/*
 * Offers one buff picked at random by weight, and ReadAD writes its value into Variable.buffAdd.
 * OpenUI must run before ReadAD, because ReadAD applies the buff that OpenUI chose.
 */
using UnityEngine;
using UnityEngine.UI;
using ZXFramework;

/// <summary>
/// BUFF弹窗：随机一个BUFF，看完广告后获得
/// </summary>
public class POPBuff : PopUpBase
{
    public static POPBuff Ins;

    Text nameText;
    Text infoText;
    BuffClass buff;

    void Awake()
    {
        Ins = this;
        nameText = transform.GetChild(0).GetComponent<Text>();
        infoText = transform.GetChild(1).GetComponent<Text>();
    }

    /// <summary>
    /// 按权重随机一个BUFF并显示
    /// </summary>
    public void OpenUI()
    {
        int weight = 0;
        foreach (var item in DataList.BuffData)
        {
            weight += item.weight;
        }
        // With weights 1 and 3, r is 0 to 3: r 0 drops below zero on the first buff, and r 1 to 3
        // on the second, so the odds follow weight.
        int r = Random.Range(0, weight);
        foreach (var item in DataList.BuffData)
        {
            r -= item.weight;
            if (r < 0)
            {
                buff = item;
                break;
            }
        }
        nameText.text = buff.Name;
        infoText.text = buff.info;
    }

    /// <summary>
    /// 看完广告：获得BUFF并关闭
    /// </summary>
    public void ReadAD()
    {
        // Overwrites rather than multiplies the slot: a later buff with the same buffID replaces
        // the earlier value.
        Variable.buffAdd[buff.buffID] = buff.value;
        ZXUIManager.Instance.ClosePanel<POPBuff>();
    }
}
