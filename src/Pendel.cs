using System;
using UnityEngine;
[System.Serializable]
public class Pendel : MonoBehaviour
{
	public float speed=1;//for users.
	public float range=6;
	float f;

	public virtual void Update()
	{
		// f is kept within one full sine period of 2 pi so it never grows without end.
		f+=(Time.deltaTime*speed);if(f>6.2831855f){f-=6.2831855f;}
		// Only the z part of the quaternion is set, so range divides the swing: range 6 gives at
		// most 1/6.
		Quaternion rotation=transform.localRotation;rotation.z=(Mathf.Sin(f)/range);transform.localRotation=rotation;
	}
}
