/*
 * Slides this object 2 units below the given point over one second, then opens the POPBuff window
 * and despawns the object.
 */
using DG.Tweening;
using UnityEngine;

public class BuffEvent : MonoBehaviour
{
    public void Play(Vector2 POS)
    {
        Tween tween = transform.DOMove(new Vector2(POS.x, POS.y - 2), 1);
        // SetUpdate(true) keeps the tween running even when Time.timeScale is 0.
        tween.SetUpdate(true);
        tween.onComplete = () =>
        {
            ZXFramework.Singleton<ZXFramework.ZXUIManager>.Instance.OpenPanel<POPBuff>(ZXFramework.UIType.WINDOW);

            if (POPBuff.Ins != null)
                POPBuff.Ins.OpenUI();
            ZXFramework.Singleton<ZXFramework.ZXResourceManager>.Instance.DespawnObj(gameObject);
        };
    }
}
