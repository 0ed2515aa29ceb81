/*
 * Cycles MenuGameVars.iHelp[TrSchTou] through levels and shows the current entry. Start assumes
 * the stored index is in range.
 */
using System;
using UnityEngine;

[System.Serializable]
public class OptionMenuButtonHelp : AbstractOptionMenuButton
{
    public string[] levels;

    public int TrSchTou;

    public override void Start()
    {
        base.Start();
        SetText(levels[MenuGameVars.iHelp[TrSchTou]]);
    }

    public virtual void OnActivate()
    {
        // Wraps to 0 after the last level.
        MenuGameVars.iHelp[TrSchTou] = (MenuGameVars.iHelp[TrSchTou] + 1) % levels.Length;
        SetText(levels[MenuGameVars.iHelp[TrSchTou]]);
    }
}
