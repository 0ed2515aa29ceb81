/*
 * When not in demo mode and ShowRegName is set, writes the registered name with an English or
 * German label into every child TextMesh.
 */
using UnityEngine;

[System.Serializable]
public class ShowRegName : MonoBehaviour {
	public virtual void Start () {
		if(!MenuGameVars.oDemo && MenuGameVars.ShowRegName){
			TextMesh[] a = GetComponentsInChildren<TextMesh>();
			int x; for(x=0; x<a.Length; x++){
				if(MenuGameVars.iLanguage==0)a[x].text = "Registered to: " + MenuGameVars.RegName;
				else a[x].text = "Registriert auf: " + MenuGameVars.RegName;
			}
		}
	}
}
