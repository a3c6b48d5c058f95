namespace ZXFramework
{
    /// <summary>
    /// 面板层级
    /// </summary>
    public enum UIType
    {
        WINDOW
    }
}
