/*
 * OnActivate loads the scene named by a static field, default menu.
 */
using UnityEngine;

[System.Serializable]
public class GetBackToPreviousSceneOnActivation : MonoBehaviour {

	public static string scene = "menu";
	public virtual void OnActivate () {
		Application.LoadLevel(scene);
	}
}
