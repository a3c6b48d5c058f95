/*
 * Offline reward popup: JG must be set before OffLineJG(n), which adds JG times n to the saved
 * merit and hides the panel.
 */
using ZXFramework;

/// <summary>
/// 离线收益弹窗
/// </summary>
public class POPOffLine : PopUpBase
{
    public static POPOffLine Ins;
    /// <summary>离线期间获得的军功（弹窗显示的数值）</summary>
    public long JG;

    void Awake()
    {
        Ins = this;
    }

    /// <summary>
    /// 领取n倍离线军功并关闭
    /// </summary>
    public void OffLineJG(int n)
    {
        Data.JG += JG * n;
        ZXUIManager.Instance.ClosePanel<POPOffLine>();
    }
}
