/*
 * Calls Application.Quit when OnActivate is received.
 */
using System;
using UnityEngine;

[System.Serializable]
public class QuitOnActivation : MonoBehaviour
{
    public virtual void OnActivate()
    {
        Application.Quit();
    }
}
