/*
 * Fires OnActivate once on press, then repeatedly while the button is held.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MenuButtonWithHold : MenuButton
{
    public float holdDelay = 1f;

    public float holdPeriod = 0.5f;

    /// <summary>
    /// A negative value means not held; OnMouseUp resets it to -1.
    /// </summary>
    private float holdTime = -1f;

    public override void OnMouseUp()
    {
        holdTime = -1;
    }

    public override void OnMouseDown()
    {
        Activate();
        holdTime = 0;
    }

    public virtual void Update()
    {
        if (holdTime < 0)
            return ;
        holdTime += Time.deltaTime;
        // With holdDelay 1 and holdPeriod 0.5, the first repeat fires at 1.5 s. Subtracting the
        // period leaves 1.0, so later repeats come every 0.5 s.
        if (holdTime < holdDelay + holdPeriod)
            return ;
        holdTime -= holdPeriod;
        Activate();
    }

    private void Activate()
    {
        SendMessage("OnActivate", SendMessageOptions.DontRequireReceiver);
    }
}
