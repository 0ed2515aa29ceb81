using UnityEngine;

public partial class Game : MonoBehaviour {

	public virtual void CheckSwitchTextureMobile() {
		if(ballIsAttachedAtPlayer > -1 && ballIsAttachedAtPlayer < 11) {
			iSwitchTextureMobile = 0;
		} else {
			iSwitchTextureMobile = 1;
		}
	}

	public virtual void CheckTurnierFillUpAll(int posFrom, int posTo) {
		int i;
		int teamNr1;
		int teamNr2;
		int position = -1;
		for(i=posFrom;i<=posTo;i++) {
			// Pairings are packed as team1*100 + team2, so team numbers must stay below 100; 1207
			// means team 12 against team 7.
			teamNr1 = (int) (MenuGameVars.TabelleKO[i,0]/100);
			teamNr2 = (int)(MenuGameVars.TabelleKO[i,0] - teamNr1*100);
			// When the controlled team plays second in a pairing, the two sides are swapped so it
			// is always team1; a pairing that holds the controlled team is left for the real
			// match.
			if(teamNr1 == MenuGameVars.iTeamNoTurnier[MenuGameVars.iPlayingTeams[3]] || teamNr2 == MenuGameVars.iTeamNoTurnier[MenuGameVars.iPlayingTeams[3]]) {
				if(teamNr2 == MenuGameVars.iTeamNoTurnier[MenuGameVars.iPlayingTeams[3]]) {
					teamNr2 = (int) (MenuGameVars.TabelleKO[i,0]/100);
					teamNr1 = (int)(MenuGameVars.TabelleKO[i,0] - teamNr2*100);
					MenuGameVars.TabelleKO[i,0] = teamNr1*100 + teamNr2;
				}
				position = i;
			}
		}
		// The controlled team plays in none of these slots, so every round whose pairings are set
		// but unplayed (-1) is simulated, from the first round through to the final.
		if(position == -1) {
			if(MenuGameVars.TabelleKO[0,0] > 0 && MenuGameVars.TabelleKO[0,1] == -1 && MenuGameVars.iAmountTurnierTeams > 16) {
				FillUp(0,7);
			}
			if(MenuGameVars.TabelleKO[8,0] > 0 && MenuGameVars.TabelleKO[8,1] == -1) {
				FillUp(8,11);
			}
			if(MenuGameVars.TabelleKO[12,0] > 0 && MenuGameVars.TabelleKO[12,1] == -1) {
				FillUp(12,13);
			}
			if(MenuGameVars.TabelleKO[14,0] > 0 && MenuGameVars.TabelleKO[14,1] == -1) {
				FillUp(14,15);
			}
		} else if(position == 15 && MenuGameVars.TabelleKO[14,1] == -1) { 
			FillUp(14,14);
		}
		// The whole knockout table is saved after every change so it can be reloaded later.
		for(i=0;i<16;i++) {
			for(int j=0;j<2;j++) PlayerSecurePrefs.SetInt("TabelleKO"+i+"-"+j, MenuGameVars.TabelleKO[i,j]);
		}
	}

