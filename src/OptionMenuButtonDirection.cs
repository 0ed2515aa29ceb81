/*
 * Cycles MenuGameVars.iDirection[TrSchTou] through directions and shows the current entry. Start
 * assumes the stored index is in range.
 */
using System;

[System.Serializable]
public class OptionMenuButtonDirection : AbstractOptionMenuButton
{
    public string[] directions;

    public int TrSchTou;

    public override void Start()
    {
        base.Start();
        SetText(directions[MenuGameVars.iDirection[TrSchTou]]);
    }

    public virtual void OnActivate()
    {
        // Wraps to 0 after the last entry; with 2 directions the value alternates 0, 1, 0.
        MenuGameVars.iDirection[TrSchTou] = (MenuGameVars.iDirection[TrSchTou] + 1) % directions.Length;
        SetText(directions[MenuGameVars.iDirection[TrSchTou]]);
    }
}
