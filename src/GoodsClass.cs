/// <summary>物品</summary>
public class GoodsClass : IDs
{
}
