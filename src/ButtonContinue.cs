/*
 * Records activation and calls Game.MakePause on CameraPosition once in LateUpdate.
 */
using UnityEngine;

public class ButtonContinue : MonoBehaviour {
	public bool o;

	public void OnActivate(){
		o =true;
	}
	
	void LateUpdate(){
		if(o==true){
			GameObject.Find("CameraPosition").GetComponent<Game>().MakePause();
			o=false;
		}
	}

}
