/*
 * Holds one quest's table fields and saved progress, and caps progress and reward counts when a
 * completion is recorded.
 */
using UnityEngine;

public class Quset :IDs
{
    #region 变量
    public string newID;
    public string type;
    public string info;
    public int accomplish;
    public string objective;
    public int numOrID;
    public string[] award;

    public int accomplishNum;
    public int awardNum;
    public int reachNum;
    /// <summary>
    /// 1可领取，2已完成
    /// </summary>
    public int state;
    public int hy;
    #endregion
    public Quset()
    {
        hy = accomplishNum = awardNum = reachNum = state = 0;
    }

    private int MaxHY
    {
        get
        {
            return int.Parse(award[1]) * numOrID;
        }
    }

    /// <summary>
    /// 完成一次，领取奖励
    /// </summary>
    public bool Completed()
    {
        awardNum++;
        this.accomplishNum++;
        //判断是否可领奖励
        if (hy + awardNum * int.Parse(award[1]) > MaxHY)
        {
            // Example: award[1] "10" and numOrID 5 give MaxHY 50. With hy 30 and awardNum raised
            // to 3, 30+30 exceeds 50, so awardNum becomes (50-30)/10 = 2.
            awardNum = (MaxHY - hy) / int.Parse(award[1]);
        }

        if (numOrID > 1)
        {
            accomplishNum = Mathf.Min(accomplishNum, numOrID);
        }
        else { accomplishNum = Mathf.Min(accomplishNum, accomplish); 
        }
        // A quest already at state 2 never returns true. Otherwise it turns claimable once
        // accomplishNum reaches accomplish.
        if (this.state != 2 && accomplishNum >= accomplish)
        {
            state = 1;
            return true;
        }
        return false;
    }
    /// <summary>
    /// 每日任务重置
    /// </summary>
    public void Clear()
    {
        // Only type "0" quests are reset; other types keep their progress.
        if (type == "0")
        {
            this.accomplishNum = this.awardNum = this.reachNum = this.state = this.hy= 0;
        }
    }
}
