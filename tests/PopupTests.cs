/*
 * Tests two popups by stepping the game with Host.Frame and Host.Run. The first checks the hint's
 * slide, hold and fade timing. The second checks that a falling buff drop ends in the pool with
 * POPBuff open.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZXFramework;

public class PopupTests
{
    public PopupTests() { Game.Start(); }

    [Fact]
    public void HintSlidesInHoldsThenFadesOutAndCloses()
    {
        Variable.hint = "声望不足";
        ZXUIManager.Instance.OpenPanel<POPHint>(UIType.WINDOW);
        Host.Frame(0.01f);
        POPHint hint = POPHint.Ins;
        CanvasGroup group = hint.GetComponent<CanvasGroup>();
        Text text = hint.transform.GetChild(0).GetComponent<Text>();
        Assert.Equal("声望不足", text.text);
        Assert.True(group.alpha > 0 && group.alpha < 1);

        Variable.hint = "金币不足";
        hint.POPMove(); // ignored while it slides
        Assert.Equal("声望不足", text.text);

        // Over these 40 frames the hint must peak at y 0.3 and settle at y 0 with alpha 1. A
        // second POPMove call during the slide must leave the first text in place.
        float top = -1;
        for (int i = 0; i < 40; i++)
        {
            Host.Frame(0.01f);
            top = Math.Max(top, hint.transform.position.y);
        }
        Assert.Equal(0.3f, top, 3);
        Assert.Equal((0f, 1f), (hint.transform.position.y, group.alpha));

        Host.Run(0.01f, 0.8f); // holds a second
        Assert.True(hint.gameObject.activeSelf);
        Assert.Equal(1, group.alpha);
        Host.Run(0.01f, 1);
        Assert.Equal(0, group.alpha);
        Assert.False(hint.gameObject.activeSelf);
    }

    [Fact]
    public void BuffDropFallsThenOffersABuffAndReturnsToThePool()
    {
        GameObject drop = new GameObject("Buff");
        drop.transform.position = new Vector3(1, 3, 0);
        drop.AddComponent<BuffEvent>().Play(new Vector2(1, 3));
        // Each half-second frame moves the drop down one unit. At y 1 it must be inactive and
        // pooled, and POPBuff must be open showing a buff name from the table.
        Host.Frame(0.5f);
        Assert.Equal(2, drop.transform.position.y);
        Assert.True(drop.activeSelf);

        Host.Frame(0.5f);
        Assert.Equal(1, drop.transform.position.y);
        Assert.False(drop.activeSelf);
        Assert.Contains(drop, ZXResourceManager.Instance.pool);
        Assert.True(POPBuff.Ins.gameObject.activeSelf);
        string offered = POPBuff.Ins.transform.GetChild(0).GetComponent<Text>().text;
        Assert.Contains(DataList.BuffData, b => b.Name == offered);
    }
}
