/*
 * On activation, moves the chooser one step right (+1) or left (-1).
 */
using System;
using UnityEngine;

[Serializable]
public class TeamChooserChangerButton : MonoBehaviour
{
    public TeamChooser chooser;

    public bool right;

    public virtual void OnActivate()
    {
        chooser.Move((!right) ? (-1) : (1));
    }
}
