using System;
using UnityEngine;
[System.Serializable]
public class MobileTouch : MonoBehaviour
{
	public GameObject[] myButtons;//oberste Ebene muss GUITexture mit normalen Mausspiel-Skripten darunter sein.
	public bool showButtons=false;//in script Main/ReallyExitMenu verwendet
	int amountMyButtons;
	int touchbak;
	GameObject dummy;
	bool oPress;

	public virtual void Start()
	{
		// Removes itself on non-mobile builds or without buttons, so Update never runs there.
		if(!MenuGameVars.oMobile||myButtons.Length==0)
			Destroy(this);//selber zerstören
		amountMyButtons=myButtons.Length;
	}

	public virtual void Update()//Anmerkung: Achtung, keine Events und Schalter über Skript im InGame verwenden, die während der Game-Map-Activattion/Deactivation aktivieren (laufen zu spät an). oder nicht mit enabled script sondern mit active gameobjs deactivate/activate@skript arbeiten.
	{
		if(showButtons){

			// Only the first touch is read; each touch replays mouse messages on the collider hit
			// by a ray from the main camera.
			if(Input.touchCount>0){
				var t=Input.GetTouch(0);
				var ray=Camera.main.ScreenPointToRay(t.position);var hit=default(RaycastHit);
				if(t.phase==TouchPhase.Began&&Physics.Raycast(ray,out hit)){//an der Stelle gedrückt

					// OnMouseExit goes to every active button first so only the touched one stays
					// highlighted.
					for(int i=0;i<amountMyButtons;i++){//erst Mauszeiger vom letzten Knopf wegbewegen
						dummy=myButtons[i];
						if(dummy.gameObject.active)dummy.SendMessage("OnMouseExit",SendMessageOptions.DontRequireReceiver);
					}
					hit.collider.SendMessage("OnMouseEnter",SendMessageOptions.DontRequireReceiver);//neuen Mauszeiger positionieren
					hit.collider.SendMessage("OnMouseDown",null,SendMessageOptions.DontRequireReceiver);//neuen drücken

				}else{ if(t.phase==TouchPhase.Moved&&Physics.Raycast(ray,out hit)){//gedrückt weiterbewegt

						for(int i=0;i<amountMyButtons;i++){//erst Mauszeiger vom letzten Knopf wegbewegen
							dummy=myButtons[i];
							if(dummy.gameObject.active)dummy.SendMessage("OnMouseExit",SendMessageOptions.DontRequireReceiver);
						}
						hit.collider.SendMessage("OnMouseEnter",SendMessageOptions.DontRequireReceiver);//neuen Mauszeiger positionieren
						hit.collider.SendMessage("OnMouseDown",null,SendMessageOptions.DontRequireReceiver);//neuen drücken

					}else{if(t.phase==TouchPhase.Ended&&Physics.Raycast(ray,out hit)){//wieder hoch

							hit.collider.SendMessage("OnMouseUp",null,SendMessageOptions.DontRequireReceiver);
						}
					}
				}
			}else{
				// touchbak holds last frame's touch count, so this runs in the frame after the
				// finger was lifted and clears all highlights.
				if(touchbak>0){//gelöst
					for(int i=0;i<amountMyButtons;i++){//bisherigen Mauszeiger vom letzten Knopf wegbewegen
						dummy=myButtons[i];
						if(dummy.gameObject.active)dummy.SendMessage("OnMouseExit",SendMessageOptions.DontRequireReceiver);
					}
				}
			}
			// Another script sets this flag; it is reset here so the highlights are cleared once.
			if(MenuGameVars.oTouchedBack){//wegen SendMessage vom anderen Skript
				MenuGameVars.oTouchedBack=false;
				for(int i=0;i<amountMyButtons;i++){//bisherigen Mauszeiger vom letzten Knopf wegbewegen
					dummy=myButtons[i];
					if(dummy.gameObject.active)dummy.SendMessage("OnMouseExit",SendMessageOptions.DontRequireReceiver);
				}
			}
			// Must stay last so the next frame compares with this frame's touches.
			touchbak=Input.touchCount;
		}
	}
}
