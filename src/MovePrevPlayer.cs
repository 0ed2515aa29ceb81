/*
 * Shifts this object sideways by MoveX units at start, but only while a tournament is in progress.
 */
using UnityEngine;

[System.Serializable]
public class MovePrevPlayer : MonoBehaviour {
	public int MoveX = -2;
	public virtual void Start () {
		if(MenuGameVars.oTurnierInProgress){
			Vector3 pos = transform.position;
						pos.x = transform.position.x+MoveX;
			transform.position = pos;
		}
	}
}
