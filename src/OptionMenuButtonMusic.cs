/*
 * Cycles MenuGameVars.iMusic through levels and shows the current entry; MenuMusicPlayer applies
 * the new value on its next Update.
 */
using System;

[System.Serializable]
public class OptionMenuButtonMusic : AbstractOptionMenuButton
{
    public string[] levels;

    public override void Start()
    {
        base.Start();
        SetText(levels[MenuGameVars.iMusic]);
    }

    public virtual void OnActivate()
    {
        // Wraps to 0 after the last level; level 0 silences the music player.
        MenuGameVars.iMusic = (MenuGameVars.iMusic + 1) % levels.Length;
        SetText(levels[MenuGameVars.iMusic]);
    }
}
