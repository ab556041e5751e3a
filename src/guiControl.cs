using UnityEngine;

public class guiControl : MonoBehaviour
{
    public static float ydashval;
    public static float zval;

    /// <summary>
    /// Sets ydashval and zval from an element's art size against the layout, so that
    /// Screen.width / ydashval by Screen.width / zval is its art size on a screen as wide as the
    /// layout, and scales both sides with the screen's width on any other.
    /// </summary>
    public static void buttoncalculations(float width, float height, float layoutWidth, float layoutHeight)
    {
        ydashval = layoutWidth / width;
        zval = layoutWidth / height;
    }
}
