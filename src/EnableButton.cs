/*
 * While a tournament is in progress, disables this object's collider so it can't be clicked, and
 * tints ChangeColor's material red if it is assigned.
 */
using System;
using UnityEngine;

[Serializable]
public class EnableButton : MonoBehaviour
{
    public GameObject ChangeColor;

    public virtual void Start()
    {
        if (MenuGameVars.oTurnierInProgress)
        {
            gameObject.GetComponent<Collider>().enabled = false;
            if (ChangeColor)
            {
                ChangeColor.GetComponent<Renderer>().material.color = new Color(1f, 0.2f, 0.2f, 1f);
            }
        }
    }
}
