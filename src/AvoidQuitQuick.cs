/*
 * Cancels every quit request until MenuGameVars.oAllowQuitNow is true.
 */
using UnityEngine;

public class AvoidQuitQuick : MonoBehaviour {
    void OnApplicationQuit(){
		if(!MenuGameVars.oAllowQuitNow){Application.CancelQuit();}
	}

}