	private void FillUp(int posFrom, int posTo) {
		int i;
		int j;
		int teamNr1;
		int teamNr2;
		int goals1;
		int goals2;
		int goalsOver;
		for(i=posFrom;i<=posTo;i++) {
			teamNr1 = (int) (MenuGameVars.TabelleKO[i,0]/100);
			teamNr2 = (int)(MenuGameVars.TabelleKO[i,0] - teamNr1*100);
			// Each team gets TeamStark/250 scoring chances, each landing with about half its share
			// of the combined strength: strengths 1000 and 500 give 4 chances at 500/1500 and 2
			// chances at 250/1500.
			goalsOver = MenuGameVars.TeamStark[teamNr1] + MenuGameVars.TeamStark[teamNr2];
			goals1 = 0;
			for(j=0;j<MenuGameVars.TeamStark[teamNr1]/250;j++) {
				if(Random.Range(0,goalsOver) < MenuGameVars.TeamStark[teamNr1]/2) {
					goals1 ++;
				}
			}
			goals2 = 0;
			for(j=0;j<MenuGameVars.TeamStark[teamNr2]/250;j++) {
				if(Random.Range(0,goalsOver) < MenuGameVars.TeamStark[teamNr2]/2) {
					goals2 ++;
				}
			}
			
			// A simulated knockout game cannot end level, so a random bonus of 1 to 3 goals goes
			// to one side; values below 0 favour team1.
			if(goals1 == goals2) {
				j = Random.Range(-10,10);
				if(j < -8) goals1 = goals1 + 3;
				else if(j < -5) goals1 = goals1 + 2;
				else if(j < 0) goals1 = goals1 + 1;
				
				else if(j > 7) goals2 = goals2 + 3;
				else if(j > 4) goals2 = goals2 + 2;
				else goals2 = goals2 + 1;
			}
			
			// Results use the same packing as pairings, goals1*100 + goals2, so 2-1 is stored as
			// 201.
			MenuGameVars.TabelleKO[i,1] = goals1 * 100 + goals2;
		}
		// Slots 14 and 15 are the last games and feed no further round.
		if(posFrom < 14) {
			for(i=posFrom;i<=posTo;i++) {
				teamNr1 = (int) (MenuGameVars.TabelleKO[i,0]/100);
				teamNr2 = (int)(MenuGameVars.TabelleKO[i,0] - teamNr1*100);
				goals1 = (int) (MenuGameVars.TabelleKO[i,1]/100);
				goals2 = (int)(MenuGameVars.TabelleKO[i,1] - goals1*100);
				// The winner is always passed as iTeam1; a draw never reaches here, because
				// simulated draws get a bonus goal.
				if(goals2 > goals1) {
					goals1 = teamNr1;
					teamNr1 = teamNr2;
					teamNr2 = goals1;
				}
				FillUpTabelle(posFrom, i, teamNr1, teamNr2);
			}
		}
	}

	/// <summary>
	/// Places the winner of slot i into the next round: the winner of the first game of a pair sets
	/// the hundreds, the second adds the ones. Its order differs between 32 teams and other sizes.
	/// </summary>
	public virtual void FillUpTabelle(int posFrom, int i, int iTeam1, int iTeam2) {
		if(MenuGameVars.iAmountTurnierTeams == 32) {
			if(posFrom == 0) {
				if(i==0) MenuGameVars.TabelleKO[8,0] = iTeam1*100;
				if(i==1) MenuGameVars.TabelleKO[8,0] = MenuGameVars.TabelleKO[8,0] + iTeam1;
				if(i==2) MenuGameVars.TabelleKO[9,0] = iTeam1*100;
				if(i==3) MenuGameVars.TabelleKO[9,0] = MenuGameVars.TabelleKO[9,0] + iTeam1;
				if(i==4) MenuGameVars.TabelleKO[10,0] = iTeam1*100;
				if(i==5) MenuGameVars.TabelleKO[10,0] = MenuGameVars.TabelleKO[10,0] + iTeam1;
				if(i==6) MenuGameVars.TabelleKO[11,0] = iTeam1*100;
				if(i==7) MenuGameVars.TabelleKO[11,0] = MenuGameVars.TabelleKO[11,0] + iTeam1;
			}
			if(posFrom == 8) {
				if(i==8) MenuGameVars.TabelleKO[12,0] = iTeam1*100;
				if(i==10) MenuGameVars.TabelleKO[12,0] = MenuGameVars.TabelleKO[12,0] + iTeam1;
				
				if(i==9) MenuGameVars.TabelleKO[13,0] = iTeam1*100;
				if(i==11) MenuGameVars.TabelleKO[13,0] = MenuGameVars.TabelleKO[13,0] + iTeam1;
			} 
		} else {
			if(posFrom == 0) {
				if(i==0) MenuGameVars.TabelleKO[8,0] = iTeam1*100;
				if(i==1) MenuGameVars.TabelleKO[9,0] = iTeam1*100;
				if(i==2) MenuGameVars.TabelleKO[8,0] = MenuGameVars.TabelleKO[8,0] + iTeam1;
				if(i==3) MenuGameVars.TabelleKO[9,0] = MenuGameVars.TabelleKO[9,0] + iTeam1;
				
				if(i==4) MenuGameVars.TabelleKO[10,0] = iTeam1*100;
				if(i==5) MenuGameVars.TabelleKO[11,0] = iTeam1*100;
				if(i==6) MenuGameVars.TabelleKO[10,0] = MenuGameVars.TabelleKO[10,0] + iTeam1;
				if(i==7) MenuGameVars.TabelleKO[11,0] = MenuGameVars.TabelleKO[11,0] + iTeam1;
			}
			if(posFrom == 8) {
				if(i==8) MenuGameVars.TabelleKO[12,0] = iTeam1*100;
				if(i==9) MenuGameVars.TabelleKO[12,0] = MenuGameVars.TabelleKO[12,0] + iTeam1;
				
				if(i==10) MenuGameVars.TabelleKO[13,0] = iTeam1*100;
				if(i==11) MenuGameVars.TabelleKO[13,0] = MenuGameVars.TabelleKO[13,0] + iTeam1;
			}
		}
		// Semi-final winners go to the final in slot 15 and losers to the third-place game in slot
		// 14.
		if(posFrom == 12) {
			if(i==12) { // Finale
				MenuGameVars.TabelleKO[15,0] = iTeam1*100;
				MenuGameVars.TabelleKO[14,0] = iTeam2*100;
			}
			if(i==13) {
				MenuGameVars.TabelleKO[15,0] = MenuGameVars.TabelleKO[15,0] + iTeam1;
				
				MenuGameVars.TabelleKO[14,0] = MenuGameVars.TabelleKO[14,0] + iTeam2;
			}
		}
	}

