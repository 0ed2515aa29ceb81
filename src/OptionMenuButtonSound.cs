/*
 * Toggles the global MenuGameVars.oSound flag and shows the on or off label. Hover buttons check
 * the same flag before playing sounds.
 */
using System;

[System.Serializable]
public class OptionMenuButtonSound : AbstractOptionMenuButton
{
    public string on = "an";
    public string off = "aus";

    public override void Start()
    {
        base.Start();
        SetText(!MenuGameVars.oSound ? off : on);
    }

    public virtual void OnActivate()
    {
        // The flag is flipped first, so the label shown afterward reflects the new state.
        MenuGameVars.oSound = !MenuGameVars.oSound;
        SetText(!MenuGameVars.oSound ? off : on);
    }
}
