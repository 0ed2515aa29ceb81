/*
 * Shows a goal or halftime banner that grows in from large, holds, then fades out and hides
 * itself. A start call resets scale, texture row and start time and enables the component. Update
 * then animates by elapsed time until FallAsleep hides the renderer and disables the component
 * again. startZeit doubles as the running flag: it holds the start time while running and -1 once
 * asleep.
 */
using UnityEngine;

[System.Serializable]
public class GOAL : MonoBehaviour{
	public Texture[] Texturen;
	public GameObject Objekt;
	public ParticleSystem ParticleGoal;
	
	float startZeit;
	bool oHalftime=false;
	
	public virtual void Init () {
		FallAsleep();
		Objekt.GetComponent<Renderer>().material.mainTexture = Texturen[MenuGameVars.iLanguage];
	}
	
	
	public virtual void EmitCupParticle () {
		ParticleGoal.Stop();
		ParticleGoal.startSpeed = 30;
		ParticleGoal.startSize = 4;
		ParticleGoal.maxParticles = 250;
		ParticleGoal.Play();
	}
	
	
	public virtual void StartShow (bool teamOne) {
		oHalftime = false;
		enabled = true;
		Objekt.transform.localScale = new Vector3(0,1,0);
		Vector2 offset = Objekt.GetComponent<Renderer>().material.mainTextureOffset;
		offset.y = 0;
		Objekt.GetComponent<Renderer>().material.mainTextureOffset = offset;
		Objekt.GetComponent<Renderer>().enabled = true;
		startZeit = Time.time;
		
		// Particles play only when oTeamOneGoal equals oPlayerHome.
		if(Game.oTeamOneGoal && Game.oPlayerHome || !Game.oTeamOneGoal && !Game.oPlayerHome){
			ParticleGoal.Stop();
			ParticleGoal.Play();
		}
	}
	
	
	public virtual void StartShowHalfTime (int ht) {
		oHalftime = true;
		// Halftime textures sit two slots after the language's normal texture, so Texturen needs
		// at least iLanguage+3 entries.
		Objekt.GetComponent<Renderer>().material.mainTexture = Texturen[MenuGameVars.iLanguage+2];
		Vector2 offset = Objekt.GetComponent<Renderer>().material.mainTextureOffset;
		// Each ht step moves down a quarter of the texture, e.g. ht=2 gives offset 0.5.
		offset.y = 0.25f * ht;
		Objekt.GetComponent<Renderer>().material.mainTextureOffset = offset;
		enabled = true;
		Objekt.transform.localScale = new Vector3(0,1,0);
		Objekt.GetComponent<Renderer>().enabled = true;
		startZeit = Time.time;
	}
	
	
	public virtual void Update () {
		if(startZeit > 0){
			float akt = Time.time - startZeit;
			// From 0.5 to 1 s alpha holds at 0.5, then falls linearly to 0 at 1.5 s.
			if(akt > 0.5f){
				if(akt > 1.5f) FallAsleep();
				else{
					Color farbe = Objekt.GetComponent<Renderer>().material.color;
					if(akt < 1f) farbe.a = 0.5f;
					else farbe.a = 1.5f - akt;
					Objekt.GetComponent<Renderer>().material.color = farbe;
					Objekt.transform.localScale = new Vector3(20,1,5);
				}
			}
			else{
				// In the first 0.5 s alpha rises with time while the banner shrinks from 40x10 to
				// 20x5, e.g. 30x7.5 at 0.25 s.
				Color farbe = Objekt.GetComponent<Renderer>().material.color;
				farbe.a = akt;
				Objekt.GetComponent<Renderer>().material.color = farbe;
				Objekt.transform.localScale = new Vector3(40-akt*40,1,10-akt*10);
			}
		}
	}
	
	
	public virtual void FallAsleep(){
		Objekt.GetComponent<Renderer>().enabled = false;
		startZeit = -1;
		// Restores the normal texture so the next StartShow shows the goal banner.
		if(oHalftime){
			oHalftime = false;
			Vector2 offset = Objekt.GetComponent<Renderer>().material.mainTextureOffset;
			offset.y = 0.25f;
			Objekt.GetComponent<Renderer>().material.mainTextureOffset = offset;
			Objekt.GetComponent<Renderer>().material.mainTexture = Texturen[MenuGameVars.iLanguage];
		}
		enabled = false;
	}
}
