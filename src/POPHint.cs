/*
 * Shows Variable.hint as a popup that fades in while sliding up past its resting point and back,
 * waits one second, fades out and then closes its panel. All timing uses unscaled time
 * (WaitForSecondsRealtime and SetUpdate(true)), so it also runs while the game is paused.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ZXFramework;

public class POPHint : PopUpBase
{
    public static POPHint Ins;

    CanvasGroup popG;
    GameObject pop;
    Text popText;
    bool isPlay;

    void Awake()
    {
        pop = gameObject;
        popG = pop.GetComponent<CanvasGroup>();
        pop.SetActive(false);
        popG.alpha = 0;
        popText = pop.transform.GetChild(0).GetComponent<Text>();
        Ins = this;
    }

    void Start()
    {
        POPMove();
    }

    public void POPMove()
    {
        // isPlay blocks new calls only during the slide. A call during the wait or the fade-out
        // restarts the hint, and StopAllCoroutines cancels the pending fade.
        if (!isPlay)
        {
            isPlay = true;
            StopAllCoroutines();
            pop.transform.position = Vector2.down;
            popG.alpha = 0;
            popText.text = Variable.hint;
            StartCoroutine(IFade(popG, 0.2f, true));
            pop.SetActive(true);
            var tway= pop.transform.DOMove(Vector2.up * 0.3f, 0.2f).SetUpdate(true);
            tway.onComplete = () =>
            {
                var tw= pop.transform.DOMove(Vector2.zero, 0.1f).SetUpdate(true);
                tw.onComplete = () =>
                {
                    if(gameObject.activeSelf)
                        StartCoroutine(ITime());
                    isPlay = false;
                };
            };
        }
    }

    System.Collections.IEnumerator IFade(CanvasGroup cg, float time, bool b)
    {
        // Each pass moves alpha by 0.1 and waits time*0.1 seconds, so a full fade takes about ten
        // passes; with time 0.5 that is roughly half a second.
        if (b) { cg.alpha = Mathf.Min(cg.alpha += 0.1f, 1); }
        else { cg.alpha = Mathf.Max(cg.alpha -= 0.1f, 0); }
        yield return new WaitForSecondsRealtime(time * 0.1f);
        if (cg.alpha != 1&& gameObject.activeSelf) StartCoroutine(IFade(cg, time, b));
        // The panel is closed only when a fade-out reaches zero.
        if (cg.alpha == 0 && !b) {
            ZXUIManager.Instance.ClosePanel<POPHint>();
        }
    }

    System.Collections.IEnumerator ITime()
    {
        yield return new WaitForSecondsRealtime(1);
        if(gameObject.activeSelf)
        StartCoroutine(IFade(popG, 0.5f, false));
    }
}
