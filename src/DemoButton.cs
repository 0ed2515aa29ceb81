/*
 * In demo builds, strips the MenuButton and reddens the child text; always removes itself.
 */
using UnityEngine;

[System.Serializable]
public class DemoButton : MonoBehaviour {

	public virtual void Start () {
		if (MenuGameVars.oDemo) {
			Destroy(GetComponent<MenuButton>());
			GetComponentInChildren<TextMesh>().GetComponent<Renderer>().material.color = Color.red;
		}
		Destroy(this);
	}

}
