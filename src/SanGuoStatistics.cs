/*
 * Reports player progress and events to TalkingData game analytics. Awake starts the session and
 * binds an account named by Data.UserName, generating a name when none exists. The other methods
 * send events, the player level, mission start and failure, and charge requests; OnDestroy ends
 * the session. Ins finds the component in the scene on first use and caches it.
 */
using UnityEngine;
using ZXFramework;
using System.Collections.Generic;

public class SanGuoStatistics : MonoBehaviour
{

    public static SanGuoStatistics _instance;

    /// <summary>
    /// 唯一实例
    /// </summary>
    public static SanGuoStatistics Ins
    {
        get
        {
            // FindObjectOfType returns null when the scene has no such component, which is why
            // callers check Ins != null.
            if (null == _instance)
            {
                _instance = FindObjectOfType(typeof(SanGuoStatistics)) as SanGuoStatistics;
            }
            return _instance;
        }
    }

    private const string AppID = "YOUR_TALKINGDATA_APP_ID";
    private TDGAAccount account;     //talkingdata游戏账户

    /// <summary>
    /// 玩家的等级
    /// </summary>
    public void Lv()
    {
        if (account != null)
        {
            account.SetLevel(Data.occupyNumber);
        }
    }

    /// <summary>
    /// 事件触发
    /// </summary>
    /// <param name="info"></param>
    public void OnEventAndSave(string info)
    {
        // Every event carries a count of 1 so that occurrences can be summed. Unlike OnEvent, this
        // version also saves and logs.
        Dictionary<string, object> info2 = new Dictionary<string, object>()
        { { "次数", 1 } };
        TalkingDataGA.OnEvent(info, info2);
        if (Singleton<ZXSaveManager>.Instance != null)
        {
            Log.E("保存：TalkingData");
            Singleton<ZXSaveManager>.Instance.SaveAll();
        }
        Log.W(info);
    }

    /// <summary>
    /// 事件触发（不打印日志）
    /// </summary>
    /// <param name="info"></param>
    public void OnEvent(string info)
    {
        Dictionary<string, object> info2 = new Dictionary<string, object>()
        { { "次数", 1 } };
        TalkingDataGA.OnEvent(info, info2);
    }

    /// <summary>
    /// 开始关卡
    /// </summary>
    public void StartLevel()
    {
        // occupyNumber is clamped to the last city. For example, with 5 cities and occupyNumber 7
        // the index is 4. An empty City list gives index -1, and the lookup below then throws.
        int index = Mathf.Min(Data.occupyNumber, DataList.City.Count - 1);

        string cityID = DataList.City[index].Name;
        TDGAMission.OnBegin(cityID);
    }

    /// <summary>
    /// 完成关卡
    /// </summary>
    public void Mission_Completed()
    {
    }

    /// <summary>
    /// 关卡失败
    /// </summary>
    public void FailLevel()
    {
        int index = Mathf.Min(Data.occupyNumber, DataList.City.Count - 1);
        string _cityID = DataList.City[index].Name;
        TDGAMission.OnFailed(_cityID, "上阵武将：" + Variable.heroNumber + "  |  关卡：" + Data.nowLevel);
    }

    /// <summary>
    /// 开始进行虚拟币充值
    /// </summary>
    /// <param name="ID"></param>
    public void OnChargeRequest(string ID, int number)
    {
        // The last two arguments send a virtual-currency amount of 0 and an empty payment type.
        TDGAVirtualCurrency.OnChargeRequest(ID, "iap", number, "人民币", 0, string.Empty);
    }

    // Use this for initialization
    void Awake()
    {
        Debug.Log("start...!!!!!!!!!!");
        //启动账户
        TalkingDataGA.OnStart(AppID, "1.0_" + SanGuo.versionsString);

        //talkingdata游戏账户
        if (Data.UserName == string.Empty || Data.UserName == null)
        {
            // A generated name is the 8-digit date followed by an upper, lower, upper and lower
            // letter and one digit. Random.Range with integers excludes its upper bound, so 65–90
            // yields 'A'–'Z' and 97–122 yields 'a'–'z'.
            Data.UserName = System.DateTime.Now.ToString("yyyyMMdd") + (char)UnityEngine.Random.Range(65, 91)
                 + (char)UnityEngine.Random.Range(97, 123) + (char)UnityEngine.Random.Range(65, 91)
                 + (char)UnityEngine.Random.Range(97, 123) + UnityEngine.Random.Range(0, 10);
        }
        this.account = TDGAAccount.SetAccount(Data.UserName);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 程序关闭时调用
    /// </summary>
    void OnDestroy()
    {
        TalkingDataGA.OnEnd();
        Debug.Log("onDestroy");
    }
}
