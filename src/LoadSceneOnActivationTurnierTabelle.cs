/*
 * Four menu button behaviours move between tournament screens, each through its OnActivate, using
 * shared static state in MenuGameVars. One pages the group table between page 0 and page 4 and
 * loads its scene once the last page has been shown. One chooses between the table scene and the
 * knockout scene by a single table cell, and one chooses a scene by whether a tournament is in
 * progress. The last can rebuild the table and make the own team the home side in its group before
 * it loads the next scene.
 */
using UnityEngine;

[System.Serializable]
public class LoadSceneOnActivationTabelle : MonoBehaviour {
	public string scene;
	public bool PreviousButton;
	public virtual void OnActivate () {
		if(PreviousButton){
			MenuGameVars.TabellenSeite=0;
			GameObject.Find("CameraPosition").GetComponent<Tabelle_Vorrunde>().DrawTabelle();
		}
		else if((MenuGameVars.TabellenSeite == 4 && MenuGameVars.iAmountTurnierTeams>16) || MenuGameVars.iAmountTurnierTeams==16){
			Application.LoadLevel(scene);
		}
		else{
			MenuGameVars.TabellenSeite=4;
			GameObject.Find("CameraPosition").GetComponent<Tabelle_Vorrunde>().DrawTabelle();
		}
	}
}
//////////////////////////////////////////////////////////////////
[System.Serializable]
public class LoadSceneOnActivationTabelleFirstView : MonoBehaviour {
	public string scene;
	public string sceneKO;
	public virtual void OnActivate () {
		// A value of -1 in Tabelle[0,5,1] loads scene; any other value loads sceneKO.
		if(MenuGameVars.Tabelle[0,5,1]==-1)Application.LoadLevel(scene);
		else Application.LoadLevel(sceneKO);
	}
}
//////////////////////////////////////////////////////////////////
[System.Serializable]
public class LoadSceneOnActivationTournament : MonoBehaviour {
	public string sceneTIP;
	public string sceneNoT;
	public virtual void OnActivate () {
		if(MenuGameVars.oTurnierInProgress)Application.LoadLevel(sceneTIP);
		else Application.LoadLevel(sceneNoT);
	}
}
//////////////////////////////////////////////////////////////////
[System.Serializable]
public class LoadSceneOnActivationTurnier : MonoBehaviour {
	public bool resetTurnier;
	public bool ownAlwaysHome;
	public string scene;
	public virtual void OnActivate () {
		if(resetTurnier){
			// MakeTabelle on this object's CreateTabelle runs first, so the home swap below works
			// on the new table.
			GetComponent<CreateTabelle>().MakeTabelle();
		}
		if(ownAlwaysHome){
			int i;
			int j;
			int iTeamNo;
			int iOppTeamNo;
			int x=0;
			// This loop finds the group x that holds the own team
			// (iTeamNoTurnier[iPlayingTeams[3]]) by checking the first two pairings of each of the
			// iAmountTurnierTeams/4 groups. If several groups match, the last one wins; if none
			// matches, x stays 0.
			for(i=0; i<(MenuGameVars.iAmountTurnierTeams/4); i++){
				for(j=0; j<2; j++) {
					// Each Tabelle[...,0] cell packs a pairing as home*100+away, so 1207 gives
					// team 12 and opponent 7.
					iTeamNo = MenuGameVars.Tabelle[i,j,0]/100;
					iOppTeamNo = MenuGameVars.Tabelle[i,j,0]-iTeamNo*100;
					if(iTeamNo == MenuGameVars.iTeamNoTurnier[MenuGameVars.iPlayingTeams[3]] ||
						iOppTeamNo == MenuGameVars.iTeamNoTurnier[MenuGameVars.iPlayingTeams[3]]){
						x=i;
					}
				}
			}
			// All six pairings of that group are scanned, and any where the own team is the away
			// side are swapped; for own team 12, the code 712 becomes 1207.
			for(j=0; j<6; j++) {
				iTeamNo = MenuGameVars.Tabelle[x,j,0]/100;
				iOppTeamNo = MenuGameVars.Tabelle[x,j,0]-iTeamNo*100;
				if(iOppTeamNo == MenuGameVars.iTeamNoTurnier[MenuGameVars.iPlayingTeams[3]]){
					MenuGameVars.Tabelle[x,j,0] = iOppTeamNo*100+iTeamNo;
				}
			}
		}
		Application.LoadLevel(scene);
	}
}
