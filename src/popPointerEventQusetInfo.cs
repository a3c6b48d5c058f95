/*
 * Shows a shared tooltip from the quest screen while the pointer is over this object, placing it
 * at the object's position with the GameObject's name as its text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ZXFramework;

public class popPointerEventQusetInfo : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    private GameObject InfoPos;
    private Text Info;
    void Start()
    {
        // UIQuest.Ins must exist by Start. The tooltip is its child 4, and the tooltip's text sits
        // at its own child 1.
        InfoPos = UIQuest.Ins.transform.GetChild(4).gameObject;
        Info = InfoPos.transform.GetChild(1).GetComponent<Text>();
        InfoPos.SetActive(false);
    }


    public void OnPointerEnter(PointerEventData eventData)
    {
        InfoPos.SetActive(true);
        InfoPos.transform.position = transform.position;
        Info.text = gameObject.name;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        InfoPos.SetActive(false);
    }
}
