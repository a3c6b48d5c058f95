/*
 * Quest screen: Clear shows the red dot when at least one saved quest has state 1 (claimable) and
 * hides it otherwise.
 */
using UnityEngine;

/// <summary>
/// 任务界面：第五个子物体是任务信息框
/// </summary>
public class UIQuest : MonoBehaviour
{
    public static UIQuest Ins;
    /// <summary>红点</summary>
    public GameObject dian;

    void Awake()
    {
        Ins = this;
    }

    /// <summary>
    /// 每日重置后：有可领取的任务时显示红点
    /// </summary>
    public void Clear()
    {
        dian.SetActive(Data.qusetData.Exists(q => q.state == 1));
    }
}
