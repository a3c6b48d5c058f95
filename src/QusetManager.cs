/*
 * Keeps saved quest progress (Data.qusetData) in line with the quest table (DataList.QusetData),
 * and updates quest states and the home and quest-screen markers as game counters change. Init
 * must run before the other methods. It merges saved progress into table entries, adds new quests,
 * derives Variable.AddJGPro, ensures Data.HY_Award exists, counts offices per level and parses the
 * time-limited quest settings. UpdateCJInfo and UpdateTimeLimitQusetInfo compare counters such as
 * Data.occupyNumber with quest targets and set states to 1, while Clear resets daily state and
 * saves.
 */
using UnityEngine;
using System.Collections.Generic;
using ZXFramework;

public class QusetManager
{
    /// <summary>
    /// Number of table offices per level, filled by Init. It is the target for quests with numOrID
    /// 1.
    /// </summary>
    public Dictionary<int, int> POLV_Num = new Dictionary<int, int>();
    /// <summary>
    /// Number of held offices per level from Data.PO. UpdateCJInfo rebuilds it before each numOrID
    /// 1 check.
    /// </summary>
    public Dictionary<int, int> dataPO = new Dictionary<int, int>();

    static QusetManager ins;
    public static QusetManager Ins
    {
        get
        {
            if (ins == null)
            {
                ins = new QusetManager();
            }
            return ins;
        }
    }

    public void Init()
    {
        //当data本地任务有变动，且不为初始化状态时
        if (Data.qusetData.Count != 0 && Data.qusetData.Count != DataList.QusetData.Count)
        {
            //遍历数据表任务
            for (int i = 0; i < DataList.QusetData.Count; i++)
            {
                //data中存在相同任务时
                if (Data.qusetData.Exists(q=> { return q.ID == DataList.QusetData[i].ID; }))
                {
                    Quset tempQuset = DataList.QusetData[i];
                    for (int j = 0; j < Data.qusetData.Count; j++)
                    {
                        if(Data.qusetData[j].ID == DataList.QusetData[i].ID)
                        {
                            //题义数据
                            tempQuset.accomplishNum = Data.qusetData[j].accomplishNum;
                            tempQuset.awardNum = Data.qusetData[j].awardNum;
                            tempQuset.reachNum = Data.qusetData[j].reachNum;
                            tempQuset.state = Data.qusetData[j].state;
                            tempQuset.hy = Data.qusetData[j].hy;
                            // The saved entry is replaced by the table object carrying the saved
                            // progress, so targets and awards follow the current table.
                            Data.qusetData[j] = tempQuset;
                            break;
                        }
                    }
                }
            }
        }

        for (int i = 0; i < DataList.QusetData.Count; i++)
        {
            //当data中不存在任务时添加
            if (!Data.qusetData.Exists(q => { return q.ID == DataList.QusetData[i].ID; }))
            {
                // Quset is a class, so both lists now hold the same instance and progress written
                // through one is seen through the other.
                Data.qusetData.Add(DataList.QusetData[i]);
            }
        }

        for (int i = 0; i < Data.qusetData.Count; i++)
        {
            // Only finished type "1" quests with numOrID 1 set the bonus, taken from award[1].
            if (Data.qusetData[i].type == "1" && Data.qusetData[i].numOrID == 1 && Data.qusetData[i].state == 2)
                Variable.AddJGPro = int.Parse(Data.qusetData[i].award[1]);
        }
        // Turns the percentage into a multiplier: with award[1] "20" it becomes 1 + 20*0.01 = 1.2.
        Variable.AddJGPro = 1 + Variable.AddJGPro * 0.01f;

        if(Data.HY_Award== null)
        {
            Data.HY_Award = new bool[2];
        }

        //城市官信息统计
        foreach (var item in DataList.POData)
        {
            if (POLV_Num.ContainsKey(item.Value.level))
            {
                POLV_Num[item.Value.level]++;
            }
            else
            {
                POLV_Num.Add(item.Value.level, 1);
            }
        }
        foreach (var item in Data.PO)
        {
            if (!dataPO.ContainsKey(DataList.POData[item.Key].level))
            {
                dataPO.Add(DataList.POData[item.Key].level,0);
            }
            // Held offices are counted by the level of their table entry, keyed by the same ID as
            // in DataList.POData.
            dataPO[DataList.POData[item.Key].level]++;
        }

        TimeLimitQusetInit();
    }

    /// <summary>
    /// 任务结束
    /// </summary>
    /// <param name="index"></param>
    public void Completed(int index)
    {
        // index is a position in Data.qusetData, not a quest ID. The marker is refreshed only when
        // this completion made the quest claimable.
        if (Data.qusetData[index].Completed())
        {
            Dian();
        }
    }
    /// <summary>
    /// 点亮任务
    /// </summary>
    public void Dian()
    {
        // The task marker stays lit while any quest is in state 1.
        foreach (var item in Data.qusetData)
        {
            if(item.state ==1)
            {
                UIHome.Ins.dian_RW.SetActive(true);
                return;
            }
        }
        UIHome.Ins.dian_RW.SetActive(false);
    }

