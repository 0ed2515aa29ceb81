/*
 * Opens url through Application.OpenURL when OnActivate is received; url defaults to an empty
 * string.
 */
using System;
using UnityEngine;

[System.Serializable]
public class OpenURLOnActivation : MonoBehaviour
{
    public string url;

    public OpenURLOnActivation()
    {
        url = String.Empty;
    }

    public virtual void OnActivate()
    {
        Application.OpenURL(url);
    }
}
