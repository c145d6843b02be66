// A plain stand-in for the AdMob banner plug-in, an ad service that is not rebuilt here: it reaches no
// network and shows no ad. It keeps the margins and rules it is given, and showBanner prints where the
// banner would be shown.
using System;
using UnityEngine;

public class AdmobVNTIS : MonoBehaviour
{
    public enum Rules { ALIGN_PARENT_BOTTOM }

    private float marginX, marginY;
    private Rules[] rules = new Rules[0];

    public void setMargins(float x, float y)
    {
        marginX = x;
        marginY = y;
    }

    public void setRules(Rules[] rules, int count) => this.rules = rules[..count];

    public void showBanner() => Console.WriteLine($"ad banner shown: {string.Join(", ", rules)}, margins {marginX} {marginY}");
}
