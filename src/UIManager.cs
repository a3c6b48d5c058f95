/*
 * Main screen controls. UpdateSW copies the saved prestige into its text. QuitApp writes every
 * Data field to the save before the application quits.
 */
using UnityEngine;
using UnityEngine.UI;
using ZXFramework;

/// <summary>
/// 主界面管理
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager Ins;
    /// <summary>声望</summary>
    public Text SWText;

    void Awake()
    {
        Ins = this;
    }

    /// <summary>
    /// 刷新声望
    /// </summary>
    public void UpdateSW()
    {
        SWText.text = Data.SW.ToString();
    }

    /// <summary>
    /// 保存并退出
    /// </summary>
    public void QuitApp()
    {
        Singleton<ZXSaveManager>.Instance.SaveAll();
        Application.Quit();
    }
}
