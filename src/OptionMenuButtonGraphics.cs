/*
 * Cycles MenuGameVars.iGraphics through levels and shows the current entry. Start assumes the
 * stored index is in range.
 */
using System;

[System.Serializable]
public class OptionMenuButtonGraphics : AbstractOptionMenuButton
{
    public string[] levels;

    public override void Start()
    {
        base.Start();
        SetText(levels[MenuGameVars.iGraphics]);
    }

    public virtual void OnActivate()
    {
        // Wraps to 0 after the last level.
        MenuGameVars.iGraphics = (MenuGameVars.iGraphics + 1) % levels.Length;
        SetText(levels[MenuGameVars.iGraphics]);
    }
}