    /// <summary>
    /// 更新占城信息
    /// </summary>
    public void UpdateCJInfo()
    {
        for (int i = 0; i < Data.qusetData.Count; i++)
        {
            if (Data.qusetData[i].state != 2 && Data.qusetData[i].type =="1") {
                // numOrID picks the counter that is compared with accomplish. 0 compares
                // Data.occupyNumber and 1 checks whether every office of level accomplish is held.
                // 2 compares Data.h.Count, 3 compares MiningCityManager.Ins.AllJB plus one, and 4
                // compares the entries in Data.dicNewEquips.
                switch (Data.qusetData[i].numOrID)
                {
                    case 0:
                        if (Data.qusetData[i].accomplish <= Data.occupyNumber)
                        {
                            Data.qusetData[i].state = 1;
                            if (UIHome.Ins)
                            {
                                UIHome.Ins.dian_RW.SetActive(true);
                            }
                            if (UIQuest.Ins != null)
                            {
                                UIQuest.Ins.dian.SetActive(true);
                            }
                        }
                        break;
                    case 1:
                        dataPO.Clear();
                        foreach (var item in Data.PO)
                        {
                            if (!dataPO.ContainsKey(DataList.POData[item.Key].level))
                            {
                                dataPO.Add(DataList.POData[item.Key].level, 0);
                            }
                            dataPO[DataList.POData[item.Key].level]++;
                        }
                        // Example: if the table has 4 offices of level 3, a quest with accomplish
                        // 3 turns claimable once dataPO[3] reaches 4.
                        if (dataPO.ContainsKey(Data.qusetData[i].accomplish) && dataPO[Data.qusetData[i].accomplish] >= POLV_Num[Data.qusetData[i].accomplish]) {

                            Data.qusetData[i].state = 1;
                            UIHome.Ins.dian_RW.SetActive(true);
                            if (UIQuest.Ins != null)
                            {
                                UIQuest.Ins.dian.SetActive(true);
                            }
                        }
                        break;
                    case 2:
                        if (Data.qusetData[i].accomplish <= Data.h.Count)
                        {
                            Data.qusetData[i].state = 1;
                            UIHome.Ins.dian_RW.SetActive(true);
                            if (UIQuest.Ins != null)
                            {
                                UIQuest.Ins.dian.SetActive(true);
                            }
                        }
                        break;
                    case 3:
                        if (Data.qusetData[i].accomplish <= MiningCityManager.Ins.AllJB+1)
                        {
                            Data.qusetData[i].state = 1;
                            UIHome.Ins.dian_RW.SetActive(true);
                            if (UIQuest.Ins != null)
                            {
                                UIQuest.Ins.dian.SetActive(true);
                            }
                        }
                        break;
                    case 4:
                        if (Data.qusetData[i].accomplish <= Data.dicNewEquips.Count)
                        {
                            Data.qusetData[i].state = 1;
                            UIHome.Ins.dian_RW.SetActive(true);
                            if (UIQuest.Ins != null)
                            {
                                UIQuest.Ins.dian.SetActive(true);
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// 每日任务重置
    /// </summary>
    public void Clear()
    {
        // Data.HY_Award is created in Init, so Init must run before this reset.
        for (int i = 0; i < Data.HY_Award.Length; i++)
        {
            Data.HY_Award[i] = false;
        }

        for (int i = 0; i < Data.qusetData.Count; i++)
        {
            if(Data.qusetData[i].type == "0")
            {
                Data.qusetData[i].Clear();
            }
        }
        Log.E("保存：每日任务重置");
        // Progress is saved before the quest screen, if open, is refreshed.
        ZXSaveManager.Instance.SaveAll();
        if (UIQuest.Ins != null)
        {
            UIQuest.Ins.Clear();
        }
    }

    float[] qusetTimeArr;
    int[] cityNumber;
    /// <summary>
    /// Each Const.TimeLimitQusetInfo entry is "hours|cityNumber". For example, "2|5" gives 7200
    /// seconds and a threshold of 5, which UpdateTimeLimitQusetInfo meets once Data.occupyNumber is
    /// at least 6.
    /// </summary>
    private void TimeLimitQusetInit()
    {
        qusetTimeArr = new float[Const.TimeLimitQusetInfo.Length];
        cityNumber = new int[Const.TimeLimitQusetInfo.Length];
        for (int i = 0; i < qusetTimeArr.Length; i++)
        {
            string[] temp = Const.TimeLimitQusetInfo[i].Split('|');
            qusetTimeArr[i] = float.Parse(temp[0]) * 3600f;
            cityNumber[i] = int.Parse(temp[1]);
        }
    }

    /// <summary>
    /// 更新超时任务信息
    /// </summary>
    public void UpdateTimeLimitQusetInfo()
    {
        // The last entry's duration is the reference. Data.arrTimeLimitQusetState needs at least
        // as many slots as qusetTimeArr.
        float maxTimeLimit = qusetTimeArr[qusetTimeArr.Length - 1];
        for (int i = 0; i < qusetTimeArr.Length; i++)
        {    
            if (Data.arrTimeLimitQusetState[i] == 0)
            {
                // Example: with durations 3600 and 10800, entry 0 stays open while 3600 plus
                // Variable.timeLimitQusetNumberS exceeds 10800. Once that value reaches 7200
                // without completion, the entry is marked -1.
                if (qusetTimeArr[i] + Variable.timeLimitQusetNumberS > maxTimeLimit)
                {
                    if (Data.occupyNumber >= cityNumber[i]+1)
                    {
                        // Only entries still at 0 are checked, so each entry moves to 1 or -1 at
                        // most once.
                        Data.arrTimeLimitQusetState[i] = 1;
                        if (UIHome.Ins != null)
                        {
                            UIHome.Ins.dian_ZJHD.SetActive(true);
                        }
                        if (UITimeLimitQuset.Ins!=null)
                        {
                            UITimeLimitQuset.Ins.UpdateContents();
                        }
                        ZXSaveManager.Instance.SaveAll();
                    }
                }
                else
                {
                    Log.L("超时任务失败:"+i);
                    Data.arrTimeLimitQusetState[i] = -1;
                }
            }
        }
    }

}
