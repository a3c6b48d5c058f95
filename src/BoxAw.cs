/*
 * Chest reward data: each reward column is kept as a list of string arrays.
 */
using System.Collections.Generic;

/// <summary>宝箱奖励</summary>
public class BoxAw : IDs
{
    public List<string[]> number;
    public List<string[]> quality;
    public List<string[]> goods;
    public List<string[]> id100;
    public List<string[]> id101;
}
