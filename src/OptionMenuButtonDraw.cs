/*
 * Cycles MenuGameVars.iDraw through settings and shows the current entry. Start assumes the stored
 * index is in range.
 */
using System;

[System.Serializable]
public class OptionMenuButtonDraw : AbstractOptionMenuButton
{
    public string[] settings;

    public override void Start()
    {
        base.Start();
        SetText(settings[MenuGameVars.iDraw]);
    }

    public virtual void OnActivate()
    {
        // Wraps to 0 after the last setting.
        MenuGameVars.iDraw = (MenuGameVars.iDraw + 1) % settings.Length;
        SetText(settings[MenuGameVars.iDraw]);
    }
}
