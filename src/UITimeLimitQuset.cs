/*
 * Writes each timed quest's state into the Text on the child with the same index. A state of 1
 * shows 可领取, -1 shows 已失败, and any other value shows 进行中.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 限时任务界面：每个任务一行
/// </summary>
public class UITimeLimitQuset : MonoBehaviour
{
    public static UITimeLimitQuset Ins;

    void Awake()
    {
        Ins = this;
    }

    /// <summary>
    /// 刷新每行的任务状态
    /// </summary>
    public void UpdateContents()
    {
        for (int i = 0; i < Data.arrTimeLimitQusetState.Length; i++)
        {
            int state = Data.arrTimeLimitQusetState[i];
            transform.GetChild(i).GetComponent<Text>().text = state == 1 ? "可领取" : state == -1 ? "已失败" : "进行中";
        }
    }
}