	public virtual void CheckTurnierLastGameVorrundeDone() {
		// Runs only after the last game of group 0 has a result (-1 means unplayed).
		if(MenuGameVars.Tabelle[0,5,1] > -1) // the last game of the first group has been played
			if(MenuGameVars.TabelleKO[0,0] == -1 && MenuGameVars.iAmountTurnierTeams > 16 || MenuGameVars.TabelleKO[8,0] == -1 && MenuGameVars.iAmountTurnierTeams == 16) { // Teams did not yet go into "real" KO Phase and the last group game has been played:
				int i;
				int j;
				int[] teamNoIndex = new int[]{0,0,0,0};
				int[] teamFound = new int[]{0,0};
				int[] group8points = new int[]{0,0,0,0};
				int[] group8goalDif = new int[]{500,500,500,500};
				int g;
				int[] tableForZero = new int[]{0,0,0,0,0,0,0,0};
				int[] roundBestTeams = new int[]{0,0,0,0,0,0,0,0};
				int[] roundBestValues = new int[]{0,0,0,0,0,0,0,0};
				int[] roundBestValues2 = new int[]{0,0,0,0,0,0,0,0};
				int teamID1;
				int teamID2;
				int goal1;
				int goal2;
				// Clears every slot: pairings become 0 so team numbers can be added into them, and
				// results become -1 for unplayed.
				for(i=0;i<16;i++) {
					MenuGameVars.TabelleKO[i,0] = 0;
					MenuGameVars.TabelleKO[i,1] = -1;
				}
				// loop all groups and get the leader and second place:
				for(g=0;g<MenuGameVars.iAmountTurnierTeams/4;g++) { // for all groups (g) of each 4 teams A/B/C/D (positions 0/1/2/3)
					teamNoIndex[0] = (int) (MenuGameVars.Tabelle[g,0,0]/100); // get team number of position 0 in this group (rising gameNo so first column)
					teamNoIndex[1] = (int) (MenuGameVars.Tabelle[g,0,0]-teamNoIndex[0]*100); // get team number of position 1 in this group
					teamNoIndex[2] = (int) (MenuGameVars.Tabelle[g,1,0]/100); // get team number of position 2 in this group (rising gameNo so second column)
					teamNoIndex[3] = (int) (MenuGameVars.Tabelle[g,1,0]-teamNoIndex[2]*100); // get team number of position 3 in this group
					for(i=0;i<4;i++) { // reset points to 0 and goalDif to 500:
						group8points[i] = 0;
						// Starting at 500 keeps the difference positive inside the combined score,
						// so a diff of -3 is stored as 497.
						group8goalDif[i] = 500; // 500 so min in goalDif becomes 0
					}
					for(i=0;i<6;i++) { // for all 6 games (lines) per group (CAUTION: iAmountTeams must be defined to 4, not 8):
						teamID1 = (int) (MenuGameVars.Tabelle[g,i,0]/100); // number of team1 of this game:
						teamID2 = (int) (MenuGameVars.Tabelle[g,i,0]-teamID1*100); // number of team2 of this game:
						goal1 = (int) (MenuGameVars.Tabelle[g,i,1]/100); // goals of team1 of this game:
						goal2 = (int) (MenuGameVars.Tabelle[g,i,1]-goal1*100); // goals of team2 of this game:
						for(j=0;j<4;j++) {
							if(teamID1==teamNoIndex[j]) teamFound[0] = j; // teamFound0 gets number of position
							if(teamID2==teamNoIndex[j]) teamFound[1] = j;
						}
						if(goal1==goal2) { // draw match:
							group8points[teamFound[0]] = group8points[teamFound[0]] + 1; // ++ for both teams
							group8points[teamFound[1]] = group8points[teamFound[1]] + 1;
						} else if(goal1>goal2) { // win team1:
							group8points[teamFound[0]] = group8points[teamFound[0]] + 3; // ++ for team0
						} else if(goal1<goal2) { // win team2:
							group8points[teamFound[1]] = group8points[teamFound[1]] + 3; // ++ for team1
						}
						group8goalDif[teamFound[0]] = group8goalDif[teamFound[0]] + (goal1 - goal2);
						group8goalDif[teamFound[1]] = group8goalDif[teamFound[1]] + (goal2 - goal1);
					}
					// Combined score orders by points, then goal difference, then team strength: 2
					// wins, 1 draw, diff +3 and strength 800 give 7*10000000 + 503*10000 + 800 =
					// 75030800. The controlled team gets 9999 so it wins every full tie.
					for(i=0;i<4;i++) { // prepare for multi-stage-comparison/sorting for the best two teams for exact finding in the point/goalDif-table:
						if(teamNoIndex[i] == MenuGameVars.iTeamNoTurnier[MenuGameVars.iPlayingTeams[3]])// make always the player selection to 1st
							group8points[i] = group8points[i]*10000000 + group8goalDif[i]*10000 + 9999;
						else group8points[i] = group8points[i]*10000000 + group8goalDif[i]*10000 + MenuGameVars.TeamStark[teamNoIndex[i]];
						group8goalDif[i] = -1;
					}
					// Picks the group winner as the highest combined score, then zeroes that score
					// so the next pass finds the runner-up; group8goalDif now holds position
					// indices, not goal differences.
					group8goalDif[0] = 0; if(group8points[1]>group8points[group8goalDif[0]] 
					                         ) group8goalDif[0] = 1; if(group8points[2]>group8points[group8goalDif[0]]) group8goalDif[0] = 
						2; if(group8points[3]>group8points[group8goalDif[0]]) group8goalDif[0] = 3; group8points[group8goalDif[0]] = 
						0;
					group8goalDif[1] = 0; if(group8points[1]>group8points[group8goalDif[1]]) group8goalDif[1] = 
						1; if(group8points[2]>group8points[group8goalDif[1]]) group8goalDif[1] = 
						2; if(group8points[3]>group8points[group8goalDif[1]]) group8goalDif[1] = 3; group8points[group8goalDif[1]] = 
						0;
					// Third pass finds the third-placed team; its score is not zeroed because it
					// is only read for the best-thirds wildcard ranking.
					group8goalDif[2] = 0; if(group8points[1]>group8points[group8goalDif[2]]) group8goalDif[2] = 
						1; if(group8points[2]>group8points[group8goalDif[2]]) group8goalDif[2] = 
						2; if(group8points[3]>group8points[group8goalDif[2]]) group8goalDif[2] = 3; 
					roundBestValues[g] = group8points[group8goalDif[2]];
					roundBestTeams[g] = teamNoIndex[group8goalDif[2]];
					// With 16 teams, group places are written straight into the quarter-final
					// slots from 8 upward.
					if(MenuGameVars.iAmountTurnierTeams > 16)
						j=0;
					else j=8; // devide the only knockout game from 16 teams into both semi finale games derived by the two possible teams
					if(MenuGameVars.iAmountTurnierTeams != 24) {
						// For 32 and 16 teams, a winner and the runner-up of the neighbouring group meet:
						// group 0 winner plus group 1 runner-up in slot 0, group 1 winner plus
						// group 0 runner-up in slot 1.
						if(g==0 || g==2 || g==4 || g==6) {
							MenuGameVars.TabelleKO[g+j,0] = MenuGameVars.TabelleKO[g+j,0] + teamNoIndex[group8goalDif[0]]*100;// add winner on x*100 + winner on y
							MenuGameVars.TabelleKO[g+j+1,0] = MenuGameVars.TabelleKO[g+j+1,0] + teamNoIndex[group8goalDif[1]];
						} else {
							MenuGameVars.TabelleKO[g+j,0] = MenuGameVars.TabelleKO[g+j,0] + teamNoIndex[group8goalDif[0]]*100;// add winner on x*100 + winner on y
							MenuGameVars.TabelleKO[g+j-1,0] = MenuGameVars.TabelleKO[g+j-1,0] + teamNoIndex[group8goalDif[1]];
						}
					} else {
						if(g==0) {
							MenuGameVars.TabelleKO[5,0] = MenuGameVars.TabelleKO[5,0] + teamNoIndex[group8goalDif[0]]*100;// add winner on x*100 + winner on y
							MenuGameVars.TabelleKO[0,0] = MenuGameVars.TabelleKO[0,0] + teamNoIndex[group8goalDif[1]]*100;
						}
						if(g==1) {
							MenuGameVars.TabelleKO[1,0] = MenuGameVars.TabelleKO[1,0] + teamNoIndex[group8goalDif[0]]*100;// add winner on x*100 + winner on y
							MenuGameVars.TabelleKO[7,0] = MenuGameVars.TabelleKO[7,0] + teamNoIndex[group8goalDif[1]]*100;
						}
						if(g==2) {
							MenuGameVars.TabelleKO[4,0] = MenuGameVars.TabelleKO[4,0] + teamNoIndex[group8goalDif[0]]*100;// add winner on x*100 + winner on y
							MenuGameVars.TabelleKO[0,0] = MenuGameVars.TabelleKO[0,0] + teamNoIndex[group8goalDif[1]];
						}
						if(g==3) {
							MenuGameVars.TabelleKO[2,0] = MenuGameVars.TabelleKO[2,0] + teamNoIndex[group8goalDif[0]]*100; // add winner on x*100 + winner on y
							MenuGameVars.TabelleKO[6,0] = MenuGameVars.TabelleKO[6,0] + teamNoIndex[group8goalDif[1]];
						}
						if(g==4) {
							MenuGameVars.TabelleKO[6,0] = MenuGameVars.TabelleKO[6,0] + teamNoIndex[group8goalDif[0]]*100;// add winner on x*100 + winner on y
							MenuGameVars.TabelleKO[3,0] = MenuGameVars.TabelleKO[3,0] + teamNoIndex[group8goalDif[1]];
						}
						if(g==5) {
							MenuGameVars.TabelleKO[3,0] = MenuGameVars.TabelleKO[3,0] + teamNoIndex[group8goalDif[0]]*100;// add winner on x*100 + winner on y
							MenuGameVars.TabelleKO[7,0] = MenuGameVars.TabelleKO[7,0] + teamNoIndex[group8goalDif[1]];
						}
					}
				} // -EOF of last loop in g->g phase:
				// with 24 teams the four best third-placed teams get wildcards:
				if(MenuGameVars.iAmountTurnierTeams == 24) {
					for(i=0;i<8;i++) {
						tableForZero[i] = 0;
						roundBestValues2[i] = 0;
					}
					int help=0;
					int help2=0;
					for(i=0;i<8;i++) {
						help=0;
						for(j=0;j<8;j++) {
							if(help < roundBestValues[j]) {
								help = roundBestValues[j];
								help2 = j;
							}
						}
						// tableForZero gets the values of the third-placed teams in descending order,
						// roundBestValues2 their team numbers
						tableForZero[i] = roundBestValues[help2]; 
						roundBestValues2[i] = roundBestTeams[help2];
						// pre-set to zero to prepare for next higher best:
						roundBestValues[help2] = 0;
					}
					// add the four best third-placed teams to the first knockout games
					MenuGameVars.TabelleKO[1,0] = MenuGameVars.TabelleKO[1,0] + roundBestValues2[0];
					MenuGameVars.TabelleKO[2,0] = MenuGameVars.TabelleKO[2,0] + roundBestValues2[1];
					MenuGameVars.TabelleKO[4,0] = MenuGameVars.TabelleKO[4,0] + roundBestValues2[2];
					MenuGameVars.TabelleKO[5,0] = MenuGameVars.TabelleKO[5,0] + roundBestValues2[3];
				}
				// Simulates the first knockout round at once, unless the controlled team plays in
				// it; with 16 teams that round is the quarter-finals.
				if(MenuGameVars.iAmountTurnierTeams > 16) CheckTurnierFillUpAll(0,7);
				else CheckTurnierFillUpAll(8,11);
			} // End turnier and start KO rounds
	}

