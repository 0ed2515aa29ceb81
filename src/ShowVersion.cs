/*
 * Writes MenuGameVars.sVersion into every TextMesh on this object and its children at start.
 */
using UnityEngine;

[System.Serializable]
public class ShowVersion : MonoBehaviour {

	public virtual void Start () {
		TextMesh[] a = GetComponentsInChildren<TextMesh>();
		int x; for(x=0; x<a.Length; x++){a[x].text = MenuGameVars.sVersion;}
	}
}
