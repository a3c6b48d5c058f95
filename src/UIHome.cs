/*
 * Home screen holder that exposes the quest and event red-dot objects for other scripts to toggle.
 */
using UnityEngine;

/// <summary>
/// 主页
/// </summary>
public class UIHome : MonoBehaviour
{
    public static UIHome Ins;
    /// <summary>任务按钮红点</summary>
    public GameObject dian_RW;
    /// <summary>活动按钮红点</summary>
    public GameObject dian_ZJHD;

    void Awake()
    {
        Ins = this;
    }
}
