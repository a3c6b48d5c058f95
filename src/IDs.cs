/// <summary>
/// 表格对象的ID和名称
/// </summary>
public class IDs
{
    public string ID;
    public string Name;
}
