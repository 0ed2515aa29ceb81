/*
 * Turns team ratings, difficulty, tactics and menu settings into per-player attributes, kits and
 * match state, and also provides foul handling, tactic-table loading and several per-frame checks
 * for the controlled player and goalkeepers. Players is indexed as one array: 0–10 are team 0 with
 * its goalkeeper at 0, and 11–21 are team 1 with its goalkeeper at 11. In training, slots 12–21
 * are skipped by the strength setup and by the found-position and found-rotation checks.
 * SetupTeams assigns each player's whichJob, and MakeTrikos then uses that value to pick hair
 * materials, so SetupTeams has to run first. LoadTactics scales its table by vAus, so vAus must be
 * set before it runs.
 */
using UnityEngine;

public partial class Game : MonoBehaviour {

/// <summary>
/// Builds each player's shooting, running and tackling values in layers. First come base values
/// from the team tier, the speed factor and iLevel. Training overrides come next, then the tactic
/// role adjustments. A final ResetPlayer pass runs last. Each later layer reads or overwrites
/// values from the earlier ones, so the order of the steps matters.
/// </summary>
public virtual void SetupTeams (){
	
	int i;
	int speedStaerke = 0;
	int schussStaerke = 0;
	
	// The speed factor shifts shooting and running by the same amount. A factor of 0 gives -1, a
	// factor of 1 gives +1, and any other value, including a negative one, gives +3.
	if (iSpeedFactor==0){
		speedStaerke=-1;
		schussStaerke=-1;
	} else if (iSpeedFactor==1){
		speedStaerke=1;
		schussStaerke=1;
	} else {
		speedStaerke=3;
		schussStaerke=3;
	}
	
	// Maps a team rating onto tiers 0–6. For example, a rating of 1000 passes the 900 threshold
	// but not 1050, so the tier is 3. Anything below 700 is tier 0.
	for(i=0; i<2;i++){
		if (TeamStarkInGame[i] >= 1300) iTeamStaerke[i] = 6;
		else if (TeamStarkInGame[i] >= 1150) iTeamStaerke[i] = 5;
		else if (TeamStarkInGame[i] >= 1050) iTeamStaerke[i] = 4;
		else if (TeamStarkInGame[i] >= 900) iTeamStaerke[i] = 3;
		else if (TeamStarkInGame[i] >= 800) iTeamStaerke[i] = 2;
		else if (TeamStarkInGame[i] >= 700) iTeamStaerke[i] = 1;
		else iTeamStaerke[i] = 0;
	}
	
	// Sets team 0's field players, slots 1–10. With tier 3 and speed factor 1, shooting is
	// 25+3+1=29, running is 10+3/3+1=12 and tackling is 10+3*2=16.
	for (i=1; i<11; i++){
		Players[i].GetComponent<Player>().schussStaerke=Mathf.RoundToInt(25 + iTeamStaerke[0] + schussStaerke);
		Players[i].GetComponent<Player>().laufStaerke=Mathf.RoundToInt(10 + iTeamStaerke[0]/3 + speedStaerke);
		Players[i].GetComponent<Player>().tacklingStaerke=Mathf.RoundToInt(10 + iTeamStaerke[0]*2);
	}
	
	// In training, team 1's field players are left untouched here and again in the tactic step
	// below.
	if (MenuGameVars.oTraining==false){
		for (i=12; i<22; i++){
			Players[i].GetComponent<Player>().schussStaerke=Mathf.RoundToInt(24 + iLevel + iTeamStaerke[1] + schussStaerke);
			Players[i].GetComponent<Player>().laufStaerke=Mathf.RoundToInt(iLevel + 9 + iTeamStaerke[1]/3 + speedStaerke);
			Players[i].GetComponent<Player>().tacklingStaerke=Mathf.RoundToInt(9 + iLevel + iTeamStaerke[1]*2);
		}
	}
	// The pass range grows with team tier, and for team 1 also with iLevel. For example, tier 3
	// gives team 0 a range of 18, while tier 3 at level 2 gives team 1 13+4+3=20.
	iMaxPassDistance[0]=15 + iTeamStaerke[0];
	iMaxPassDistance[1]=13 + iLevel*2 + iTeamStaerke[1];
	
	// Goalkeepers always get job 0, and the tactic loop below never touches them. Team 0's keeper
	// runs one point faster than its field players.
	Players[0].GetComponent<Player>().whichJob = 0;
	Players[0].GetComponent<Player>().schussStaerke = Mathf.RoundToInt(25 + iTeamStaerke[0] + schussStaerke);
	Players[0].GetComponent<Player>().laufStaerke = Mathf.RoundToInt(11 + iTeamStaerke[0]/3 + speedStaerke);
	Players[0].GetComponent<Player>().tacklingStaerke = Mathf.RoundToInt(10 + iTeamStaerke[0]*2);
	
	Players[11].GetComponent<Player>().whichJob = 0;
	Players[11].GetComponent<Player>().schussStaerke = Mathf.RoundToInt(iLevel*2 + 23 + iTeamStaerke[1] + schussStaerke);
	Players[11].GetComponent<Player>().laufStaerke = Mathf.RoundToInt(iLevel*2 + 9 + iTeamStaerke[1]/3 + speedStaerke);
	Players[11].GetComponent<Player>().tacklingStaerke = Mathf.RoundToInt(iLevel + 9 + iTeamStaerke[1]*2);
	
	
	// The values are written in milliseconds divided by 1000. A match opponent's keeper reacts in
	// 0.035 s at level 0, 0.1 s at level 1 and 0.25 s at level 2 or higher.
	reactionTimeGoalie[0] = 100.0f/1000.0f;	//in seconds
	
	if (MenuGameVars.oTraining==true){
		reactionTimeGoalie[1] = 100.0f/1000.0f;	//in seconds
	} else {
		if (iLevel==0) reactionTimeGoalie[1] = 35.0f/1000.0f;
		if (iLevel==1) reactionTimeGoalie[1] = 100.0f/1000.0f;
		if (iLevel>1) reactionTimeGoalie[1] = 250.0f/1000.0f;
	}
	// This falls linearly with difficulty: level 0 gives 0.8, level 1 gives 0.6 and level 2 gives
	// 0.4.
	reactionTimeOpp = (0.8f - iLevel*0.2f);
		
		
	// This block must stay after the goalkeeper setup above, because it replaces both keepers'
	// values. In training the values come from fixed numbers, not from team tier.
	if (MenuGameVars.oTraining==true){
		Players[0].GetComponent<Player>().whichJob = 0;
		Players[0].GetComponent<Player>().schussStaerke = Mathf.RoundToInt(30 + schussStaerke);
		Players[0].GetComponent<Player>().laufStaerke = Mathf.RoundToInt(11 + speedStaerke);
		Players[0].GetComponent<Player>().tacklingStaerke = Mathf.RoundToInt(20);
		
		
		Players[11].GetComponent<Player>().whichJob = 0;
		Players[11].GetComponent<Player>().schussStaerke = Mathf.RoundToInt(30 + schussStaerke);
		Players[11].GetComponent<Player>().laufStaerke = Mathf.RoundToInt(10 + iLevel + speedStaerke);
		Players[11].GetComponent<Player>().tacklingStaerke = Mathf.RoundToInt(20);
	}

	// A new int array starts out all zeros. If iTacTic holds a value outside 0–3, no case matches
	// and every field player gets job 1.
	int[] fieldJob = new int[10];
	switch (iTacTic[0]){
	case 0:
		fieldJob[0]=0;
		fieldJob[1]=0;
		fieldJob[2]=0;
		fieldJob[3]=0;
		fieldJob[4]=1;
		fieldJob[5]=1;
		fieldJob[6]=2;
		fieldJob[7]=2;
		fieldJob[8]=2;
		fieldJob[9]=2;
		break;
	case 1:
		fieldJob[0]=0;
		fieldJob[1]=0;
		fieldJob[2]=0;
		fieldJob[3]=0;
		fieldJob[4]=1;
		fieldJob[5]=1;
		fieldJob[6]=1;
		fieldJob[7]=2;
		fieldJob[8]=2;
		fieldJob[9]=2;
		break;
	case 2:
		fieldJob[0]=0;
		fieldJob[1]=0;
		fieldJob[2]=1;
		fieldJob[3]=0;
		fieldJob[4]=0;
		fieldJob[5]=1;
		fieldJob[6]=1;
		fieldJob[7]=2;
		fieldJob[8]=1;
		fieldJob[9]=2;
		break;
	case 3:
		fieldJob[0]=0;
		fieldJob[1]=0;
		fieldJob[2]=0;
		fieldJob[3]=0;
		fieldJob[4]=0;
		fieldJob[5]=1;
		fieldJob[6]=1;
		fieldJob[7]=2;
		fieldJob[8]=2;
		fieldJob[9]=1;
		break;
	}
		
	
	// Maps fieldJob onto whichJob. fieldJob 0 becomes job 1, which loses an eighth of shooting and
	// a tenth of running and gains a fifth of tackling. fieldJob 1 becomes job 2 and stays
	// unchanged. fieldJob 2 becomes job 3, which gains an eighth of shooting and a tenth of
	// running. The adjustments read the base values set above, so this loop must follow them.
	for (i=1; i<11; i++){
		if (fieldJob[i-1]==0){
			Players[i].GetComponent<Player>().whichJob = 1;
			Players[i].GetComponent<Player>().schussStaerke = Players[i].GetComponent<Player>().schussStaerke - Mathf.Abs(Players[i].GetComponent<Player>().schussStaerke/8);
			Players[i].GetComponent<Player>().tacklingStaerke = Players[i].GetComponent<Player>().tacklingStaerke + Mathf.Abs(Players[i].GetComponent<Player>().tacklingStaerke/5);
			Players[i].GetComponent<Player>().laufStaerke = Players[i].GetComponent<Player>().laufStaerke - Mathf.Abs(Players[i].GetComponent<Player>().laufStaerke/10);
		}
		if (fieldJob[i-1]==1){
			Players[i].GetComponent<Player>().whichJob = 2;
		}
		if (fieldJob[i-1]==2){
			Players[i].GetComponent<Player>().whichJob = 3;
			Players[i].GetComponent<Player>().schussStaerke = Players[i].GetComponent<Player>().schussStaerke + Mathf.Abs(Players[i].GetComponent<Player>().schussStaerke/8);
			Players[i].GetComponent<Player>().tacklingStaerke = Players[i].GetComponent<Player>().tacklingStaerke - Mathf.Abs(Players[i].GetComponent<Player>().schussStaerke/3);
			Players[i].GetComponent<Player>().laufStaerke = Players[i].GetComponent<Player>().laufStaerke + Mathf.Abs(Players[i].GetComponent<Player>().laufStaerke/10);
		}
		
	}
	
	// The opponent's formation is applied only in a match. The same fieldJob array is reused and
	// overwritten by whichever case matches.
	if (MenuGameVars.oTraining==false){
		switch (iTacTic[1]){
		case 0:
			fieldJob[0]=0;
			fieldJob[1]=0;
			fieldJob[2]=1;
			fieldJob[3]=0;
			fieldJob[4]=0;
			fieldJob[5]=1;
			fieldJob[6]=2;
			fieldJob[7]=2;
			fieldJob[8]=2;
			fieldJob[9]=2;
			break;
		case 1:
			fieldJob[0]=0;
			fieldJob[1]=0;
			fieldJob[2]=1;
			fieldJob[3]=0;
			fieldJob[4]=0;
			fieldJob[5]=1;
			fieldJob[6]=2;
			fieldJob[7]=2;
			fieldJob[8]=1;
			fieldJob[9]=2;
			break;
		case 2:
			fieldJob[0]=0;
			fieldJob[1]=1;
			fieldJob[2]=1;
			fieldJob[3]=0;
			fieldJob[4]=0;
			fieldJob[5]=0;
			fieldJob[6]=2;
			fieldJob[7]=2;
			fieldJob[8]=1;
			fieldJob[9]=1;
			break;
		case 3:
			fieldJob[0]=0;
			fieldJob[1]=0;
			fieldJob[2]=1;
			fieldJob[3]=0;
			fieldJob[4]=0;
			fieldJob[5]=0;
			fieldJob[6]=2;
			fieldJob[7]=1;
			fieldJob[8]=1;
			fieldJob[9]=2;
			break;
		}
			
		
		for (i=12; i<22; i++){
			if (fieldJob[i-12]==0){
				Players[i].GetComponent<Player>().whichJob = 1;
				Players[i].GetComponent<Player>().schussStaerke = Players[i].GetComponent<Player>().schussStaerke - Mathf.Abs(Players[i].GetComponent<Player>().schussStaerke/8);
				Players[i].GetComponent<Player>().tacklingStaerke = Players[i].GetComponent<Player>().tacklingStaerke + Mathf.Abs(Players[i].GetComponent<Player>().tacklingStaerke/5);
				Players[i].GetComponent<Player>().laufStaerke = Players[i].GetComponent<Player>().laufStaerke - Mathf.Abs(Players[i].GetComponent<Player>().laufStaerke/10);
			}
			if (fieldJob[i-12]==1){
				Players[i].GetComponent<Player>().whichJob = 2;
			}
			if (fieldJob[i-12]==2){
				Players[i].GetComponent<Player>().whichJob = 3;
				Players[i].GetComponent<Player>().schussStaerke = Players[i].GetComponent<Player>().schussStaerke + Mathf.Abs(Players[i].GetComponent<Player>().schussStaerke/8);
				Players[i].GetComponent<Player>().tacklingStaerke = Players[i].GetComponent<Player>().tacklingStaerke - Mathf.Abs(Players[i].GetComponent<Player>().schussStaerke/3);
				Players[i].GetComponent<Player>().laufStaerke = Players[i].GetComponent<Player>().laufStaerke + Mathf.Abs(Players[i].GetComponent<Player>().laufStaerke/10);
			}
			
		}
			
	}
	// need to reset to primary position after setup strength values 
	for (i=0; i<iPlayersGesamt; i++)
		Players[i].GetComponent<Player>().ResetPlayer();
     }





/// <summary>
/// Picks the kit textures, the hair materials and the team highlight colours for both sides, then
/// sets iAction to 1. Hair materials are indexed by whichJob plus a per-team colour offset of 0 or
/// 4, so whichJob must already be set.
/// </summary>
public virtual void MakeTrikos(){

	int i;
	int[] iTrikoNumber = new int[2];
		iTrikoNumber[0] = 0;
		iTrikoNumber[1] = 0;
	bool[] oErsatz = new bool[2];
		oErsatz[0] = false;
		oErsatz[1] = false;

	int[] iColorNumber = new int[2];
		iColorNumber[0] = -1;
		iColorNumber[1] = -1;

	int[] useTexture = new int[2];
		useTexture[0] = 0;
		useTexture[1] = 0;
	
	// A negative shirt colour for a team switches it to the second texture variant and to hair
	// colour offset 4.
	for(i=0;i<2;i++){
		if (MenuGameVars.TeamShirtColor[iPlayingTeamsGame[i]]<0){
			iColorNumber[i]=4;
			useTexture[i]=1;
		}
	}
	
	// Gives any team without an offset a value that differs from the other team's. If one team has
	// 4, the other gets 0. If neither team has one, team 0 gets 0 and team 1 gets 4. If both have
	// 4, they stay at 4.
	if(iColorNumber[0]==-1 || iColorNumber[1]==-1){
		if (iColorNumber[0]==4 && iColorNumber[1]==-1) iColorNumber[1]=0;
		if (iColorNumber[0]==-1 && iColorNumber[1]==4) iColorNumber[0]=0;
		if (iColorNumber[0]==-1 && iColorNumber[1]==-1){
			iColorNumber[0]=0;
			iColorNumber[1]=4;
		}
	}
	
	// When both teams share a shirt colour, compared by absolute value, one team wears its
	// alternative kit and number. Team 1 changes when oPlayerHome is true, and team 0 changes
	// otherwise.
	if (MenuGameVars.oTraining==false){
		if (Mathf.Abs(MenuGameVars.TeamShirtColor[iPlayingTeamsGame[0]])==Mathf.Abs(MenuGameVars.TeamShirtColor[iPlayingTeamsGame[1]])){
			if (oPlayerHome==true){
				oErsatz[1]=true;
			} else {
				oErsatz[0]=true;
			}
		}
	}
	// The goalkeeper textures use slots 0/1 for team 0 and slots 2/3 for team 1, and the texture
	// flag picks within each pair.
	PlayerMatTrikot[2].mainTexture = PlayerTexTrikotGoalie[0+useTexture[0]];
	PlayerMatTrikot[3].mainTexture = PlayerTexTrikotGoalie[2+useTexture[1]];
	
	// With simple kits, the number index is fixed to 8 for team 0 and 4 for team 1, whatever the
	// team choice.
	if (oEasyTrikot==false){
		if (oErsatz[0]==false){
			PlayerMatTrikot[0].mainTexture = PlayerTexTrikot[iPlayingTeamsGame[0]];
		}else{
			PlayerMatTrikot[0].mainTexture = PlayerTexTrikotErsatz[iPlayingTeamsGame[0]];
		}
		if (oErsatz[0]==false){
			iTrikoNumber[0] = Mathf.Abs(MenuGameVars.TeamShirtColor[iPlayingTeamsGame[0]]);
		}else{
			iTrikoNumber[0] = Mathf.Abs(MenuGameVars.TeamShirtColorA[iPlayingTeamsGame[0]]);
		}
		// Team 1's kit is set only when there are more than 11 players, that is, when a second
		// team exists.
		if (iPlayersGesamt>11){
			if (oErsatz[1]==false){
				PlayerMatTrikot[1].mainTexture = PlayerTexTrikot[iPlayingTeamsGame[1]];
			}else{
				PlayerMatTrikot[1].mainTexture = PlayerTexTrikotErsatz[iPlayingTeamsGame[1]];
			}			
			if (oErsatz[1]==false){
				iTrikoNumber[1] = Mathf.Abs(MenuGameVars.TeamShirtColor[iPlayingTeamsGame[1]]);
			}else{
				iTrikoNumber[1] = Mathf.Abs(MenuGameVars.TeamShirtColorA[iPlayingTeamsGame[1]]);
			}
		}
		// Training replaces the numbers chosen above and dresses team 1 in team 0's texture.
		if (MenuGameVars.oTraining==true){
			iTrikoNumber[0]=8;
			PlayerMatTrikot[0].mainTexture = PlayerTexTrikot[iPlayingTeamsGame[0]];
			iTrikoNumber[1]=3;
			PlayerMatTrikot[1].mainTexture = PlayerMatTrikot[0].mainTexture;
		}
	}else{
		PlayerMatTrikot[0].mainTexture = PlayerTexTrikotSimple[0+useTexture[0]];
		iTrikoNumber[0]=8;
		iTrikoNumber[1]=4;
		if (iPlayersGesamt>11) PlayerMatTrikot[1].mainTexture = PlayerTexTrikotSimple[2+useTexture[1]];
	}
	
	// PosNumber is the player's slot within its own team, running 0–10 for both sides. Hair uses
	// the team's colour offset plus the player's job.
	for (i=0; i<iPlayersGesamt; i++){
		if (i<11){
			Players[i].GetComponent<Player>().PosNumber = i;
			// In penalty training, slots 1–5 of team 0 wear team 1's kit and hair set.
			if (i>0 && i<6 && MenuGameVars.oTraining==true && MenuGameVars.oTrainingElfmeter==true){
				Players[i].GetComponent<Player>().RenderHair.GetComponent<Renderer>().material=PlayerMatHair[Players[i].GetComponent<Player>().whichJob+iColorNumber[1]];
				Players[i].GetComponent<Player>().RenderModel.GetComponent<Renderer>().material=PlayerMatTrikot[1];
			}else{
				Players[i].GetComponent<Player>().RenderHair.GetComponent<Renderer>().material=PlayerMatHair[Players[i].GetComponent<Player>().whichJob+iColorNumber[0]];
				Players[i].GetComponent<Player>().RenderModel.GetComponent<Renderer>().material=PlayerMatTrikot[0];
			}
		} else{
			Players[i].GetComponent<Player>().PosNumber = i-11;
			Players[i].GetComponent<Player>().RenderHair.GetComponent<Renderer>().material=PlayerMatHair[Players[i].GetComponent<Player>().whichJob+iColorNumber[1]];
			Players[i].GetComponent<Player>().RenderModel.GetComponent<Renderer>().material=PlayerMatTrikot[1];
		}
	}
	// These lines run after the loop, which gave the goalkeepers field kits, and replace those
	// kits with the goalkeeper materials.
	Players[0].GetComponent<Player>().RenderModel.GetComponent<Renderer>().material=PlayerMatTrikot[2];
	Players[11].GetComponent<Player>().RenderModel.GetComponent<Renderer>().material=PlayerMatTrikot[3];
	
	
	// Kit numbers 1–10 choose a highlight colour. Any other number, such as 0, leaves colTeam[i]
	// as it was.
	for (i=0; i<2; i++){
		switch (iTrikoNumber[i]){
		case 1:
			colTeam[i] = new Vector4(0.45f,0.45f,0.45f,0.45f);
			break;
		case 2:
			colTeam[i] = new Vector4(0.5f,0.25f,0.0f,0.45f);
			break;
		case 3:
			colTeam[i] = new Vector4(0.45f,0.0f,0.0f,0.45f);
			break;
		case 4:
			colTeam[i] = new Vector4(0.45f,0.45f,0.0f,0.45f);
			break;
		case 5:
			colTeam[i] = new Vector4(0.25f,0.5f,0.25f,0.45f);
			break;
		case 6:
			colTeam[i] = new Vector4(0.1f,0.2f,0.1f,0.45f);
			break;
		case 7:
			colTeam[i] = new Vector4(0.38f,0.38f,0.55f,0.45f);
			break;
		case 8:
			colTeam[i] = new Vector4(0.1f,0.1f,0.3f,0.45f);
			break;
		case 9:
			colTeam[i] = new Vector4(0.3f,0.05f,0.1f,0.45f);
			break;
		case 10:
			colTeam[i] = new Vector4(0.05f,0.05f,0.05f,0.45f);
			break;
		}
	}
	
	iAction = 1;
	bSubAction = false;
	   }


/// <summary>
/// Fills Strategy with 609 rows of 10 field positions decoded from Tactics.text. The text must hold
/// at least 6090 lines, read in order. A short or non-numeric line makes the indexing or int.Parse
/// throw.
/// </summary>
public virtual void LoadTactics(){
	Strategy = new Vector2[609,10];
	int i;
	int k;
	int packedPos;
	int iWord = 0;
	string entireText = Tactics.text;
	
	// Splits on the newline character. int.Parse accepts a trailing carriage return because it
	// allows trailing white space.
	string[] wordArray = entireText.Split("\n"[0]);
	for (i=0; i<608; i++){
		for (k=0;k<10;k++){
			packedPos=int.Parse(wordArray[iWord]);
			// Each line packs two coordinates as x*1000+y, and integer division separates them.
			// For example, 131205 gives x=131 and y=205.
			Strategy[i,k].x = Mathf.RoundToInt(packedPos/1000);
			Strategy[i,k].y = packedPos - (Strategy[i,k].x)*1000;
			// The scaling maps raw x 0–262 onto -vAus.x to +vAus.x, and raw y 0–410 onto -vAus.y
			// to +vAus.y. So 131205 decodes to the pitch centre (0,0), and 0 decodes to the corner
			// (-vAus.x,-vAus.y).
			Strategy[i,k].x = (Strategy[i,k].x) * (vAus.x/131) - vAus.x;
			Strategy[i,k].y = (Strategy[i,k].y) * (vAus.y/205) - vAus.y;
			iWord++;
		}
	}
	// Row 608 is decoded the same way after the main loop.
	for (k=0;k<10;k++){
		packedPos=int.Parse(wordArray[iWord]);
		Strategy[608,k].x = Mathf.RoundToInt(packedPos/1000);
		Strategy[608,k].y = packedPos - (Strategy[608,k].x)*1000;
		Strategy[608,k].x = (Strategy[608,k].x) * (vAus.x/131) - vAus.x;
		Strategy[608,k].y = (Strategy[608,k].y) * (vAus.y/205) - vAus.y;
		iWord++;
	}
}

/// <summary>
/// Records a foul, sets its grade in iFoulArt, plays the matching sounds and moves the game into
/// action 99 for one second. A negative fouler index marks a grade-0 foul, and its sign is removed
/// before the index is stored.
/// </summary>
public virtual void MakeFoul(int fouler, int gefoult, float degs){
	CalcOffSide(true);
	iPlayerLeaves = -1;
	fBallPosFoul = new Vector2(BallPos.x,BallPos.z);
	// A grade-0 foul skips the direction and zone checks and plays no foul sound, only the
	// whistle.
	if (fouler < 0){
		fouler=-fouler;
		iFoulArt = 0;
	} else {
		iFoulArt = 1;
		// A tackle from within 20° of the front or back gets grade 2 with a 4-in-10 chance.
		// Random.Range over ints excludes 10, so only the values 6–9 pass.
		if (degs<20 || degs > 160){
			if (Random.Range(0,10) > 5) iFoulArt = 2;
		}
		// The && operators bind before ||, so the two direction cases are alternatives. Zone 1 or
		// 10 raises the grade by one when the fouler is on the side the direction value pairs with
		// that zone: team 1 (index above 10) or team 0.
		if (BallFeldPos==1 || BallFeldPos==10){
			if (iPlayerDirectionUp==1 && ((BallFeldPos==1 && fouler>10) || (BallFeldPos==10 && fouler<11)) || 
				iPlayerDirectionUp==-1 && ((BallFeldPos==10 && fouler>10) || (BallFeldPos==1 && fouler<11))){
				iFoulArt++;
			}
		}
		// Outside a penalty game, every non-negative foul is graded 1, whatever was decided above.
		if (oPenaltyGame==false) iFoulArt = 1;
	}
	iPlayerDidFoul = fouler;
	// The inner if/else is the body of the outer if. Grade 2 or higher plays the heavy sound, and
	// grade 1 plays the light one.
	if (iFoulArt>0)
		if (iFoulArt>1){
			GetComponent<AudioSource>().PlayOneShot(SoundFoul);
		}else{
			GetComponent<AudioSource>().PlayOneShot(SoundFoulMini);
		}
	CalcFindPositionAuslauf();
	GetComponent<AudioSource>().PlayOneShot(PfiffKurz);
	ResetTackling();
	// These values hand control to the action handler. fActionTimer holds it for one second.
	iBallAction = 100;
	iAction = 99;
	fActionTimer = Time.time + 1;
	bSubAction = false;
}


/// <summary>
/// Moves the controlled player back to PositionBAK if it has entered either of two zones near the
/// end lines.
/// </summary>
public virtual void CheckPlayerFalsePosition()
{
    Vector2 vPlayer;
    if (iPlayerSteuerbar[0] > -1) {
        vPlayer.x = Players[iPlayerSteuerbar[0]].transform.position.x;
        vPlayer.y = Players[iPlayerSteuerbar[0]].transform.position.z;
        // Taking absolute values lets one test cover both ends and both sides of the pitch.
        vPlayer.x = Mathf.Abs(vPlayer.x);
        vPlayer.y = Mathf.Abs(vPlayer.y);
        // The first zone is the x band from vGoalInnen.x-0.35 to vGoalAussen.x+0.35, within 0.5 of
        // the end line.
        if (vPlayer.x >= (vGoalInnen.x - 0.35f) && vPlayer.x <= (vGoalAussen.x + 0.35f) && vPlayer.y > (vAus.y - 0.5f)) Players[iPlayerSteuerbar[0]].transform.position = Players[iPlayerSteuerbar[0]].GetComponent<Player>().PositionBAK;
        // The second zone is any x inside vGoalInnen.x-0.35, beyond vGoalInnen.z-0.5.
        if (vPlayer.x <= (vGoalInnen.x - 0.35f) && vPlayer.y > (vGoalInnen.z - 0.5f)) Players[iPlayerSteuerbar[0]].transform.position = Players[iPlayerSteuerbar[0]].GetComponent<Player>().PositionBAK;
    }
}


/// <summary>
/// Hides the landing, controlled and pass-target markers and cancels a prepared kick.
/// </summary>
public virtual void CalcBallUnspielbar()
{
    BallAuftreffPunkt.GetComponent<Renderer>().enabled = false;
    PlayerSteuerbar.GetComponent<Renderer>().enabled = false;
    PlayerAnspielbar.GetComponent<Renderer>().enabled = false;
    oPrepareKickBall = false;
}


/// <summary>
/// Allows a cross only when the controlled player holds the ball beyond vStrafRaum.y in the
/// attacking direction and the side and facing tests pass.
/// </summary>
public virtual void CheckFlankePossible(){
	oAllowFlanke = false;
	// Multiplying by iPlayerDirectionUp makes the depth test work for either attacking direction.
	if (iPlayerSteuerbar[0] > -1 && ballIsAttachedAtPlayer == iPlayerSteuerbar[0] && (BallPos.z * iPlayerDirectionUp) >= vStrafRaum.y){
		if (BallPos.x >= vStrafRaum.x && (Players[iPlayerSteuerbar[0]].transform.rotation.eulerAngles.y < 4.5f || Players[iPlayerSteuerbar[0]].transform.rotation.eulerAngles.y > 175.5f) ||
			-BallPos.x >= vStrafRaum.x && (Players[iPlayerSteuerbar[0]].transform.rotation.eulerAngles.y < 184.5f || Players[iPlayerSteuerbar[0]].transform.rotation.eulerAngles.y > 355.5f)){			
			oAllowFlanke = true;
			// When this runs after CheckEasyGoalPossible, an allowed cross cancels the easy-goal
			// option.
			oAllowEasyGoal = false;
		}
	}
}


/// <summary>
/// Allows the easy goal when the ball carrier is inside the vStrafRaum.x width, fDistToGoal is
/// below 30, and the facing is within 55° of the direction to the goal centre.
/// </summary>
public virtual void CheckEasyGoalPossible(){
	oAllowEasyGoal = false;
	if (iPlayerSteuerbar[0] > -1 && ballIsAttachedAtPlayer == iPlayerSteuerbar[0] && Mathf.Abs(BallPos.x) < vStrafRaum.x && fDistToGoal < 30){
		// The angle difference is wrapped into the range up to ±180. For example, 360+350-10=700
		// becomes 340 and then -20, which passes. A difference of 80 fails.
		float diffAngle = 360.0f + GetAngleDeg(((vAus.y * iPlayerDirectionUp) - Players[iPlayerSteuerbar[0]].transform.position.z),(Players[iPlayerSteuerbar[0]].transform.position.x * -1))-Players[iPlayerSteuerbar[0]].transform.eulerAngles.y;
		if (diffAngle > 360) diffAngle = diffAngle - 360;
		if (diffAngle > 180) diffAngle = diffAngle - 360;
		if (Mathf.Abs(diffAngle) <= 55) oAllowEasyGoal = true;

	}
}

/// <summary>
/// Gives up control of a player whose model no camera currently renders, and hides the control
/// marker.
/// </summary>
public virtual void CheckPlayerSteuerbarVisible()
{
    if (iPlayerSteuerbar[0] > -1) {
        if (!Players[iPlayerSteuerbar[0]].GetComponent<Player>().RenderModel.GetComponent<Renderer>().isVisible) {
            iPlayerSteuerbar[0] = -1;
            PlayerSteuerbar.GetComponent<Renderer>().enabled = false;
        }
    }
}


/// <summary>
/// Returns true only if every checked player has its foundRotation set. With allPlayers it checks
/// slots 0–11, plus 12–21 outside training. Otherwise it checks only the two goalkeepers.
/// </summary>
public virtual bool CheckPlayerFoundRotation(bool allPlayers)
{
    bool gefunden = true;
    int i;
    if (allPlayers == true) {
        for (i = 0; i < 12; i++) if (Players[i].GetComponent<Player>().foundRotation == false) gefunden = false;
        if (MenuGameVars.oTraining == false) {
            for (i = 0; i < 10; i++) if (Players[i + 12].GetComponent<Player>().foundRotation == false) gefunden = false;
        }
    }
    else if (Players[0].GetComponent<Player>().foundRotation == false || Players[11].GetComponent<Player>().foundRotation == false) gefunden = false;
    return gefunden;
}


/// <summary>
/// This is the same check as the rotation version, applied to foundPosition.
/// </summary>
public virtual bool CheckPlayerFoundPosition(bool allPlayers)
{
    bool gefunden = true;
    int i;
    if (allPlayers == true) {
        for (i = 0; i < 12; i++) if (Players[i].GetComponent<Player>().foundPosition == false) gefunden = false;
        if (MenuGameVars.oTraining == false) {
            for (i = 0; i < 10; i++) if (Players[i + 12].GetComponent<Player>().foundPosition == false) gefunden = false;
        }
    }
    else if (Players[0].GetComponent<Player>().foundPosition == false || Players[11].GetComponent<Player>().foundPosition == false) gefunden = false;
    return gefunden;
    
}


/// <summary>
/// Computes fShootballGoalieX, the x position tied to an expected shot.
/// </summary>
public virtual void CalcGoalieWalkToSchussBall()
{

	float winkel, abstand;
	
	// When no one holds the ball, the target is the centre, x=0.
	if (ballIsAttachedAtPlayer == -1) {
		fShootballGoalieX = 0;
	}else{
		// Any value above -998 in fEasyGoalAim is taken as a set aim and used directly.
		if (fEasyGoalAim > -998){
			fShootballGoalieX = fEasyGoalAim;
		}else if (oAllowEasyGoal == true && ballIsAttachedAtPlayer < 11 && FireButtonHoldTime[0] < 0.1f){
			winkel = (fAnglePlayerToGoal)*iPlayerDirectionUp;
			if (winkel >= -2.25f && winkel <= 2.25f){
				fShootballGoalieX = 0;
			}else if (winkel < 0 && winkel >= -55){
				fShootballGoalieX = vGoalInnen.x-1;
			}else if (winkel > 0 && winkel <= 55) {
				fShootballGoalieX = -(vGoalInnen.x-1);
			}else {
				fShootballGoalieX = BallPos.x;
			}
		}else{
			// In all other cases, the carrier's yaw is projected with a tangent over a depth
			// distance and added to the ball's x.
			winkel = Players[ballIsAttachedAtPlayer].transform.rotation.eulerAngles.y;
			if (winkel>90 && winkel<270){
				if (winkel > 180) winkel = winkel-540; else winkel = winkel-180;
				winkel = Mathf.Abs(winkel);
				abstand = Mathf.Abs(-vAus.y+fGoalieTorabstand - BallPos.z);
				fShootballGoalieX = (Mathf.Tan(winkel*pidh)*abstand)+BallPos.x;
			}else{
				abstand=vAus.y - fGoalieTorabstand - BallPos.z;
			}
			fShootballGoalieX = (Mathf.Tan(winkel*pidh)*abstand)+BallPos.x;
		}
	}
}

/// <summary>
/// Sets fTorlienienX from the ball's landing point for the given player. The value is computed only
/// when the landing point lies within 2 units of an end line.
/// </summary>
public virtual void CalcTorlienienX(int plyr)
{
    float xdist, zdist;
    // -999.8 is the marker for "no value". It is set when the landing point is further than 2
    // units from the end line.
    if (Mathf.Abs(BallAuftreffPunkt.position.z) < (vAus.y - 2)) {
        fTorlienienX = -999.8f;
    }
    else {
        // TransformDummy is shared scratch state. It is placed on the player, turned toward the
        // landing point at ground height, and moved forward by the horizontal distance. Its
        // resulting x becomes the result.
        TransformDummy.position = Players[plyr].transform.position;
        TransformDummy.LookAt(new Vector3(BallAuftreffPunkt.position.x, 0, BallAuftreffPunkt.position.z), Vector3.up);
        xdist = BallAuftreffPunkt.position.x - Players[plyr].transform.position.x;
        zdist = BallAuftreffPunkt.position.z - Players[plyr].transform.position.z;
        xdist = Mathf.Sqrt((xdist * xdist) + (zdist * zdist));
        TransformDummy.Translate(0, 0, xdist);
        fTorlienienX = TransformDummy.position.x;
    }
}


}
