/*
 * Shows hint 2 or 3 while Game.iAction is 100, as chosen by Game's allow and show flags, and hides
 * it otherwise. StartShow turns on Objekt, selects a quarter of its texture and starts a short
 * intro animation that Update runs; StartShowMini only resizes PlayerSteuerbar. FallAsleep undoes
 * both.
 */
using UnityEngine;

[System.Serializable]
public class Hints : MonoBehaviour
{
	public Texture[] Texturen;
	public GameObject Objekt;
	public GameObject PlayerSteuerbar;
	/// <summary>
	/// Start time set by StartShow. Update animates only while it is above 0, so the mini form and
	/// FallAsleep's -1 leave Objekt still.
	/// </summary>
	float startZeit;
	/// <summary>
	/// Number of the shown hint, -1 for none. It also selects the texture quarter, so hint 2 starts
	/// at offset 0.5 and hint 3 at 0.75.
	/// </summary>
	int activeNr;

	public Hints(){
		activeNr=-1;
	}

	public void Init ()
	{
		Vector3 NewPosition;
		if (Game.iPlayerDirectionUp == -1) {
			NewPosition = Objekt.transform.position;
			NewPosition.z = 0;
			Objekt.transform.position = NewPosition;
		} else {
			NewPosition = Objekt.transform.position;
			NewPosition.z = -13.5f;
			Objekt.transform.position = NewPosition;
		}
		activeNr=-1;
		FallAsleep(-1);
		Objekt.GetComponent<Renderer>().material.mainTexture=Texturen[MenuGameVars.iLanguage];
		enabled=true;
	}

	public void StartShowMini(int val)
	{
		if (val==2)
			PlayerSteuerbar.transform.localScale=new Vector3(4.75f,4,4.75f);
		else
			PlayerSteuerbar.transform.localScale=new Vector3(5.5f,4,5.5f);
		activeNr=val;
		enabled=true;
	}

	public void StartShow(int val)
	{
		float offsetY;
		if (val==2)
			PlayerSteuerbar.transform.localScale=new Vector3(4.75f,4,4.75f);
		else
			PlayerSteuerbar.transform.localScale=new Vector3(5.5f,4,5.5f);
		Objekt.transform.localScale=new Vector3(40,1,5);
		offsetY = 0.25f * val;
		Vector2 NewOffset;
		NewOffset = Objekt.GetComponent<Renderer>().material.mainTextureOffset;
		NewOffset.y = offsetY;
		Objekt.GetComponent<Renderer>().material.mainTextureOffset = NewOffset;
		Objekt.GetComponent<Renderer>().enabled=true;
		startZeit=Time.time;
		activeNr=val;
		enabled=true;
	}

	public void Update()
	{
		if (Game.iAction != 100) {
			if (activeNr > -1)
				FallAsleep (activeNr);
		} else {
			// Checking activeNr keeps a showing hint from restarting its animation every frame.
			if (Game.oAllowFlanke && activeNr != 2)
				if (Game.oShowFlanke)
					StartShow (2);
				else
					StartShowMini (2);
			if (Game.oAllowEasyGoal && activeNr != 3)
				if (Game.oShowEasyGoal)
					StartShow (3);
				else
					StartShowMini (3);
			if (activeNr == 2 && !Game.oAllowFlanke)
				FallAsleep (2);
			if (activeNr == 3 && !Game.oAllowEasyGoal)
				FallAsleep (3);

			// For 0.125 s, alpha climbs as zeit*2, width shrinks from 40 by 160 per second, and
			// the offset slides by up to a quarter. At zeit 0.1 that gives alpha 0.2, width 24 and
			// offset 0.6 for hint 2. Afterwards it holds alpha 0.5 and width 20.
			if (startZeit > 0) {
				float zeit = Time.time - startZeit;
				if (zeit > 0.125f) {
					Color AlphaAlt;
					AlphaAlt=Objekt.GetComponent<Renderer>().material.color;
					AlphaAlt.a=0.5f;
					Objekt.GetComponent<Renderer>().material.color=AlphaAlt;
					Vector3 NewScale;
					NewScale = Objekt.transform.localScale;
					NewScale.x = 20;
					Objekt.transform.localScale = NewScale;
				} else {
					Color AlphaAlt;
					AlphaAlt=Objekt.GetComponent<Renderer>().material.color;
					AlphaAlt.a=zeit*2;
					Objekt.GetComponent<Renderer>().material.color=AlphaAlt;
					float breite;
					float offsetY;
					Vector3 NewScale;
					Vector2 NewOffset;
					breite=40-zeit*160;
					NewScale = Objekt.transform.localScale;
					NewScale.x = breite;
					Objekt.transform.localScale = NewScale;
					offsetY=0.25f*(activeNr)+(Mathf.Min(1,zeit*4)/4);
					NewOffset = Objekt.GetComponent<Renderer>().material.mainTextureOffset;
					NewOffset.y = offsetY;
					Objekt.GetComponent<Renderer>().material.mainTextureOffset = NewOffset;
				}
			}
		}
	}

	/// <summary>
	/// Acts only for the active hint, or for -1, which clears any hint; PlayerSteuerbar returns to
	/// scale 4.
	/// </summary>
	public void FallAsleep(int val)
	{
		if (activeNr == val || val == -1) {
			activeNr = -1;
			startZeit = -1;
			Objekt.GetComponent<Renderer>().enabled = false;
			PlayerSteuerbar.transform.localScale = new Vector3 (4, 4, 4);
		}
	}
}