	public virtual void CheckTurnierNextRound() {
		int i;
		int startPos = -1;
		int stopPos = -1;
		int teamNo1;
		int teamNo2;
		int goals1;
		int goals2;
		// TurnierKOPosition sets which round just ended: slots 0-7, 8-11 or 12-13.
		if(MenuGameVars.TurnierKOPosition < 8) { startPos = 0; stopPos = 8; }
		if(MenuGameVars.TurnierKOPosition >= 8 && MenuGameVars.TurnierKOPosition < 12) { startPos = 8; stopPos = 12; }
		if(MenuGameVars.TurnierKOPosition >= 12 && MenuGameVars.TurnierKOPosition < 14) { startPos = 12; stopPos = 14; }
		if(startPos > -1 && stopPos > -1) {
			for(i=startPos;i<stopPos;i++) {
				teamNo1 = (int) (MenuGameVars.TabelleKO[i,0]/100);
				teamNo2 = (int)(MenuGameVars.TabelleKO[i,0] - teamNo1*100);
				goals1 = (int) (MenuGameVars.TabelleKO[i,1]/100);
				goals2 = (int)(MenuGameVars.TabelleKO[i,1] - goals1*100);
				if(goals2 > goals1) {
					goals1 = teamNo1;
					teamNo1 = teamNo2;
					teamNo2 = goals1;
				}
				FillUpTabelle(startPos, i, teamNo1, teamNo2);
			}
		}
		// After winners move forward, the next round is filled up (simulated unless the controlled
		// team plays in it).
		if(startPos == 0) CheckTurnierFillUpAll(8,11);
		if(startPos == 8) CheckTurnierFillUpAll(12,13);
		if(startPos == 12) CheckTurnierFillUpAll(14,15);
	}

