/*
 * Toggles MenuGameVars.oSimpleTrikots[TrSchTou] and shows the simple or normal label, each passed
 * to Localization as a key.
 */
using System;

[System.Serializable]
public class OptionMenuButtonTrikots : AbstractOptionMenuButton
{
    public string normal = "normal";

    public string simple = "einfach";

    public int TrSchTou;

    public override void Start()
    {
        base.Start();
        SetText(!MenuGameVars.oSimpleTrikots[TrSchTou] ? normal : simple);
    }

    public virtual void OnActivate()
    {
        // The flag is flipped first, so the label shown afterward reflects the new state.
        MenuGameVars.oSimpleTrikots[TrSchTou] = !MenuGameVars.oSimpleTrikots[TrSchTou];
        SetText(!MenuGameVars.oSimpleTrikots[TrSchTou] ? normal : simple);
    }
}
