/*
 * Base with empty virtual Awake and mouse handlers, so subclasses override only the events they
 * need.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuButton : MonoBehaviour
{
    public virtual void Awake()
    {
    }

    public virtual void OnMouseEnter()
    {
    }

    public virtual void OnMouseDown()
    {
    }

    public virtual void OnMouseExit()
    {
    }

    public virtual void OnMouseUp()
    {
    }
}
