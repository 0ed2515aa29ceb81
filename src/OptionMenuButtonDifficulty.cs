/*
 * Cycles MenuGameVars.iDifficulty[TrSchTou] through levels on each OnActivate and shows the
 * matching entry. Start needs the stored index to be below levels.Length.
 */
using System;
using UnityEngine;

[System.Serializable]
public class OptionMenuButtonDifficulty : AbstractOptionMenuButton
{
    public string[] levels;

    public int TrSchTou;

    public override void Start()
    {
        base.Start();
        SetText(levels[MenuGameVars.iDifficulty[TrSchTou]]);
    }

    public virtual void OnActivate()
    {
        // The index wraps to 0 after the last entry; with 3 levels, 2 becomes (2+1)%3 = 0.
        MenuGameVars.iDifficulty[TrSchTou] = (MenuGameVars.iDifficulty[TrSchTou] + 1) % levels.Length;
        SetText(levels[MenuGameVars.iDifficulty[TrSchTou]]);
    }
}
