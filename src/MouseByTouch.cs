/*
 * Exists only in mobile mode: Awake destroys this component otherwise. The helper sends a named
 * message to a collider's GameObject without requiring a receiver.
 */
using UnityEngine;

[System.Serializable]
public class MouseByTouch : MonoBehaviour
{
    private Collider overCollider;

    private Collider downCollider;

    public virtual void Awake()
    {
        if (!MenuGameVars.oMobile)
            UnityEngine.Object.Destroy(this);
    }

    private void SendMessage(Collider c, string message)
    {
        c.SendMessage(message, SendMessageOptions.DontRequireReceiver);
    }
}
