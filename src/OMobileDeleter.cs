/*
 * Start destroys deleteWhenMobile in mobile mode and deleteWhenNotMobile otherwise, keeping the
 * object for the current mode.
 */
using System;
using UnityEngine;

[System.Serializable]
public class OMobileDeleter : MonoBehaviour
{
    public GameObject deleteWhenMobile;

    public GameObject deleteWhenNotMobile;

    public virtual void Start()
    {
        UnityEngine.Object.Destroy((!MenuGameVars.oMobile ? deleteWhenNotMobile : deleteWhenMobile));
    }
}
