/*
 * Snapshots the graphics level and resolution index when the scene starts. On activation it
 * applies a changed resolution on non-web, non-mobile builds and a changed quality level, then
 * loads scene. Start must run before the options menu changes MenuGameVars, or no change is
 * detected.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadSceneOnActivationSwitchGraphics : MonoBehaviour
{
    public string scene;
    private int iGraphicsLevel;
    private int iResoTemp;
    public virtual void Start()
    {
        iGraphicsLevel = MenuGameVars.iGraphics;		
		iResoTemp=MenuGameVars.iReso;
    }
    public virtual void OnActivate()
    { 
		if (!MenuGameVars.oWeb && !MenuGameVars.oMobile && MenuGameVars.iReso != iResoTemp)
		{
			// Reso stores width and height pairs at 2*iReso and 2*iReso+1. A negative width means
			// fullscreen; for example, -1280 and 720 give 1280x720 fullscreen and a reset of the
			// camera aspect.
			if (MenuGameVars.Reso[MenuGameVars.iReso * 2] < 0)
            {
				Screen.SetResolution(-MenuGameVars.Reso[MenuGameVars.iReso * 2], MenuGameVars.Reso[MenuGameVars.iReso * 2 + 1], true);
				Camera.main.ResetAspect();
			}
			else
            {
				Screen.SetResolution(MenuGameVars.Reso[MenuGameVars.iReso * 2], MenuGameVars.Reso[MenuGameVars.iReso * 2 + 1], false);
			}
		}
        // On mobile, graphics values 0-2 map to quality levels 0-2; elsewhere they map to 3-5. Any
        // other value leaves the quality level unchanged.
        if (iGraphicsLevel != MenuGameVars.iGraphics)
        {
            iGraphicsLevel = MenuGameVars.iGraphics;
            if (MenuGameVars.oMobile)
            {
                if (MenuGameVars.iGraphics == 0)
                    QualitySettings.SetQualityLevel(0, true);
                if (MenuGameVars.iGraphics == 1)
                    QualitySettings.SetQualityLevel(1, true);
                if (MenuGameVars.iGraphics == 2)
                    QualitySettings.SetQualityLevel(2, true);
            }
            else
            {
                if (MenuGameVars.iGraphics == 0)
                    QualitySettings.SetQualityLevel(3, true);
                if (MenuGameVars.iGraphics == 1)
                    QualitySettings.SetQualityLevel(4, true);
                if (MenuGameVars.iGraphics == 2)
                    QualitySettings.SetQualityLevel(5, true);
            }
        }
        Application.LoadLevel(scene);
    }
}
