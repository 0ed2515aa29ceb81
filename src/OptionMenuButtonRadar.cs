/*
 * Cycles MenuGameVars.iRadar[TrSchTou] through levels and shows the current entry. Start assumes
 * the stored index is in range.
 */
using System;
using UnityEngine;

[System.Serializable]
public class OptionMenuButtonRadar : AbstractOptionMenuButton
{
    public string[] levels;

    public int TrSchTou;

    public override void Start()
    {
        base.Start();
        SetText(levels[MenuGameVars.iRadar[TrSchTou]]);
    }

    public virtual void OnActivate()
    {
        // Wraps to 0 after the last level.
        MenuGameVars.iRadar[TrSchTou] = (MenuGameVars.iRadar[TrSchTou] + 1) % levels.Length;
        SetText(levels[MenuGameVars.iRadar[TrSchTou]]);
    }
}
