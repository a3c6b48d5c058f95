/*
 * Runs in-app purchases through Unity IAP and rewarded video ads through Unity Monetization, then
 * grants the matching rewards into save data. Awake publishes the instance as Ins, and Start
 * registers the products and starts both services. A purchase flows OnPay → InitiatePurchase →
 * ProcessPurchase → GetPayMessgae, which grants the next gift pack or adds reputation. An ad flows
 * ShowAD → WaitForAd → AdFinished → GetReadADMessgae, which picks its reward by Variable.AD. Both
 * paths set Variable.isSDKPause on entry, and only the ad callback clears it.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Monetization;
using UnityEngine.Purchasing;
using ZXFramework;

/// <summary>
/// SDK统一管理类
/// </summary>
public class SanGuoSDK : MonoBehaviour, IStoreListener
{
    /// <summary>唯一实例</summary>
    public static SanGuoSDK Ins;

    #region IOS对象
    /// <summary>商店对象</summary>
    IStoreController controller;
    /// <summary>拓展对象</summary>
    IExtensionProvider extensions;
    /// <summary>配置商品对象</summary>
    ConfigurationBuilder builder;
    #endregion

    #region 广告对象
    /// <summary>
    /// WaitForAd uses this placement name both to poll for readiness and to fetch the content to
    /// show.
    /// </summary>
    public string placementId = "rewardedVideo";
    #endregion


    /// <summary>是否完成广告标志</summary>
    public string isReadAd;


    #region 礼包ID
    //礼包ID
    /// <summary>礼包：购买吕布</summary>
    const string LBID = "17";
    /// <summary>礼包：购买红色会魂</summary>
    const string LBEquipID = "103";
    #endregion

    #region 判断支付成功与否
    private static Action<bool> ip;
    #endregion

    void Awake()
    {
        // Whichever instance ran Awake most recently becomes Ins.
        Ins = this;
    }

    private void Start()
    {
        IOSInit();
        ADInit();
    }

    #region IOS支付
    /// <summary>
    /// IOS内购商品初始化
    /// </summary>
    private void IOSInit()
    {
        // Product IDs must match those registered in the store. The gift packs are non-consumable,
        // so they can be restored; the reputation packs are consumable. GetPayMessgae reads the
        // reputation amount from the third '_' segment of these IDs.
        try
        {
            //声明模块
            var module = StandardPurchasingModule.Instance();
            //配置模块的初始化使用
            builder = ConfigurationBuilder.Instance(module);
            //商品类型和IoS要一致
            builder.AddProduct("sanguo_lb_1", ProductType.NonConsumable);
            builder.AddProduct("sanguo_lb_2", ProductType.NonConsumable);
            builder.AddProduct("sanguo_lb_3", ProductType.NonConsumable);
            builder.AddProduct("sanguo_sw_600", ProductType.Consumable);
            builder.AddProduct("sanguo_sw_2000", ProductType.Consumable);
            builder.AddProduct("sanguo_sw_5000", ProductType.Consumable);
            builder.AddProduct("sanguo_sw_8800", ProductType.Consumable);
            builder.AddProduct("sanguo_sw_18000", ProductType.Consumable);
            //对当前商品初始化
            UnityPurchasing.Initialize(this, builder);
            Debug.Log("商品初始化:" + builder);
        }
        catch (Exception e)
        {
            Debug.Log("商品初始化失败:" + e);
        }
    }


    /// <summary>
    /// 购买物品
    /// </summary>
    /// <param name="totalAmount">总价格</param>
    /// <param name="ItemName">物品名称</param>
    /// <param name="ItemDes">物品描述</param>
    /// <param name="ItemId">物品ID</param>
    public void OnPay(float totalAmount, string ItemName, string ItemDes, string ItemId)
    {
        Variable.isSDKPause = true;
        try
        {
            // A generic "SanGuo_LB" request is redirected to the first pack whose Data.isLBPay
            // flag is false. For example, flags {true, false, false} select "sanguo_lb_2". If all
            // three are set, "SanGuo_LB" is passed on unchanged.
            Debug.Log("支付入口");
            //遇到礼包重定向
            if (ItemId == "SanGuo_LB")
            {
                //按顺序选择礼包ID
                if (!Data.isLBPay[0])
                {
                    ItemId = "sanguo_lb_1";
                }
                else if (!Data.isLBPay[1])
                {
                    ItemId = "sanguo_lb_2";
                }
                else if (!Data.isLBPay[2])
                {
                    ItemId = "sanguo_lb_3";
                }
            }
            Debug.Log("商品ID:" + ItemId);
            try
            {
                // controller stays null until OnInitialized runs, so paying before initialization
                // throws here. Errors from this call are logged and swallowed; anything thrown
                // outside it is logged and rethrown by the outer catch.
                controller.InitiatePurchase(ItemId);
            }
            catch (Exception e)
            {
                Debug.LogError("OnPayError:" + e);
                Debug.LogError("OnPayError:" + ItemId);
            }
        }
        catch (Exception t)
        {
            Debug.LogError("mERROR:" + t);
            throw;
        }
    }

    /// <summary>
    /// 初始化失败
    /// </summary>
    /// <param name="error"></param>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("脱机状态");
    }

    /// <summary>
    /// 支付成功
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        Debug.Log("支付成功");
        // The product ID decides the reward. Returning Complete tells Unity IAP that the purchase
        // has been handled.
        GetPayMessgae(e.purchasedProduct.definition.id);
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// 支付失败
    /// </summary>
    /// <param name="i"></param>
    /// <param name="p"></param>
    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {
        Debug.Log("支付失败");
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="controller"></param>
    /// <param name="extensions"></param>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("初始化");
        // Both objects are kept because OnPay needs controller and TransactionRestired needs
        // extensions.
        this.controller = controller;
        this.extensions = extensions;
    }

    /// <summary>
    /// 恢复内购
    /// </summary>
    public void TransactionRestired()
    {
        //恢复购买
        extensions.GetExtension<IAppleExtensions>().RestoreTransactions((result) =>
        {
            // Restored non-consumable products are delivered again through ProcessPurchase; this
            // callback only logs whether a restore happened.
            if (result)
            {
                //存在可恢复的IOS非消耗性商品
                Debug.Log("有可恢复商品：" + result);
            }
            else
            {
                //没有可恢复的IOS非消耗性商品
                Debug.Log("无可恢复商品");
            }
        });
    }

    /// <summary>
    /// 声望购买 安装SDK后的购买
    /// </summary>
    /// <param name="sID"></param>
    public void PaySW(string sID)
    {
        if (SanGuoStatistics.Ins != null)
        {
            SanGuoStatistics.Ins.OnEvent("充值：" + sID + "声望");
        }
        // sID is the reputation amount as text, for example "600", and int.Parse throws if it is
        // not numeric. The statistics event is sent before the grant.
        Goods.AddSW(int.Parse(sID));
        UIManager.Ins.UpdateSW();
        Log.E("保存：声望购买");
        Singleton<ZXSaveManager>.Instance.SaveAll();
    }
    #endregion

    #region 广告支付
    /// <summary>
    /// 展示广告
    /// </summary>
    public void ShowAD()
    {
        // The game pauses and the enemy cap is changed before the ad. GetReadADMessgae later calls
        // SetEnemyMaxNumber(false) and clears the pause, whatever the ad's outcome.
        Variable.isSDKPause = true;
        //调用广告
        Debug.Log("广告入口");
        //显示UnityAds
        ShowAd();
        //关卡最大人数
        Variable.SetEnemyMaxNumber();
    }

    /// <summary>
    /// 广告初始化
    /// </summary>
    void ADInit()
    {
        UnityAdsInit();
    }

    /// <summary>
	/// 广告初始化
	/// </summary>
    void UnityAdsInit()
    {
        // The false argument turns Monetization's test mode off.
        Monetization.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
    }

    public void ShowAd()
    {
        StartCoroutine(WaitForAd());
    }

    IEnumerator WaitForAd()
    {
        // The coroutine polls once per frame with no timeout, so it keeps waiting for as long as
        // the placement never becomes ready.
        while (!Monetization.IsReady(placementId))
        {
            yield return null;
        }

        ShowAdPlacementContent ad = Monetization.GetPlacementContent(placementId) as ShowAdPlacementContent;

        // If the content is not a ShowAdPlacementContent, nothing is shown and AdFinished is never
        // called.
        if (ad != null)
        {
            ad.Show(AdFinished);
        }
    }

    void AdFinished(ShowResult result)
    {
        // Only a finished view passes "true"; a skipped or failed view passes "false", which just
        // resets the pause and enemy cap.
        if (result == ShowResult.Finished)
        {
            GetReadADMessgae();
        }
        else
        {
            GetReadADMessgae("false");
        }
    }
    #endregion

    #region 获取内购和广告回调信息
    /// <summary>
    /// 获取内购的产品信息
    /// </summary>
    /// <param name="_str"></param>
    public void GetPayMessgae(string _str = "NULL")
    {
        // All four gift-pack IDs go to the same handler. UIShop handles the pack when it is open,
        // and this component handles it otherwise.
        if (_str == "sanguo_lb" || _str == "sanguo_lb_1" || _str == "sanguo_lb_2" || _str == "sanguo_lb_3")
        {
            if (UIShop.Ins)
                UIShop.Ins.LbPayBtn();
            else
                LbPayBtn();
        }
        else if (_str != "NULL")
        {
            // Splitting "sanguo_sw_600" on '_' gives ["sanguo", "sw", "600"], so _info[2] is the
            // amount. Any other ID is only logged.
            string[] _info = _str.Split('_');
            foreach (string item in _info)
            {
                Debug.Log("info:" + item);
            }
            if (_info[0] == "sanguo" && _info[1] == "sw")
            {
                if (UIShop.Ins != null)
                {
                    UIShop.Ins.PaySW(_info[2]);
                }
                else
                {
                    PaySW(_info[2]);
                }
            }
        }
    }

    /// <summary>
    /// 获取广告的回调信息
    /// </summary>
    /// <param name="info">是否看完广告</param>
    public void GetReadADMessgae(string info = "true")
    {
        // Clearing the pause and restoring the enemy cap come first, so they happen for both
        // outcomes.
        Variable.SetEnemyMaxNumber(false);
        Variable.isSDKPause = false;
        isReadAd = info;
        if (info == "true")
        {
            // Variable.AD names the feature that asked for the ad: 0 doubles offline earnings, 1
            // shortens a buff cooldown, and 2 grants reputation. It is reset to -1 once the reward
            // is given. For cases 0 and 1, if the popup is gone, no reward is given and the value
            // is kept.
            if (Variable.AD == 0)
            {
                //看完广告
                if (POPOffLine.Ins != null)
                {
                    //离线2倍收益
                    if (SanGuoStatistics.Ins != null)
                    {
                        SanGuoStatistics.Ins.OnEvent("功能：离线收益x2");
                    }
                    POPOffLine.Ins.OffLineJG(2);
                    Variable.AD = -1;
                }
            }
            else if (Variable.AD == 1)
            {
                //看完广告减少CD
                if (POPBuff.Ins != null)
                {
                    POPBuff.Ins.ReadAD();
                    Variable.AD = -1;
                }
            }
            else if (Variable.AD == 2)
            {
                if (SanGuoStatistics.Ins != null)
                {
                    SanGuoStatistics.Ins.OnEvent("功能：广告声望");
                }
                Goods.AddSW(Const.ADSWNumber);
                UIManager.Ins.UpdateSW();
                Variable.AD = -1;
                Data.ShowADSW++;
                // Starts a 3600-unit cooldown before the reputation ad can be offered again.
                Data.AD_SW_CD = 3600;
            }
            // The game saves after every finished ad, including one whose feature popup had
            // already closed.
            Singleton<ZXSaveManager>.Instance.SaveAll();
        }
    }

    /// <summary>
    /// 退出
    /// </summary>
    public void Quit(){
        UIManager.Ins.QuitApp();
    }
    #endregion

    #region 礼包购买
    /// <summary>
    /// 点击礼包购买
    /// </summary>
    public void LbPayBtn()
    {
        Debug.Log(1);
        // Each call grants only the next unbought pack. Pack 1 adds hero LBID at level 1. Pack 2
        // adds that hero's four table equipment items. Pack 3 adds stones and gold, but only once
        // LBEquipID is in dicEquip.
        if (!Data.isLBPay[0])
        {
            Data.isLBPay[0] = true;
            Data.h.Add(LBID);
            Data.HeroLv.Add(LBID, 1);
            Log.E("够买吕布");
            Debug.Log(2);
        }
        else if (!Data.isLBPay[1])
        {
            Data.isLBPay[1] = true;
            for (int i = 0; i < 4; i++)
            {   //吕布装备
                // Indices 0 to 3 follow the arms, armor, treasure, house order from SetHeroData.
                // Data.Goods.Add and dicEquip.Add throw if an item is already owned.
                EquipClass equip = DataList.EquipData[DataList.HeroData[LBID].equipID[i]];
                Data.Goods.Add(equip.ID, 1);
                equip.SXLv = 1;
                Data.dicEquip.Add(equip.ID, equip);
            }
            Log.E("够买吕布全部装备");
        }
        else if (!Data.isLBPay[2] && Data.dicEquip.ContainsKey(LBEquipID))
        {

            Log.E(
                "紫色升阶石x60、橙色升阶石x60、蓝色强化石头x30、紫色强化石x30、金币x7000000"
                );
            // Adds 30 each of items 1002 and 1003 and 60 each of 1012 and 1013, as the log text
            // above describes. All four keys must already exist in Data.Goods.
            Data.Goods["1002"] += 30;
            Data.Goods["1003"] += 30;
            Data.Goods["1012"] += 60;
            Data.Goods["1013"] += 60;
            Goods.AddJB(7000000);
            Data.isLBPay[2] = true;
            Log.E("保存：吕布礼包-3");
        }
    }
    #endregion
}
