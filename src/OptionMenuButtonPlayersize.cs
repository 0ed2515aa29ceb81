/*
 * Cycles MenuGameVars.iPlayersize through sizes and shows the current entry. Start assumes the
 * stored index is in range.
 */
using System;

[System.Serializable]
public class OptionMenuButtonPlayersize : AbstractOptionMenuButton
{
    public string[] sizes;

    public override void Start()
    {
        base.Start();
        SetText(sizes[MenuGameVars.iPlayersize]);
    }

    public virtual void OnActivate()
    {
        // Wraps to 0 after the last size.
        MenuGameVars.iPlayersize = (MenuGameVars.iPlayersize + 1) % sizes.Length;
        SetText(sizes[MenuGameVars.iPlayersize]);
    }
}
