/*
 * On activation in tournament mode, writes a 0:5 score into Game.Spielstand, restores the time
 * scale to 1 and loads sceneTurnier; otherwise it just loads scene.
 */
using System;
using UnityEngine;

[Serializable]
public class ExecuteIfTurnierAbort : MonoBehaviour
{
    public string scene;
	
	public string sceneTurnier;

    public virtual void OnActivate()
    {
		if(MenuGameVars.oTurnier)
		{
			Game.Spielstand[0]=0;
			Game.Spielstand[1]=5;
			Time.timeScale = 1f;
            Application.LoadLevel(sceneTurnier);
		}
		else
            Application.LoadLevel(scene);
    }
}
