/*
 * On activation, steps the holder one plane right or left.
 */
using UnityEngine;

[System.Serializable]
public class InstructionPlaneMover : MonoBehaviour {

	public InstructionPlaneHolder holder;
	public bool right;
	public virtual void  OnActivate () {
		holder.Move(right ? 1 : -1);
	}
}
