/*
 * Finds the opponent the player's team meets next in the tournament and stores that team's index
 * in MenuGameVars.iPlayingTeams[4]. In the group stage it records the group and match row. Once
 * knockouts start, it records the pairing's row instead. A team found in no open pairing counts as
 * out, and the scene can then swap objects and disable buttons.
 */
using UnityEngine;

[System.Serializable]
public class TurnierPlayersFind : MonoBehaviour {
	
	public bool enableDisableIfOut;
	
	public GameObject[] enableIfOut;
	public GameObject[] disableIfOut;
	public GameObject[] disableButton;
	
	/// <summary>
	/// Stays false unless the group stage is running or the team is in the current knockout round.
	/// </summary>
	private bool playerInTurnier;
	
	public void Awake() {
		var iTeamNo = MenuGameVars.iTeamNoTurnier[MenuGameVars.iPlayingTeams[3]];
		var iOppTeamNo = -1;
		
		int i,j;
		int t1,t2;
		int start,ende;
		
		MenuGameVars.TurnierZeile=-1;
		MenuGameVars.TurnierGruppe=-1;
		MenuGameVars.TurnierKOPosition=-1;
		// An unplayed last match in the first group means the group stage is still running.
		if (MenuGameVars.Tabelle[0,5,1]==-1)
		{
			playerInTurnier = true;
			for (i=0;i<MenuGameVars.iAmountTurnierTeams/4;i++)
			{
				for (j=0;j<2;j++)
				{
					t1 = MenuGameVars.Tabelle[i,j,0] / 100;
					t2 = MenuGameVars.Tabelle[i,j,0] - t1 * 100;
					if (t1==iTeamNo || t2==iTeamNo) MenuGameVars.TurnierGruppe=i;
				}
					
			}
			for (j=0;j<6;j++)
			{
				t1 = MenuGameVars.Tabelle[MenuGameVars.TurnierGruppe,j,0] / 100;
				t2 = MenuGameVars.Tabelle[MenuGameVars.TurnierGruppe,j,0] - t1 * 100;
				// Only the first unplayed match with the team counts as the next fixture.
				if (iOppTeamNo==-1)
					if (t1==iTeamNo || t2==iTeamNo)
						if (MenuGameVars.Tabelle[MenuGameVars.TurnierGruppe,j,1]==-1)
						{
							if (t1==iTeamNo) iOppTeamNo=t2;
								else iOppTeamNo=t1;
							MenuGameVars.TurnierZeile=j;
						}
			}
		}
		else
		{
			// Later rounds override earlier ones, so the range ends at the newest round whose
			// first pairing is drawn but unplayed. For example, start 12 and ende 14 cover rows 12
			// and 13.
			start=-1;
			ende=-1;
			if (MenuGameVars.TabelleKO[0,0]>0 && MenuGameVars.TabelleKO[0,1]==-1) // achtelfinale|
			{
				start = 0;
				ende = 8;
			}
			if (MenuGameVars.TabelleKO[8,0]>0 && MenuGameVars.TabelleKO[8,1]==-1) // viertelfinale|
			{
				start = 8;
				ende = 12;
			}
			if (MenuGameVars.TabelleKO[12,0]>0 && MenuGameVars.TabelleKO[12,1]==-1) // halbfinale|
			{
				start = 12;
				ende = 14;
			}
			if (MenuGameVars.TabelleKO[14,0]>0 && MenuGameVars.TabelleKO[14,1]==-1) // finale|
			{
				start = 14;
				ende = 16;
			}
			else if (MenuGameVars.TabelleKO[15,0]>0 && MenuGameVars.TabelleKO[15,1]==-1) // finale|
			{
				start = 15;
				ende = 16;
			}
			if (start>-1 && ende>-1)
			{
				for (i=start;i<ende;i++)
				{
					t1 = MenuGameVars.TabelleKO[i,0] / 100;
					t2 = MenuGameVars.TabelleKO[i,0] - t1 * 100;
					if (iOppTeamNo==-1)
						if (t1==iTeamNo || t2==iTeamNo)
						{
							if (t1==iTeamNo) iOppTeamNo=t2;
								else iOppTeamNo=t1;
							MenuGameVars.TurnierKOPosition=i;
							playerInTurnier=true;
						}
				}
			}
			
		}
		
		// Maps the opponent's tournament number back to a team index; if several match, the last
		// one wins.
		if (iOppTeamNo>-1)
		{
		
			for (i=0;i<MenuGameVars.iAmountTeams;i++)
				if (MenuGameVars.iTeamNoTurnier[i]==iOppTeamNo)
					MenuGameVars.iPlayingTeams[4]=i;
		}
		
		if (enableDisableIfOut && !playerInTurnier)
		{
			if (enableIfOut.Length>0)
			{
				for (i=0; i<enableIfOut.Length;i++)
					enableIfOut[i].SetActiveRecursively(true);
			}
			if (disableIfOut.Length>0)
			{
				for (i=0; i<disableIfOut.Length;i++)
					disableIfOut[i].SetActiveRecursively(false);
			}
			if (disableButton.Length>0)
			{
				for (i=0; i<disableButton.Length;i++)
        			disableButton[i].GetComponent<MenuButtonWithHoverEffects>().disabled=true;
			}
		}
			
			
		
		
	}


} // class TurnierPlayersFind
