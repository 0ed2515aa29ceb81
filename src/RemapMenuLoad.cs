/*
 * Loads the configured scene when the K key is released.
 */
using UnityEngine;

[System.Serializable]
public class RemapMenuLoad : MonoBehaviour {
	public string scene;
	public virtual void Update () {
		if(Input.GetKeyUp("k")) Application.LoadLevel(scene); 
	}
}
