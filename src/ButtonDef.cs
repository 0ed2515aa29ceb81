/*
 * Team 0 tactics button: removed in penalty training and disabled outside training when
 * oAlwaysDefTactics is set without oAllowChangeTacticsInGame. Activation toggles defend mode and
 * cycles tactics 0 to 3.
 */
using UnityEngine;

public class ButtonDef : MonoBehaviour {
	public GameObject MainMenu;

	void Awake(){
		if(MenuGameVars.oTrainingElfmeter){Destroy(this.gameObject);}
		else if(!MenuGameVars.oTraining && MenuGameVars.oAlwaysDefTactics && !MenuGameVars.oAllowChangeTacticsInGame){
			GetComponent<MenuButtonWithHoverEffects>().disabled = true;
		}
	}

	public void OnActivate(){
		if(!MenuGameVars.oAlwaysDefTactics){
			Game.oDefend[0] = !Game.oDefend[0];
		}
		if(MenuGameVars.oAllowChangeTacticsInGame || MenuGameVars.oTraining){
			Game.iTacTic[0]+=1;
			if(Game.iTacTic[0]>3){Game.iTacTic[0]=0;}
			// Offset steps by 152: 0, 152, 304, 456.
			Game.iTacTicOffset[0] = 152*Game.iTacTic[0];
		}
		MainMenu.GetComponent<MenuGame>().MakeDefText();
	}

}
