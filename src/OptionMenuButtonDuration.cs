/*
 * Cycles MenuGameVars.iDuration[TrSchTou] through durations and shows the current entry. Start
 * assumes the stored index is in range.
 */
using System;

[System.Serializable]
public class OptionMenuButtonDuration : AbstractOptionMenuButton
{
    public string[] durations;

    public int TrSchTou;

    public override void Start()
    {
        base.Start();
        SetText(durations[MenuGameVars.iDuration[TrSchTou]]);
    }

    public virtual void OnActivate()
    {
        // Wraps to 0 after the last duration.
        MenuGameVars.iDuration[TrSchTou] = (MenuGameVars.iDuration[TrSchTou] + 1) % durations.Length;
        SetText(durations[MenuGameVars.iDuration[TrSchTou]]);
    }
}
