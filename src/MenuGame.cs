/*
 * Fills the in-game pause screen when it wakes. It colours the texts and their shadow copies and
 * puts the team flags on Team1 and Team2. It then sets the score, info line and button labels in
 * English or German, depending on training mode, Game.iAction and the tournament and demo flags.
 * MakeDefText builds the tactics label.
 */
using System;
using UnityEngine;
[System.Serializable]
public class MenuGame : MonoBehaviour
{

	public Color textColor=Color.yellow;
	public Color shadowColor=Color.black;
	public int index;
	public GameObject ButtonContinue;
	public GameObject ButtonTactics;
	public GameObject Team1;
	public GameObject Team2;
	public TextMesh TextGoal;
	public TextMesh TextGoalShadow;
	public TextMesh[] ButtonTextMenu;
	public TextMesh[] ButtonTextMenuReally;
	public TextMesh[] ButtonTextContinue;
	public TextMesh[] ButtonTextDef;
	public Renderer Pokal;
	public Material[] PokalWMEMMat;
	public TextMesh InfoLine;
	public TextMesh InfoLineShadow;

	public virtual void Awake()
	{
		int seite;//welche Seite passt
		// seite picks the index into Game.iPlayingTeamsGame for the human side: 0 when oPlayerHome
		// is set, 1 otherwise. The opponent uses 1-seite.
		if(Game.oPlayerHome){seite=0;}else{seite=1;}
		// The flag textures come from the MenuGameVars component on the scene object named
		// _FlaggenTexturen(Clone), indexed by team number.
		Team1.GetComponent<Renderer>().material.mainTexture=GameObject.Find("_FlaggenTexturen(Clone)").GetComponent<MenuGameVars>().Flaggen[Game.iPlayingTeamsGame[seite]];//Textur entsprechend Mannschaft einfügen
		((Renderer)TextGoal.GetComponent("Renderer")).material.color=textColor;((Renderer)TextGoalShadow.GetComponent("Renderer")).material.color=shadowColor;
		((Renderer)InfoLine.GetComponent("Renderer")).material.color=textColor;((Renderer)InfoLineShadow.GetComponent("Renderer")).material.color=shadowColor;
		((Renderer)ButtonTextMenu[0].GetComponent("Renderer")).material.color=textColor;((Renderer)ButtonTextMenu[1].GetComponent("Renderer")).material.color=shadowColor;
		((Renderer)ButtonTextMenuReally[0].GetComponent("Renderer")).material.color=textColor;((Renderer)ButtonTextMenuReally[1].GetComponent("Renderer")).material.color=shadowColor;
		((Renderer)ButtonTextContinue[0].GetComponent("Renderer")).material.color=textColor;((Renderer)ButtonTextContinue[1].GetComponent("Renderer")).material.color=shadowColor;
		((Renderer)ButtonTextDef[0].GetComponent("Renderer")).material.color=textColor;((Renderer)ButtonTextDef[1].GetComponent("Renderer")).material.color=shadowColor;
		// In training there is no opponent, so the score and info line stay empty and Team1 is
		// centred at x=0.
		if(MenuGameVars.oTraining){
			InfoLine.text=string.Empty;
			TextGoal.text=string.Empty;
			Team2.SetActiveRecursively(false);//Gegner weg
			Vector3 position=Team1.transform.localPosition;position.x=0;Team1.transform.localPosition=position;//mittig
			if(MenuGameVars.iLanguage==0){
				ButtonTextMenu[0].text="back to menu";
				ButtonTextMenuReally[0].text="really back!";
			}else{
				ButtonTextMenu[0].text="zurück zum Menü";
				ButtonTextMenuReally[0].text="wirklich zurück!";
			}
		}else{
			Team2.GetComponent<Renderer>().material.mainTexture=GameObject.Find("_FlaggenTexturen(Clone)").GetComponent<MenuGameVars>().Flaggen[Game.iPlayingTeamsGame[(1-seite)]];//Textur entsprechend Mannschaft einfügen
			TextGoal.text=Game.Spielstand[0]+" : "+Game.Spielstand[1];
			// When Game.iAction is 0, the continue and tactics buttons are hidden and the menu
			// button reads back to menu instead of abort. The trophy and the demo hint are set
			// only in this branch.
			if(Game.iAction==0){
				ButtonContinue.SetActiveRecursively(false);//nicht auf die Knöpfe drücken
				ButtonTactics.SetActiveRecursively(false);
				InfoLine.text=string.Empty;
				// The trophy shows only in a tournament at TurnierKOPosition 15 when the first
				// score is above the second, e.g. 2:1. With 32 tournament teams it uses material
				// 0; any other count uses material 1.
				if((MenuGameVars.oTurnier&&MenuGameVars.TurnierKOPosition==15)&&Game.Spielstand[0]>Game.Spielstand[1]){//gewinnen und Pokal
					if(MenuGameVars.iAmountTurnierTeams==32)//WM-Pokal
						Pokal.GetComponent<Renderer>().material=PokalWMEMMat[0];
					else//EM-Pokal
						Pokal.GetComponent<Renderer>().material=PokalWMEMMat[1];
					Pokal.enabled=true;
				}
				if(MenuGameVars.iLanguage==0){
					ButtonTextMenu[0].text="back to menu";
					ButtonTextMenuReally[0].text="really back!";
				}else{
					ButtonTextMenu[0].text="zurück zum Menü";
					ButtonTextMenuReally[0].text="wirklich zurück!";
				}
				if(MenuGameVars.oDemo){
					// The demo hint moves InfoLine to y 5.5 and z 0.04, and it appears only once
					// either side has scored. At 0:0 the line stays empty.
					if(Game.Spielstand[0]>0||Game.Spielstand[1]>0){
						Vector3 infoPosition=((Component)InfoLine).transform.localPosition;infoPosition.z=0.04f;((Component)InfoLine).transform.localPosition=infoPosition;
						infoPosition=((Component)InfoLine).transform.localPosition;infoPosition.y=5.5f;((Component)InfoLine).transform.localPosition=infoPosition;
						if(MenuGameVars.iLanguage==0){
							if(MenuGameVars.oDemoEndFirstGoal){
								InfoLine.text="In the Demo the game ends at the first goal!";
							}else{
								InfoLine.text="In the Demo only the first goal will count!";
							}
						}else{
							if(MenuGameVars.oDemoEndFirstGoal){
								InfoLine.text="In der Demo endet das Spiel beim ersten Tor!";
							}else{
								InfoLine.text="In der Demo wird nur das erste Tor gezählt!";
							}
						}
					}
				}
			}else{
				// Only tournament games warn about the 0:5 loss on abort; otherwise the info line
				// is cleared.
				if(MenuGameVars.oTurnier){
					if(MenuGameVars.iLanguage==0){
						InfoLine.text="you will loose 0:5 if aborting the game!";
					}else{
						InfoLine.text="Sie verlieren 0:5, wenn Sie das Spiel abbrechen!";
					}
				}else{
					InfoLine.text=string.Empty;
				}
				if(MenuGameVars.iLanguage==0){
					ButtonTextMenu[0].text="abort game";
					ButtonTextMenuReally[0].text="really abort!";
				}else{
					ButtonTextMenu[0].text="Spiel abbrechen";
					ButtonTextMenuReally[0].text="wirklich abbrechen!";
				}
			}//ENDE Spielstand
		}
		// The shadow texts are copied after all the branches, so they mirror whatever the branch
		// above set.
		InfoLineShadow.text=InfoLine.text;
		ButtonTextMenu[1].text=ButtonTextMenu[0].text;ButtonTextMenuReally[1].text=ButtonTextMenuReally[0].text;
		if(MenuGameVars.iLanguage==0)
			ButtonTextContinue[0].text="continue game";
		else
			ButtonTextContinue[0].text="weiterspielen";
		ButtonTextContinue[1].text=ButtonTextContinue[0].text;
		TextGoalShadow.text=TextGoal.text;
		MakeDefText();
	}

	public virtual void MakeDefText()
	{
		string text=null;if(MenuGameVars.iLanguage==0)text="Tactics: ";else text="Taktik: ";
		// iTacTic[0] values 0 to 3 map to a formation. Any other value leaves only the prefix,
		// e.g. "Tactics: ".
		if(Game.iTacTic[0]==0)text+="4-2-4";
		if(Game.iTacTic[0]==1)text+="4-3-3";
		if(Game.iTacTic[0]==2)text+="4-4-2";
		if(Game.iTacTic[0]==3)text+="5-3-2";
		// Def is appended only when oDefend[0] is set and oAlwaysDefTactics is off, e.g. "Tactics:
		// 4-4-2 Def".
		if(Game.oDefend[0]&&!MenuGameVars.oAlwaysDefTactics){
			text+=" Def";
		}
		ButtonTextDef[0].text=text;
		ButtonTextDef[1].text=text;
	}
}
