/*
 * Loads the scene named in the inspector when OnActivate is called.
 */
using UnityEngine;

[System.Serializable]
public class LoadSceneOnActivation : MonoBehaviour {

	public string scene;
	public virtual void OnActivate () {
		Application.LoadLevel(scene);
	}
}
