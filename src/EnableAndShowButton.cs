/*
 * On activation, loads a scene when one of the configured conditions matches the current game
 * mode. Otherwise it activates the ShowButtons objects and deactivates the HideButtons objects,
 * children included.
 */
using System;
using UnityEngine;

[Serializable]
public class EnableAndShowButton : MonoBehaviour
{
    public GameObject[] ShowButtons;

    public GameObject[] HideButtons;

    public string scene;

	public string sceneIfTurnier;

	public bool ifTraining;

	public bool ifNormal;

	public bool ifFullTimeOver;

    public virtual void OnActivate()
    {
        // A scene loads only if scene is non-empty and one of these holds: ifTraining in training
        // mode, ifFullTimeOver with Game.iAction at 0, or ifNormal in neither training nor
        // tournament mode.
        if (scene.Length > 0 && ((((ifTraining && MenuGameVars.oTraining) || (ifFullTimeOver && Game.iAction == 0)) || (ifNormal && !MenuGameVars.oTraining && !MenuGameVars.oTurnier) )))
        {
			// In a tournament with sceneIfTurnier set, that scene is loaded instead, and the time
			// scale is restored to 1 first.
			if(MenuGameVars.oTurnier && sceneIfTurnier.Length > 0)
			{
				Time.timeScale = 1f;
                Application.LoadLevel(sceneIfTurnier);
			}
			else 
			{
                Application.LoadLevel(scene);
			}
            return;
        }
        // Showing runs before hiding, so an object listed in both arrays ends up hidden.
        int i = 0;
		GameObject[] showButtons;
        for (showButtons=ShowButtons; i < showButtons.Length; i++)
        {
            showButtons[i].SetActiveRecursively(true);
        }
		for (int j=0; j < HideButtons.Length; j++)
        {
            HideButtons[j].SetActiveRecursively(false);
        }
    }
}
