/*
 * Shows a hero's portrait in a popup with a list of bonus lines, keeping only bonuses that apply
 * to that hero's FS value or prof type. Awake wires the close button and finds the portrait and
 * the row container by child index. SetInfo hides every row, filters the "label|value|code"
 * strings, and writes one row per kept entry. When more rows are needed it clones the first row,
 * and rows persist so later calls reuse them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZXFramework;

public class POPEmbattle : PopUpBase
{
    public static POPEmbattle Ins;

    Image HeroImage;
    List<Text> infoText = new List<Text>();
    
    Transform content;

    void Awake()
    {
        Ins = this;
        transform.GetChild(1).GetComponent<Button>().onClick.AddListener(()=> {
                ZXUIManager.Instance.ClosePanel<POPEmbattle>();
        });

        HeroImage = transform.GetChild(2).GetChild(0).GetComponent<Image>();
        content = transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0);

        // The first row also serves as the template that SetInfo clones, so the container must
        // start with at least one Text child.
        infoText.Add(content.GetChild(0).GetComponent<Text>());
    }

    /// <summary>
    /// 弹出
    /// </summary>
    /// <param name="Infos">加成信息</param>
    /// <param name="heroID">英雄ID</param>
    public void SetInfo(List<string> Infos,string heroID)
    {
        HeroImage.sprite = ZXResourceManager.Instance.LoadAsset<Sprite>("assetbundles/Textures/Hero", heroID);
        HeroClass heroData = DataList.HeroData[heroID];
        for (int i = 0; i < infoText.Count; i++)
        {
            infoText[i].gameObject.SetActive(false);
        }
        List<string> temp = new List<string>();
        //过滤加成
        foreach (var info in Infos)
        {
            // Each entry needs at least three '|'-separated parts, and the third is the code
            // tested below. Codes not listed here are kept for every hero.
            string buff = info.Split('|')[2];
            if (buff == "128"|| buff =="ne8")
            {
                if (heroData.FS != "魏") continue;
            }
            else if (buff == "132" || buff == "ne7")
            {
                if (heroData.FS != "蜀") continue;
            }
            else if (buff == "135" || buff == "ne9") { 
                if (heroData.FS != "吴") continue;
            }
            else if (buff == "ne10")
            {
                if (heroData.FS != "群") continue;
            }else if(buff == "ne12")
            {
                // Example: an entry "A|5|ne12" is dropped for a hero whose prof is Infantry and
                // kept for a Cavalryman.
                if (heroData.prof != EnumType.ProfType.Cavalryman) continue;
            }
            else if (buff == "ne13")
            {
                if (heroData.prof != EnumType.ProfType.Infantry) continue;
            }
            else if (buff == "ne14")
            {
                if (heroData.prof != EnumType.ProfType.Archer) continue;
            }
            temp.Add(info);
        }
        //为加成赋值
        for (int i = 0; i < temp.Count; i++)
        {
            string[] infoArr = temp[i].Split('|');
            // Rows beyond the current count are cloned from row 0 into the same container and
            // added to infoText, so the next call hides and reuses them.
            if (infoText.Count > i)
            {
                infoText[i].text = infoArr[0] + ":" + "<color=#E1DF6A>" + infoArr[1] + "</color>";
                infoText[i].gameObject.SetActive(true);
            }
            else
            {
                var info = GameObject.Instantiate(infoText[0], content);
                info.text = infoArr[0] + ":" + "<color=#E1DF6A>" + infoArr[1] + "</color>";
                info.gameObject.SetActive(true);
                infoText.Add(info);
            }
        }
    }

}
