using System;
using UnityEngine;
[System.Serializable]
public class MobileInGameEscapeHideShowButtons : MonoBehaviour
{
	public string scene="";

	public virtual void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{//Delete key or X also possible if wanted:
			// An empty scene name quits the application instead of loading a level.
			if(scene==string.Empty){
				Application.Quit();
			}else{
				Application.LoadLevel(scene);
			}
		}
	}
}
