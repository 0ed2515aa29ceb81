/*
 * Cycles MenuGameVars.iTactics[TrSchTou] through tactics and shows the current entry. Start
 * assumes the stored index is in range.
 */
using System;
using UnityEngine;

[System.Serializable]
public class OptionMenuButtonTactics : AbstractOptionMenuButton
{
    public string[] tactics;

    public int TrSchTou;

    public override void Start()
    {
        base.Start();
        SetText(tactics[MenuGameVars.iTactics[TrSchTou]]);
    }

    public virtual void OnActivate()
    {
        // With oAlwaysDefTactics set, the index steps by 2. With 4 tactics, starting at 0 gives 0,
        // 2, 0; with 5 tactics it gives 0, 2, 4, 1, 3.
        if (MenuGameVars.oAlwaysDefTactics)
            MenuGameVars.iTactics[TrSchTou] = (MenuGameVars.iTactics[TrSchTou] + 2) % tactics.Length;
        else
            MenuGameVars.iTactics[TrSchTou] = (MenuGameVars.iTactics[TrSchTou] + 1) % tactics.Length;
        SetText(tactics[MenuGameVars.iTactics[TrSchTou]]);
    }
}
