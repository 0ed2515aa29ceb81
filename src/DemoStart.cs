/*
 * Sets the first text mesh's message when the scene starts. A key-remap hint or an update notice
 * is chosen first; otherwise a demo goal-rule notice is shown, worded by
 * MenuGameVars.oDemoEndFirstGoal. Each message is in English when MenuGameVars.iLanguage is 0 and
 * in German for any other value.
 */
using System;
using UnityEngine;

[Serializable]
public class DemoStart : MonoBehaviour
{
    public TextMesh[] Txt;

    public bool UpdateText;

    public bool RemapText;

    public virtual void Start()
    {
        // RemapText takes priority over UpdateText, and both override the demo notice. Txt must
        // hold at least one mesh, since index 0 is always written.
        if (RemapText)
        {
            if (MenuGameVars.iLanguage == 0)
            {
                Txt[0].text = "use 0-9 and a-z\nexcept of the following keys:\na, s, d, w!";
            }
            else
            {
                Txt[0].text = "Verwendes Sie 0-9 und a-z\nmit Ausnahme von:\na, s, d, w!";
            }
        }
        else if (UpdateText)
        {
            if (MenuGameVars.iLanguage == 0)
            {
                Txt[0].text = "An Update is\navailable. Click\nonto right button\nto download!";
            }
            else
            {
                Txt[0].text = "Ein Update ist\nverfügbar. Rechts\nklicken, um\nzu aktualisieren!";
            }
        }
        else if (MenuGameVars.iLanguage == 0)
        {
            if (MenuGameVars.oDemoEndFirstGoal)
            {
                Txt[0].text = "In the Demo a\ngame ends at\nthe first goal!";
            }
            else
            {
                Txt[0].text = "In the Demo only\nthe first goal\nwill count!";
            }
        }
        else if (MenuGameVars.oDemoEndFirstGoal)
        {
            Txt[0].text = "In der Demo\nendet ein Spiel\nbeim ersten Tor!";
        }
        else
        {
            Txt[0].text = "In der Demo wird\nnur das erste\nTor gezählt!";
        }
        // The copy happens only when the array holds exactly two meshes; any mesh beyond the first
        // two is never written.
        if (Txt.Length == 2)
        {
            Txt[1].text = Txt[0].text;
        }
    }
}
