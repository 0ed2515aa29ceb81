/*
 * Draws the knockout bracket from MenuGameVars.TabelleKO: flags and scores for each match, the
 * trophy graphics and the top placings. Awake picks the bracket backdrop by tournament size, with
 * 32 teams or any other count. Start finds the flag texture object and then draws. Each TabelleKO
 * row packs its teams as home*100+away in column 0 and its goals the same way in column 1, with -1
 * meaning not played.
 */
using UnityEngine;

[System.Serializable]
public class Tabelle_KO : MonoBehaviour {
	public Renderer[] Teams;
	public Renderer[] Ergebnis;
	public TextMesh[] Scores;
	public TextMesh[] ScoresShadow;
	public Renderer[] Winners;
	public GameObject[] TabellenWMEM;
	public Material[] PokalWMEMMat;

	private GameObject flaggenTexturen;
	public virtual void Awake () {
		if(MenuGameVars.iAmountTurnierTeams==32)TabellenWMEM[0].GetComponent<Renderer>().enabled=true;
		else TabellenWMEM[1].GetComponent<Renderer>().enabled=true;
	}
	public virtual void Start () {
		// Flags are read from the Flaggen array of the MenuGameVars component on this object, so
		// the object must exist before Start.
		flaggenTexturen = GameObject.Find("_FlaggenTexturen(Clone)");				
		DrawTabelle();
	}
	
	public virtual void DrawTabelle () {
		int Start;
		int i;
		int iOppTeamNo;
		int iTeamNo;
		int iGoals;
		int iOppGoals;
		Start=-1;
		// With more than 16 teams, drawing starts at row 0; otherwise it starts at row 8. k moves
		// by two per row, so row i fills the Teams and Scores slots k and k+1.
		if(MenuGameVars.iAmountTurnierTeams>16) Start=0;
		else Start=8;
		int k = 0;
		if(Start>-1){
			for(i=Start; i<16; i++){
				if(MenuGameVars.TabelleKO[i,1]>-1){
					// A goals code of 302 reads as 3 goals to 2.
					iGoals = MenuGameVars.TabelleKO[i,1]/100;
					iOppGoals = MenuGameVars.TabelleKO[i,1]-iGoals*100;
					Scores[k].text = "" + iGoals;
					Scores[k+1].text = "" + iOppGoals;
					ScoresShadow[k].text = "" + iGoals;
					ScoresShadow[k+1].text = "" + iOppGoals;
				}
				else{
					Scores[k].text = "-";
					Scores[k+1].text = "-";
					ScoresShadow[k].text = "-";
					ScoresShadow[k+1].text = "-";
				}
				// A team code of 0 or less leaves that match's flags as they were.
				if(MenuGameVars.TabelleKO[i,0]>0){
					iTeamNo = MenuGameVars.TabelleKO[i,0]/100;
					iOppTeamNo = MenuGameVars.TabelleKO[i,0]-iTeamNo*100;
					Teams[k].material.mainTexture = flaggenTexturen.GetComponent<MenuGameVars>().Flaggen[iTeamNo];
					Teams[k].enabled = true;
					Teams[k+1].material.mainTexture = flaggenTexturen.GetComponent<MenuGameVars>().Flaggen[iOppTeamNo];
					Teams[k+1].enabled = true;
				}
				k+=2;
			}
		}
		// Row 14 shows the side with more goals in Winners[2], and a level score shows the away
		// side. It also sets the trophy material by tournament size and shows both Ergebnis
		// renderers.
		if(MenuGameVars.TabelleKO[14,1]>-1){
			iTeamNo = MenuGameVars.TabelleKO[14,0]/100;
			iOppTeamNo = MenuGameVars.TabelleKO[14,0]-iTeamNo*100;
			iGoals = MenuGameVars.TabelleKO[14,1]/100;
			iOppGoals = MenuGameVars.TabelleKO[14,1]-iGoals*100;
			if(iGoals>iOppGoals)Winners[2].material.mainTexture = flaggenTexturen.GetComponent<MenuGameVars>().Flaggen[iTeamNo];
			else Winners[2].material.mainTexture = flaggenTexturen.GetComponent<MenuGameVars>().Flaggen[iOppTeamNo];
			Winners[2].enabled = true;
			if(MenuGameVars.iAmountTurnierTeams==32)Ergebnis[1].GetComponent<Renderer>().material = PokalWMEMMat[0];
			else Ergebnis[1].GetComponent<Renderer>().material = PokalWMEMMat[1];
			Ergebnis[0].enabled = true;
			Ergebnis[1].enabled = true;
		}
		// Row 15 puts the side with more goals in Winners[0] and the other side in Winners[1]; a
		// level score puts the away side in Winners[0].
		if(MenuGameVars.TabelleKO[15,1]>-1){
			iTeamNo = MenuGameVars.TabelleKO[15,0]/100;
			iOppTeamNo = MenuGameVars.TabelleKO[15,0]-iTeamNo*100;
			iGoals = MenuGameVars.TabelleKO[15,1]/100;
			iOppGoals = MenuGameVars.TabelleKO[15,1]-iGoals*100;
			if(iGoals>iOppGoals){
				Winners[0].material.mainTexture = flaggenTexturen.GetComponent<MenuGameVars>().Flaggen[iTeamNo];
				Winners[1].material.mainTexture = flaggenTexturen.GetComponent<MenuGameVars>().Flaggen[iOppTeamNo];
			}
			else{
				Winners[1].material.mainTexture = flaggenTexturen.GetComponent<MenuGameVars>().Flaggen[iTeamNo];
				Winners[0].material.mainTexture = flaggenTexturen.GetComponent<MenuGameVars>().Flaggen[iOppTeamNo];
			}
			for(i=0; i<2; i++) Winners[i].enabled = true;
		}
	}
}