	public virtual void MakePause() {
		oPause = !oPause;
		// Opening the pause menu in mode 4 drops to mode 0, so closing it again loads the menu
		// scene instead of resuming.
		if(oPause && iAction == 4) { iAction = 0; } // if player want to go pause/in menu, remove connection mode
		if(!oPause && iAction == 0) { // if menu was send while in connection mode/iAction==4 so now turn back to training game and restart:
			if(MenuGameVars.oPC) GameObject.Find("PCCursor(Clone)").GetComponent<PCCurs>().EnableDisable(true);
			Application.LoadLevel("menu");
		} else { // normal game in/out pause mode:
			if(MenuGameVars.oPC) GameObject.Find("PCCursor(Clone)").GetComponent<PCCurs>().EnableDisable(oPause);
			if(oPause) {
				// A time scale of 0 freezes physics and timed updates while the menu is shown.
				Time.timeScale = 0;
				GetComponent<AudioSource>().Stop();
				Camera.main.orthographicSize = 22;
				// switch camera view to pause modus =>
				rotation = Camera.main.transform.rotation;
				rotation.eulerAngles = new Vector3(0, rotation.eulerAngles.y, rotation.eulerAngles.z);
				Camera.main.transform.rotation = rotation;
				Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, 200, Camera.main.transform.position.z);
				
				GetComponent<Karte>().FallAsleep();
				GetComponent<GOAL>().FallAsleep();
				GetComponent<Hints>().FallAsleep(-1);
				GetComponent<GUIInfo>().ActivateDeactivateTapInfo(false);
				
				// The menu is created 10 units in front of the top-down pause camera and turned to
				// face it; it is destroyed on resume.
				MenuInGameDummy = (GameObject) Instantiate(MenuInGame, new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y, Camera.main.transform.position.z+10), Quaternion.identity);
				rotation = MenuInGameDummy.transform.rotation;
				rotation.eulerAngles = new Vector3(rotation.eulerAngles.x, 180, rotation.eulerAngles.z);
				MenuInGameDummy.transform.rotation = rotation;
				rotation = MenuInGameDummy.transform.rotation;
				rotation.eulerAngles = new Vector3(90, rotation.eulerAngles.y, rotation.eulerAngles.z);
				MenuInGameDummy.transform.rotation = rotation;
			} else {
				// CamFOV 0 keeps the wide size 22; any other value uses the closer 17.
				if(MenuGameVars.CamFOV==0)
					Camera.main.orthographicSize = 22;
				else Camera.main.orthographicSize = 17;
				// switch back to normal portrait angle to continue game:
				rotation = Camera.main.transform.rotation;
				rotation.eulerAngles = new Vector3(70, rotation.eulerAngles.y, rotation.eulerAngles.z);
				Camera.main.transform.rotation = rotation;
				Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, GetComponent<CameraMovement>().heightY, Camera.main.transform.position.z);
				
