/*
 * Formation board. Awake binds the first six children, row by row, to a 2x3 grid of Ranks cells
 * and hooks each cell's button to ShowInfo. SetHero takes the HeroZhen on a cell, assigns the hero
 * to it and rebuilds the whole board. UpdateZhen keeps a fixed order: clear every cell's bonus,
 * let each placed hero apply its skills and equipment, apply the board-wide skill effects, and
 * only then have each hero recompute. Empty cells stay null in HZ and are skipped.
 */
using UnityEngine;
using UnityEngine.UI;
using ZXFramework;

/// <summary>
/// 布阵：2x3格，前六个子物体是格子
/// </summary>
public class UIEmbattle : MonoBehaviour
{
    public static UIEmbattle Ins;
    /// <summary>格子的加成</summary>
    public Ranks[,] ranksPlace = new Ranks[2, 3];
    /// <summary>格子上的武将，空格为null</summary>
    public HeroZhen[,] HZ = new HeroZhen[2, 3];

    void Awake()
    {
        Ins = this;
        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                // These copies are made on every pass so that each click handler keeps its own
                // cell. Capturing i and j directly would give every handler the final loop values,
                // 2 and 3.
                int hang = i, lie = j;
                Ranks ranks = transform.GetChild(i * 3 + j).GetComponent<Ranks>();
                ranks.Hang = i;
                ranks.Lie = j;
                ranksPlace[i, j] = ranks;
                ranks.GetComponent<Button>().onClick.AddListener(() => ShowInfo(hang, lie));
            }
        }
    }

    /// <summary>
    /// 武将上阵到(i, j)格并刷新
    /// </summary>
    public void SetHero(string heroID, int i, int j)
    {
        HZ[i, j] = ranksPlace[i, j].GetComponent<HeroZhen>();
        HZ[i, j].SetHero(heroID, i, j);
        UpdateZhen();
    }

    /// <summary>
    /// 刷新：清空加成，重算技能，全体加成，再算攻击
    /// </summary>
    public void UpdateZhen()
    {
        foreach (Ranks ranks in ranksPlace)
        {
            ranks.Close();
        }
        foreach (HeroZhen hero in HZ)
        {
            if (hero != null) hero.SetSkillAndEquip();
        }
        SkillManager_Zhen.Ins.PlaceAtt_ALL(false);
        foreach (HeroZhen hero in HZ)
        {
            if (hero != null) hero.HeroUpData();
        }
    }

    /// <summary>
    /// 点击格子：弹出该格武将的加成
    /// </summary>
    void ShowInfo(int i, int j)
    {
        if (HZ[i, j] == null) return;
        ZXUIManager.Instance.OpenPanel<POPEmbattle>(UIType.WINDOW);
        POPEmbattle.Ins.SetInfo(ranksPlace[i, j].Info, HZ[i, j].h.ID);
    }
}
