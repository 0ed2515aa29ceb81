/*
 * On activation, loads sceneMobile when MenuGameVars.oMobile is set and scene otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadSceneOnActivationButAnotherOnMobile : MonoBehaviour
{
    public string scene;
    public string sceneMobile;
    public virtual void OnActivate()
    {
        Application.LoadLevel((!MenuGameVars.oMobile) ? scene : sceneMobile);
    }
}
