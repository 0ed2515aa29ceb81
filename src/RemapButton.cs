/*
 * Passes RemapNo to the RemapMain on CameraPosition when activated; 0 resets the keys, and 1 to 4
 * pick the key to remap.
 */
using UnityEngine;

[System.Serializable]
public class RemapButton : MonoBehaviour {
	public int RemapNo;
	public virtual void Update(){
		
	}
	public virtual void OnActivate() {
		GameObject.Find("CameraPosition").GetComponent<RemapMain>().NewInit(RemapNo);
	}
}
