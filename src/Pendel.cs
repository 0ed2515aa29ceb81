using System;
using UnityEngine;
[System.Serializable]
public class Pendel : MonoBehaviour
{
	public float speed=1;//for users.
	public float range=6;
	float phase;

	public virtual void Update()
	{
		// phase is kept within one full sine period of 2 pi so it never grows without end.
		phase+=(Time.deltaTime*speed);if(phase>Mathf.PI*2f){phase-=Mathf.PI*2f;}
		// Only the z part of the quaternion is set, so range divides the swing: range 6 gives at
		// most 1/6.
		Quaternion rotation=transform.localRotation;rotation.z=(Mathf.Sin(phase)/range);transform.localRotation=rotation;
	}
}
