/*
 * At start, deactivates this object and its children when the tournament-in-progress flag equals
 * TIP.
 */
using System;
using UnityEngine;

[Serializable]
public class HideButton : MonoBehaviour
{
    public bool TIP;

    public virtual void Start()
    {
        if (MenuGameVars.oTurnierInProgress == TIP)
        {
            gameObject.SetActiveRecursively(false);
        }
    }
}
