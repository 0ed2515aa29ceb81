/*
 * Start stores the current scene name in GetBackToPreviousSceneOnActivation.scene. OnActivate then
 * sets MenuGameVars.iSetupFor from whichever flags are ticked.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SetPreviousSceneForBackButton : MonoBehaviour
{
    public bool Training;

    public bool SchnellesSpiel;

    public bool Turnier;

    public virtual void Start()
    {
        GetBackToPreviousSceneOnActivation.scene = Application.loadedLevelName;
    }

    public virtual void OnActivate()
    {
        // The flags are checked in order, so if several are set, the last one wins; for example,
        // Training plus Turnier gives 3. If none is set, the value is left unchanged.
        if (Training)
            MenuGameVars.iSetupFor = 1;
        if (SchnellesSpiel)
            MenuGameVars.iSetupFor = 2;
        if (Turnier)
            MenuGameVars.iSetupFor = 3;
    }
}
