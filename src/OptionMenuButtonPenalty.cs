/*
 * Toggles MenuGameVars.oPenalty[TrSchTou] on each OnActivate and shows the on or off label, each
 * passed to Localization as a key.
 */
using System;

[System.Serializable]
public class OptionMenuButtonPenalty : AbstractOptionMenuButton
{
    public string on = "an";

    public string off = "aus";

    public int TrSchTou;

    public override void Start()
    {
        base.Start();
        SetText(!MenuGameVars.oPenalty[TrSchTou] ? off : on);
    }

    public virtual void OnActivate()
    {
        // The flag is flipped first, so the label shown afterward reflects the new state.
        MenuGameVars.oPenalty[TrSchTou] = !MenuGameVars.oPenalty[TrSchTou];
        SetText(!MenuGameVars.oPenalty[TrSchTou] ? off : on);
    }
}
