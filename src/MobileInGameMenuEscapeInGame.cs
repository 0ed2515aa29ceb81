using System;
using UnityEngine;
[System.Serializable]
public class MobileInGameMenuEscapeInGame : MonoBehaviour
{
	/// <summary>
	/// Opens the pause through the Game component on CameraPosition; that object must exist in the
	/// scene.
	/// </summary>
	public virtual void LateUpdate()//LateUpdate damit das Spiel zuerst berraeschen kann (z.B. den Frame bei RundenSchnellstart zeichnen kann)
	{
		if(Input.GetKeyDown(KeyCode.Escape))//Delete key or X also possible if wanted:
			GameObject.Find("CameraPosition").GetComponent<Game>().MakePause();
	}
}