				if(!MenuGameVars.oTraining) GetComponent<AudioSource>().Play();
				Destroy(MenuInGameDummy);
				// Time resumes only after the camera and menu are restored.
				Time.timeScale=1;
			}
			GetComponent<GUIInfo>().MakeLeavePause();
			if(oPause) 
				iSwitchTextureMobile = -2;
			else iSwitchTextureMobile = -1;
			GameObject.Find("JoystickMobile").GetComponent<JoystickTouchpadOwn>().EnableDisable(!oPause);
		}
		if(iPlayerSteuerbar[0] > -1) PlayerSteuerbar.GetComponent<Renderer>().enabled = true;
	}

	public virtual void OnDestroy() {
		// oEndGameChecked stops a result from being stored twice, because this runs whenever the
		// object is destroyed.
		if(MenuGameVars.oTurnier && !oEndGameChecked) { // if the game end was not yet checked
			if(MenuGameVars.TurnierZeile > -1 && MenuGameVars.TurnierGruppe > -1) {
				// Scores over 99 would overflow into the team1 part of the packed result.
				MenuGameVars.Tabelle[MenuGameVars.TurnierGruppe,MenuGameVars.TurnierZeile,1] = Spielstand[0]*100 + Spielstand[1];
				PlayerSecurePrefs.SetInt("Tabelle"+MenuGameVars.TurnierGruppe+"-"+MenuGameVars.TurnierZeile+"-"+"1", MenuGameVars.Tabelle[MenuGameVars.TurnierGruppe,MenuGameVars.TurnierZeile,1]);
				
				CheckTurnierLastGameVorrundeDone();
			}
			if(MenuGameVars.TurnierKOPosition > -1) {
				MenuGameVars.TabelleKO[MenuGameVars.TurnierKOPosition,1] = Spielstand[0]*100 + Spielstand[1];
				PlayerSecurePrefs.SetInt("TabelleKO"+MenuGameVars.TurnierKOPosition+"-1",MenuGameVars.TabelleKO[MenuGameVars.TurnierKOPosition,1]);
				CheckTurnierNextRound();
			}
		}
		oEndGameChecked = true;
	}	
}
