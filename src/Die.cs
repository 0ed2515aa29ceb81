using UnityEngine;

/// <summary>
/// Follows AttachedTo every frame and destroys its own object dieAfterSecs after Awake.
/// </summary>
[System.Serializable]
public class Die : MonoBehaviour {

    public Transform AttachedTo;

    public float dieAfterSecs;

    public Die()
    {
      dieAfterSecs = 1.5f;
    }

	// Use this for initialization
	public new void Awake () {
        Destroy(gameObject, dieAfterSecs);
	}

	// Update is called once per frame
	public new void Update () {
        // AttachedTo must stay alive for the whole lifetime, or this line fails every frame.
        transform.position = AttachedTo.position;
	}
}
