// A small replacement for the coloured GUI skin helper, which is not here: one GUISkin whose label,
// button and box styles take the two colours given to UpdateGuiColors.
using UnityEngine;

public class ColoredGUISkin
{
    public static ColoredGUISkin Instance = new ColoredGUISkin();
    public static GUISkin Skin = new GUISkin();

    public void UpdateGuiColors(Color textColor, Color backgroundColor)
    {
        foreach (var style in new[] { Skin.label, Skin.button, Skin.box })
        {
            style.textColor = textColor;
            style.backgroundColor = backgroundColor;
        }
    }
}
