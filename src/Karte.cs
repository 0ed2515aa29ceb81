/*
 * Shows a textured card on Objekt that fades in after StartShow and, for most values of col,
 * shrinks and fades out again before hiding itself through FallAsleep. StartShow sets the texture,
 * zeroes alpha and records the start time, and Update animates from that time.
 */
using UnityEngine;
[System.Serializable]
public class Karte : MonoBehaviour
{

	public GameObject Objekt;//Spielfläche (Cube)
	public Texture[] Tex;
	float startZeit;//Wann begann Einblendung?
	bool pokal;
	
	public virtual void StartShow(int col)
	{
		if(col==3||col==4){
			Objekt.transform.localScale=new Vector3(18,1,34);
			pokal=true;
		}else{
			pokal=false;
		}
		Objekt.GetComponent<Renderer>().material.mainTexture=Tex[col];//Textur entsprechend Mannschaft einfügen
		Color farbe=Objekt.GetComponent<Renderer>().material.color;farbe.a=0;Objekt.GetComponent<Renderer>().material.color=farbe;//sichtbares Alpha=0
		enabled=true;Objekt.GetComponent<Renderer>().enabled=true;//Anzeige einschalten
		startZeit=Time.time;//Start der Blendung
	}

	public virtual void Update()
	{
		// startZeit is 0 before the first StartShow and -1 after FallAsleep, so Update leaves the
		// card alone in both states.
		if(startZeit>0){
			// When col is 3 or 4, alpha reaches 1 after one second and the card stays up with no
			// scale change and no timeout.
			if(pokal){
				float zeit=(Time.time-startZeit);if(zeit>1){zeit=1;}//0 bis 1
				Color farbe=Objekt.GetComponent<Renderer>().material.color;farbe.a=zeit;Objekt.GetComponent<Renderer>().material.color=farbe;
			}else{
				// For other values of col, at 0.25 s alpha is 0.25 and the scale is 25. Alpha then
				// holds at 0.5 until 1 s, falls to 0 at 1.5 s, and after that the card hides.
				float zeit=(Time.time-startZeit);
				if(zeit>0.5f){
					if(zeit>1.5f){
						FallAsleep();
					}else{
						if(zeit>=1){
							Color farbe=Objekt.GetComponent<Renderer>().material.color;farbe.a=(1.5f-zeit);Objekt.GetComponent<Renderer>().material.color=farbe;
						}else{
							Color farbe=Objekt.GetComponent<Renderer>().material.color;farbe.a=0.5f;Objekt.GetComponent<Renderer>().material.color=farbe;
						}
						Objekt.transform.localScale=new Vector3(20,1,20);
					}
				}else{
					Color farbe=Objekt.GetComponent<Renderer>().material.color;farbe.a=zeit;Objekt.GetComponent<Renderer>().material.color=farbe;//0 bis 0.5
					Objekt.transform.localScale=new Vector3((30-(zeit*20)),1,(30-(zeit*20)));
				}
			}
		}
	}
		
	public virtual void FallAsleep()
	{
		Objekt.GetComponent<Renderer>().enabled=false;//Anzeige aus
		startZeit=-1;//zurück
		enabled=false;
	}
}
