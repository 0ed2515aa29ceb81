/*
 * Destroys its GameObject when any ticked flag matches the state in MenuGameVars, checking in
 * Awake or Start as doAtAwake chooses.
 */
using UnityEngine;

[System.Serializable]
public class DestroyButton : MonoBehaviour {

	public bool destroyDemo;
	public bool destroySplash;
	public bool destroyFullversion;
	public bool destroyMobile;
	public bool destroyWeb;
	public bool destroyPC;
	public bool destroyNotTIP;
	public bool destroyNoUpdate;
	public bool doAtAwake;
	bool oDestroy;

	public virtual void Awake () {
		// Awake runs before Start, so doAtAwake removes the object earlier.
		if (doAtAwake)
			DestroyMe();
	}
	public virtual void Start () {
		if (!doAtAwake)
			DestroyMe();
	}
	
	public virtual void DestroyMe () {
		// Each check only sets oDestroy, so the checks combine as OR: destroyDemo together with
		// oDemo true is enough on its own.
		if (destroySplash && MenuGameVars.DemoSplashScreen.Length > 0)
			oDestroy = true;
		if (destroyDemo && MenuGameVars.oDemo)
			oDestroy = true;
		if (destroyFullversion && !MenuGameVars.oDemo)
			oDestroy = true;
		if (destroyMobile && MenuGameVars.oMobile)
			oDestroy = true;
		if (destroyWeb && MenuGameVars.oWeb)
			oDestroy = true;
		if (destroyPC && MenuGameVars.oPC)
			oDestroy = true;
		if (destroyNotTIP && !MenuGameVars.oTurnierInProgress)
			oDestroy = true;
		if (destroyNoUpdate && !MenuGameVars.oUpdateAvailable)
			oDestroy = true;
		if (oDestroy)
			Destroy(gameObject);
	}
}
