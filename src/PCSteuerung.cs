/*
 * Removes this component in mobile mode; otherwise it stays and its Update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class PCSteuerung : MonoBehaviour
{
    public virtual void Start()
    {
        if (MenuGameVars.oMobile)
            Object.Destroy(this);
    }

    public virtual void Update()
    {
    }
}
