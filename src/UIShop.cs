using UnityEngine;

/// <summary>
/// 商店：打开时 Ins 指向它
/// </summary>
public class UIShop : MonoBehaviour
{
    public static UIShop Ins;
    /// <summary>礼包按钮，三档都买完后隐藏</summary>
    public GameObject LBBtn;

    void Awake()
    {
        Ins = this;
    }

    /// <summary>
    /// 礼包购买
    /// </summary>
    public void LbPayBtn()
    {
        SanGuoSDK.Ins.LbPayBtn();
        UpdateShop();
    }

    /// <summary>
    /// 声望购买
    /// </summary>
    public void PaySW(string sID)
    {
        SanGuoSDK.Ins.PaySW(sID);
        UpdateShop();
    }

    void UpdateShop()
    {
        LBBtn.SetActive(!Data.isLBPay[2]);
    }
}
