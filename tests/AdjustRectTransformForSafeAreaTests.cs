/*
 * Checks that a started AdjustRectTransformForSafeArea fits the panel's vertical offsets to the
 * safe area in canvas units and keeps its horizontal ones.
 */
using UnityEngine;
using Xunit;
using ZaldaTix;

public class AdjustRectTransformForSafeAreaTests
{
    [Fact]
    public void StartFitsThePanelToANotchedScreenInCanvasUnits()
    {
        Screen.height = 2436;
        Screen.safeArea = new Rect(0, 102, 1125, 2202);
        var canvasObject = new GameObject();
        canvasObject.AddComponent<Canvas>().scaleFactor = 3;
        var panelObject = new GameObject();
        panelObject.AddComponent<RectTransform>().parent = canvasObject.transform;
        var panel = panelObject.AddComponent<AdjustRectTransformForSafeArea>();
        panel.RectT.offsetMin = new Vector2(10, 0);
        panel.RectT.offsetMax = new Vector2(-10, 0);

        Host.Start(panel);

        // The bottom inset of 102 px and the top inset of 2436 − (102 + 2202) = 132 px, each
        // divided by the scale factor 3, give 34 and 44. The y values are compared to three
        // decimal places.
        Assert.Equal(10, panel.RectT.offsetMin.x);
        Assert.Equal(34, panel.RectT.offsetMin.y, 3);
        Assert.Equal(-10, panel.RectT.offsetMax.x);
        Assert.Equal(-44, panel.RectT.offsetMax.y, 3);
    }
}
