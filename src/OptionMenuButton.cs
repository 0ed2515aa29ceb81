/*
 * MonoBehaviour whose Start and Update do nothing.
 */
using System;

[System.Serializable]
public class OptionMenuButton : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
