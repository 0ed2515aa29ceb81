/*
 * Moves the plane row to index times -width and toggles the end objects.
 */
using UnityEngine;

[System.Serializable]
public class InstructionPlaneHolder : MonoBehaviour {

	public float width = 100;
	public int planeCount = 3;
	int index;
	public GameObject left;
	public GameObject right;

	public virtual void Move (int by) {
		// Adding planeCount keeps the sum non-negative for the modulo: with 3 planes, index 0
		// moved by -1 becomes 2.
		index += by + planeCount;
		index %= planeCount;
		var target = index * -width;
		var position = transform.position;
		position.x = target;
		transform.position = position;
		left.SetActiveRecursively(index > 0);
		right.SetActiveRecursively(index < planeCount - 1);
	}
}
