/*
 * Cycles MenuGameVars.iKeyMouseJoy through positions and shows the current entry. Unlike its
 * sibling buttons, it repairs an out-of-range stored value.
 */
using System;
using UnityEngine;

[System.Serializable]
public class OptionMenuButtonJoystick : AbstractOptionMenuButton
{
    public string[] positions;

    public override void Start()
    {
        base.Start();
        // A stored value at or past the end, for example 3 with only 2 positions, falls back to 0
        // before it is shown.
        if (MenuGameVars.iKeyMouseJoy >= positions.Length)
            MenuGameVars.iKeyMouseJoy = 0;
        ChangeText();
    }

    public virtual void OnActivate()
    {
        // Wraps to 0 after the last position.
        MenuGameVars.iKeyMouseJoy = (MenuGameVars.iKeyMouseJoy + 1) % positions.Length;
        ChangeText();
    }

    private void ChangeText()
    {
        SetText(positions[MenuGameVars.iKeyMouseJoy]);
    }
}
