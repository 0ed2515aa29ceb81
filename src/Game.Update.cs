/*
 * Once per frame, clamps the frame time, advances the reaction-time accumulators and then
 * dispatches on iAction, a state code that moves the match through kickoff, restarts, card
 * handling, period ends and open play. Most restart states work in two phases: the first frame
 * positions ball and players and sets bSubAction, and later frames poll until
 * CheckPlayerFoundPosition and CheckPlayerFoundRotation pass, then hand over to states 80, 85, 90
 * or 100. fActionTimer is shared by every state as either a start stamp or a deadline compared
 * with Time.time. Restart states add Time.deltaTime to SpielzeitStart each frame, so the elapsed
 * match time measured from it stands still while the restart is prepared. While oPause is set, the
 * state switch is skipped and only pause input is read once the camera check is done.
 */
using UnityEngine;

public partial class Game : MonoBehaviour{
	public virtual void Update(){
		// update timeDeltaTime
		timeDeltaTime = Time.deltaTime;
		// A long frame is counted as at most 0.175 s, so one 0.5 s hitch advances the accumulators
		// below by 0.175 s and not 0.5 s. Only timeDeltaTime is clamped; the SpielzeitStart shifts
		// in the states use Time.deltaTime directly.
		if(timeDeltaTime> 0.175f) timeDeltaTime=0.175f;
	
		if(!oPause){
			// Flips on every unpaused frame, so in state 100 the team that is evaluated first, and
			// the angle used for the pass search, alternate between frames.
			iActionOwnTeam=!iActionOwnTeam;
			// Multiplies the opponent accumulator in its wrap test: with 2, a reactionTimeOpp of
			// 0.5 wraps once 0.25 s has been collected, so the opponent cycle runs twice as fast
			// while the ball is in the zone tested next.
			var iFastDelay = 1f;
			// Schneller agieren im 16er
			if(BallPos.z*-iPlayerDirectionUp > vElfer && Mathf.Abs(BallPos.x)<vStrafRaum.x) 
				{iFastDelay=2;}
			
			// Berechnung der Reaktionszeit für den Spielerwechsel
			reactionTimeTEMP[0] = reactionTimeTEMP[0] +timeDeltaTime;
			// Each time team one's accumulator reaches its threshold it restarts at 0 and the
			// tackling counter steps 0, 1, 2, 0. With reactionTime[0] = 0.3 and 60 frames per
			// second (about 0.0167 s each) the counter steps every 18 frames.
			if(reactionTimeTEMP[0] >= reactionTime[0]) 
			{
				reactionTimeTEMP[0] = 0;
				iActionPlayerVerfolgungTackling[0]++;
				if(iActionPlayerVerfolgungTackling[0] > 2) iActionPlayerVerfolgungTackling[0] = 0;
			}
			// Same cycle for team two, with its own threshold and counter, so both teams can run
			// at different speeds.
			reactionTimeTEMP[1] = reactionTimeTEMP[1] +timeDeltaTime;
			if(reactionTimeTEMP[1] >= reactionTime[1]) 
			{
				reactionTimeTEMP[1] = 0;
				iActionPlayerVerfolgungTackling[1]++;
				if(iActionPlayerVerfolgungTackling[1] > 2) iActionPlayerVerfolgungTackling[1] = 0;
			}
			// Berechnung der Reaktionszeit Torwart
			reactionTimeTEMPGoalie[0] = reactionTimeTEMPGoalie[0] +timeDeltaTime;
			// The goalie accumulators only wrap and drive no counter here, so they rise from 0 to
			// their threshold and restart, once per team.
			if(reactionTimeTEMPGoalie[0] >= reactionTimeGoalie[0])  reactionTimeTEMPGoalie[0] = 0;
			reactionTimeTEMPGoalie[1] = reactionTimeTEMPGoalie[1] +timeDeltaTime;
			if(reactionTimeTEMPGoalie[1] >= reactionTimeGoalie[1])  reactionTimeTEMPGoalie[1] = 0;

			// Wraps like the others but with the iFastDelay factor; state 81 sets it to -0.75,
			// which lengthens the first opponent cycle after a kickoff by 0.75 s.
			reactionTimeTEMPOpp = reactionTimeTEMPOpp +timeDeltaTime;
			if(reactionTimeTEMPOpp*iFastDelay >= reactionTimeOpp) reactionTimeTEMPOpp = 0;

			// Reset to -999 on every frame before input and the state code run, so a value set on
			// an earlier frame never carries into this one.
			fEasyGoalAim = -999;
			// Überprüfung der Eingabekontrollen
			if(MenuGameVars.CamCheckDone)CheckButtons();
			
			// iActions Switch
			switch(iAction){
				// Idle state; game over ends by setting iAction to 0, after which the switch does
				// nothing until something else sets a new state.
				case 0: break;
				// Puts the ball at the origin and selects iSwitchTextureMobile before Einlauf; the
				// mapping here is 0 when oAnstossTeamEins is false, the opposite of the mapping
				// state 2 uses. iAction is not changed in this state.
				case 1:
					// Ball zurücksetzen
					GetComponent<BallPhysics>().ResetBall(Vector3.zero,true,true);
					
					if(!oAnstossTeamEins)iSwitchTextureMobile=0; else iSwitchTextureMobile=1;
					Einlauf();
					
					
				break;
				case 2://Anstoss
					// The setup branch runs once per kickoff because bSubAction is set right after
					// it; states 3 and 50 leave bSubAction false so that this branch runs again
					// after each period change.
					if(!bSubAction){
						GetComponent<GUIInfo>().StartSlidingInfo();
						GoStartPosition(oAnstossTeamEins);
						bSubAction=true;
						if(oAnstossTeamEins)iSwitchTextureMobile=0; else iSwitchTextureMobile=1;
					}else{
						// Polled on every frame; nothing moves on to the kickoff kick until both
						// checks pass on the same frame.
						if(CheckPlayerFoundPosition(true) && CheckPlayerFoundRotation(true)){ // Warten bis alle Spieler die richtige Position haben
							// The sign of iExtraWait tells state 80 which team kicks off: +7 takes
							// the team one receiver and a 2.25 s delay, -7 takes the team two
							// receiver and a 0.25 s delay.
							if(oAnstossTeamEins)iExtraWait=7; else iExtraWait=-7;
							iAction=80; // Spielstart
							// State 80 measures its delay from this stamp.
							fActionTimer=Time.time;
							GivePlayerFeldPosExtra();
							SpielStart();
							CheckSpielzeit();
							// Hold times are cleared so that a fire button held during setup does
							// not count towards the first action after kickoff.
							FireButtonHoldTime[0]=0;
							FireButtonHoldTime[1]=0;
						}
					}
				break;
				
				case 3: // Post Goal
				// fActionTimer was set by state 50 to 3.5 s ahead after the first period and 1.5 s
				// ahead otherwise; when it passes, the period clock restarts and state 2 positions
				// the players.
				if(fActionTimer<Time.time){
					SpielzeitStart=Time.time;
					iAction=2;
				}
				break;
				case 4: // Game Over
					
					// Runs once: sets a 5.75 s deadline, plays SoundTor when either team leads (a
					// level score plays nothing), and on the tournament branch shows the StartShow
					// variant chosen by the team count (3 for 32 teams, 4 otherwise) when team one
					// leads at TurnierKOPosition 15.
					if(!bSubAction){
						fActionTimer=Time.time+5.75f;
						GetComponent<GUIInfo>().StartSlidingInfo();
						if(Spielstand[0]>Spielstand[1])GetComponent<AudioSource>().PlayOneShot(SoundTor);
						else if(Spielstand[1]>Spielstand[0])GetComponent<AudioSource>().PlayOneShot(SoundTor);
						Jubel(2);
						LeaveField();
						OnDestroy();
						if(MenuGameVars.oTurnier && MenuGameVars.TurnierKOPosition==15 && Spielstand[0]>Spielstand[1]){
							if(MenuGameVars.iAmountTurnierTeams==32)GetComponent<Karte>().StartShow(3);
							else GetComponent<Karte>().StartShow(4);
							GetComponent<GOAL>().EmitCupParticle();
						}
						bSubAction=true;
					}else if(fActionTimer-2<Time.time)Jubel(0);
					// Wenn Game Over zurück zu Main Menu
					if(fActionTimer<Time.time){
						iAction=0; // Reset Array Wert
						MakePause();
					}
					break;
					
				case 5: // neue Spielzeit der 2. Halbzeit
					// fExtraTime is pushed 5 s ahead on every frame of this state, so it never
					// falls behind Time.time while the state lasts.
					fExtraTime=Time.time+5;
					SpielzeitStart=SpielzeitStart+Time.deltaTime; // Während des Anlaufs Spielzeit "anhalten"
					if(!bSubAction){
						// For 3 s after fActionTimer the non-training branch calls Jubel(1) and
						// the training branch calls GoStartPosition(true) on every frame; after
						// that the ball is reset and players are sent to their positions once.
						if(fActionTimer+3<Time.time){ // Delay Zeit bis der Ball wieder zurück zum Platzwahlfeld kommt
							// Ball zurücksetzen
							GetComponent<BallPhysics>().ResetBall(Vector3.zero,true,true);
							
							// In a match the side passed in is the opposite of oTeamOneGoal; in
							// training it is always true.
							if(!MenuGameVars.oTraining)GoStartPosition(!oTeamOneGoal);
							else GoStartPosition(true);
							
							bSubAction=true;
							// Zeroing fActionTimer makes the 1.5 s whistle wait pass at once if
							// the players are already in place on the first check.
							fActionTimer=0;
							Jubel(0);
						}else{
							if(MenuGameVars.oTraining)GoStartPosition(true);
							else Jubel(1);
						}
					} else {
						// While any player is still out of place, the else branch restamps
						// fActionTimer every frame, so the whistle comes 1.5 s after the last
						// frame on which the checks failed.
						if(CheckPlayerFoundPosition(true) && CheckPlayerFoundRotation(true)){ // Warten bis alle Spieler die richtige Position haben
							// Pfiff und Ball
							if(fActionTimer+1.5f<Time.time){
								GetComponent<AudioSource>().PlayOneShot(PfiffKurz);
								// iExtraWait is -7 only when oTeamOneGoal is set outside training.
								// No new stamp is taken before state 80, so its delay counts from
								// the last restamp, already over 1.5 s old: -7 kicks on the next
								// frame, +7 waits about 0.75 s more.
								if(oTeamOneGoal && !MenuGameVars.oTraining)iExtraWait=-7; else iExtraWait=7;
								ResetTackling();
								iAction=80; // Spielstart
								GivePlayerFeldPosExtra();
								bSubAction=false;
							}
						} else fActionTimer = Time.time;
					}
				break;
				case 10: // Throw In
					SpielzeitStart=SpielzeitStart+Time.deltaTime; // Während des Anlaufs Spielzeit "anhalten"
					// Nothing happens until 1 s after fActionTimer, which the state that set up
					// this one is expected to have stamped.
					if(fActionTimer+1 < Time.time){ // damit die Spieler erst die richtige Ausgangsposition haben
						if(!bSubAction){
							// Ball zurücksetzen
							GetComponent<BallPhysics>().ResetBall(new Vector3(fBallPosAus.x, fBallRadius, fBallPosAus.y),true,true);
							GivePlayerFeldPos();
							GivePlayerFeldPosExtra();
							// Clearing the holder makes the next phase send a player to the ball
							// before the throw is released.
							ballIsAttachedAtPlayer=-1;
							bSubAction=true;
						} else {
							if(CheckPlayerFoundPosition(true) && CheckPlayerFoundRotation(true)){ // Warten bis alle Spieler die richtige Position haben
							// While nobody holds the ball, a player is sent to it on every frame;
							// the frame on which someone holds it moves to state 85.
							if (ballIsAttachedAtPlayer == -1)
							{
							
								// Only iExtraWait == 1 sends team one; every other value, -1
								// included, sends team two.
								if(iExtraWait==1) CalcPlayerGetsAbandonBall(true, true); // Spieler geht an Ball
								else CalcPlayerGetsAbandonBall(false, true); 
								// State 85 reads 101 to pick SoundEinwurf instead of SoundBall
								// when the ball is released.
								iBallAction=101;
								// er Einkick von Team1 setzt unnötigerweise den Steuerbaren Spieler zurück, deshalb hier nochmal explizit auf den Wert setzen
								if(iExtraWait==1 && iPlayerSteuerbar[0]>-1 && Players[iPlayerSteuerbar[0]].GetComponent<Player>().ThrowIn==0){ // Sicherheitstest falls aus irgendeinem Grund der Spieler komplett zurück gesetzt wird bevor er den Einwurf ausführt
									Players[iPlayerSteuerbar[0]].GetComponent<Player>().ThrowIn=-1;
									Players[iPlayerSteuerbar[0]].GetComponent<Player>().isAvailable=false;
								}
								// er Einkick von Team2 setzt unnötigerweise den Steuerbaren Spieler zurück, deshalb hier nochmal explizit auf den Wert setzen
								if(iExtraWait==-1 && iPlayerSteuerbar[1]>-1 && Players[iPlayerSteuerbar[1]].GetComponent<Player>().ThrowIn==0){ // Sicherheitstest falls aus irgendeinem Grund der Spieler komplett zurück gesetzt wird bevor er den Einwurf ausführt
									Players[iPlayerSteuerbar[1]].GetComponent<Player>().ThrowIn=-1;
									Players[iPlayerSteuerbar[1]].GetComponent<Player>().isAvailable=false;
								}
								fActionTimer=Time.time-0.25f;
								} else
									{
									// With a positive iExtraWait, state 85 waits 4.25 s from this
									// stamp before it kicks by itself; with a negative one it
									// kicks on its first frame.
									iAction = 85; // Wechsel zu "Pfiff freigeben"
									bSubAction = false;
									fActionTimer=Time.time;
									}
							}
						}
					}
					break;
				case 20: // Ecke
					// fExtraTime is kept 2 s ahead of Time.time on every frame of this state.
					fExtraTime=Time.time+2;
					SpielzeitStart=SpielzeitStart+Time.deltaTime; // Während des Anlaufs Spielzeit "anhalten"
					if(fActionTimer+1 < Time.time){ // damit die Spieler erst die richtige Ausgangsposition haben
						if(!bSubAction){
							// vEcke is mirrored by iBallAction: |iBallAction| == 20 negates x and
							// a negative value negates the second coordinate. So -20 flips both
							// signs, +20 only x, and a positive value other than 20 keeps vEcke as
							// it is.
							Vector2 vPositionAus=vEcke;
							if(Mathf.Abs(iBallAction)==20)vPositionAus.x=-vPositionAus.x;
							if(iBallAction<0)vPositionAus.y=-vPositionAus.y;
							// Ball zurücksetzen
							GetComponent<BallPhysics>().ResetBall(new Vector3( vPositionAus.x, fBallRadius, vPositionAus.y),true,true);
							ballIsAttachedAtPlayer=-1;
							GivePlayerFeldPosExtra();
							bSubAction=true;
						} else { // wechseln zu "Pfiff freigeben"
							// Once iActionPlayerExtra is -1 the placement checks are skipped and
							// the state only waits for someone to hold the ball.
							if((CheckPlayerFoundPosition(true) && CheckPlayerFoundRotation(true)) || (iActionPlayerExtra==-1)){ // Warten bis alle Spieler die richtige Position haben
								if (ballIsAttachedAtPlayer == -1)
								{ 
									// Runs on one frame only, because it ends by setting
									// iActionPlayerExtra to -1: a player with index above 9 who
									// isn't holding the ball is sent to the ball position.
									if(iActionPlayerExtra>-1){
										if(iExtraWait>0) CalcPlayerGetsAbandonBall(true, true); // Spieler geht an Ball
										else CalcPlayerGetsAbandonBall(false, true); 
										iBallAction=100;
										if (iActionPlayerExtra > 9 && ballIsAttachedAtPlayer != iActionPlayerExtra) Players[iActionPlayerExtra].GetComponent<Player>().ZielGo = new Vector2(BallPos.x, BallPos.z);
										iActionPlayerExtra = -1;
									}
								// Repeats on every frame until a player of the side given by the
								// sign of iExtraWait holds the ball.
								if(iExtraWait>0) CalcPlayerGetsAbandonBall(true, true); // Spieler geht an Ball
								else CalcPlayerGetsAbandonBall(false, true); 
								} else
									{
									// fActionTimer is stamped here, so a positive iExtraWait makes
									// state 85 wait 4.25 s from now.
									iAction = 85; // Wechsel zu "Pfiff freigeben"
									bSubAction = false;
									fActionTimer=Time.time;
									}
							}
						}
					}
					break;
					case 23:
					// The setup keeps the current holder only if it is 0 or 11, because
					// GivePlayerFeldPosExtra runs in between, and records it as the last touch;
					// the 0.75 s deadline starts the fallback below.
					if(!bSubAction){
						int oldPlayer = ballIsAttachedAtPlayer;
						GivePlayerFeldPosExtra();
						if((oldPlayer==0) || (oldPlayer==11))ballIsAttachedAtPlayer = oldPlayer;
						iPlayerLastTouchedBall = ballIsAttachedAtPlayer;
						bSubAction=true;
						fActionTimer=Time.time+0.75f;
					}else if((CheckPlayerFoundPosition(true) && CheckPlayerFoundRotation(true)) || ((fActionTimer<Time.time) && CheckPlayerFoundPosition(false) && CheckPlayerFoundRotation(false))){
						// A negative iExtraWait gives the ball and control to player 11, any other
						// value to player 0, whose controlled marker is shown.
						if(iExtraWait<0){ ballIsAttachedAtPlayer=11; iPlayerSteuerbar[1]=11;}
						else {
							ballIsAttachedAtPlayer=0; 
							iPlayerSteuerbar[0]=0;
							PlayerSteuerbar.GetComponent<Renderer>().enabled=true;
							}
						
						iPlayerLastTouchedBall=ballIsAttachedAtPlayer;
						fExtraTime=Time.time;
						// Backdating by 1.25 s cuts state 85's 4.25 s wait for a positive
						// iExtraWait to 3 s.
						fActionTimer = Time.time-1.25f;
						iAction=85; // Wechsel zu "Pfiff freigeben"
					} 
					// Set on every frame of this state, the setup frame included.
					iBallAction=100;
					break;
	
					
				case 25: // Abstoß
					fExtraTime=Time.time+3;
					SpielzeitStart=SpielzeitStart+Time.deltaTime; // Während des Anlaufs Spielzeit "anhalten"
					if(fActionTimer+1 < Time.time){ // damit die Spieler erst die richtige Ausgangsposition haben
						if(!bSubAction){
							// Mirrored by the same rule as vEcke in state 20: |iBallAction| == 20
							// negates x, a negative iBallAction negates the second coordinate.
							Vector2 vAusPositionAus=vAbstoss;
							if(Mathf.Abs(iBallAction)==20)vAusPositionAus.x=-vAusPositionAus.x;
							if(iBallAction<0)vAusPositionAus.y=-vAusPositionAus.y;
							// Ball zurücksetzen
							GetComponent<BallPhysics>().ResetBall(new Vector3( vAusPositionAus.x, fBallRadius, vAusPositionAus.y),true,true);
							GivePlayerFeldPosExtra();
							ballIsAttachedAtPlayer=-1;
							bSubAction=true;
							iBallAction=100;
						} else { // wechseln zu "Pfiff freigeben"
							if((CheckPlayerFoundPosition(true) && CheckPlayerFoundRotation(true)) || (iActionPlayerExtra==-1)){ // Warten bis alle Spieler die richtige Position haben
								if (ballIsAttachedAtPlayer == -1)
								{ 
									// One-time block like the one in state 20, which also calls
									// MiniResetBall and clears oPrepareKickBall before sending a
									// player with index above 9 to the ball.
									if(iActionPlayerExtra>-1){
									if(iActionPlayerExtra > 9 && ballIsAttachedAtPlayer != iActionPlayerExtra) Players[iActionPlayerExtra].GetComponent<Player>().ZielGo = new Vector2(BallPos.x, BallPos.z);
									MiniResetBall();
									oPrepareKickBall=false;
									iBallAction=100;										
									iActionPlayerExtra = -1;
									}
									if(iExtraWait>0) CalcPlayerGetsAbandonBall(true, true); // Spieler geht an Ball
									else CalcPlayerGetsAbandonBall(false, true); 
								} else
									{
									// iBallAction is set to 100 again as the state hands over,
									// because it may have changed while the ball was fetched.
									iBallAction=100;
									iAction = 85; // Wechsel zu "Pfiff freigeben"
									bSubAction = false;
									fActionTimer=Time.time;
									}
							}
						}
					}
					break;
					
				case 30:  // Elfmeter
					// fExtraTime is kept 5 s ahead for as long as this state runs.
					fExtraTime=Time.time+5;
					SpielzeitStart=SpielzeitStart+Time.deltaTime; // Während des Anlaufs Spielzeit "anhalten"
					if(!bSubAction){
						// Both teams lose their controlled and passable players, so no pass or
						// control target exists while the players set up.
						iPlayerSteuerbar[0]=-1; iPlayerSteuerbar[1]=-1;
						iPlayerAnspielbar[0]=-1;iPlayerAnspielbar[1]=-1;
						CalcBallUnspielbar();
						GivePlayerFeldPosElfmeterTraining();
						bSubAction=true;
						Jubel(0);
					} else{
						if(CheckPlayerFoundPosition(true) && CheckPlayerFoundRotation(true)){ // Warten bis alle Spieler die richtige Position haben
							// The sign of iExtraWait picks the kicking side: iActionPlayerExtra 7
							// gives +5 in a match and -5 in training, any value of 11 or more
							// gives -5, and 3 gives +5 in both.
							if(iActionPlayerExtra<11){
								if(iActionPlayerExtra>5 && MenuGameVars.oTraining)iExtraWait = -5;
								else iExtraWait=5;
							} else iExtraWait=-5;
							// Only a positive value sends a team one player to the ball at this
							// point.
							if(iExtraWait>0)CalcPlayerGetsAbandonBall(true, true);
							
							bSubAction=false;
							// A negative fActionTimer stores the setup time t0 as -t0-1. State 90
							// tests fActionTimer > -Time.time, which holds once Time.time > t0 +
							// 1, and fActionTimer - 3 > -Time.time, which holds after t0 + 4; a
							// positive value later marks the deadline after the shot.
							fActionTimer=-Time.time-1;
							// iTempCounter counts state 90's steps: -1 before the kicker is sent,
							// 1 once sent, 2 after the shot, 3 once the reaction of player 11 is
							// chosen.
							iTempCounter=-1;
							iAction=90; // Elfertest
							iBallAction=0;
						}
					}
					break;
					
				case 40: // Freistoss
					// fExtraTime is kept 5 s ahead on every frame of this state.
					fExtraTime=Time.time+5;
					SpielzeitStart=SpielzeitStart+Time.deltaTime; // Während des Anlaufs Spielzeit "anhalten"
					if(!bSubAction){
						iPlayerSteuerbar[0]=-1; iPlayerSteuerbar[1]=-1;
						iPlayerAnspielbar[0]=-1;iPlayerAnspielbar[1]=-1;
						CalcBallUnspielbar();
						// Ball zurücksetzen
						GetComponent<BallPhysics>().ResetBall(new Vector3(fBallPosFoul.x, fBallRadius, fBallPosFoul.y),true,true);
						
						//Offside überprüfen
						CheckBallFeldPosOffSide();
						GivePlayerFeldPosExtra();
						bSubAction=true;
						// -1 marks the one-second timer below as not started, and iTempCounter -1
						// marks the first step of the team two path.
						fActionTimer=-1;
						iTempCounter=-1;
					}else if(iExtraWait>0){
						if(CheckPlayerFoundPosition(true) && CheckPlayerFoundRotation(true)){ // Warten bis alle Spieler die richtige Position haben
							fActionTimer=Time.time-0.2f;
							CalcPlayerGetsAbandonBall(true, true); // Spieler geht an Ball
							bSubAction=false;
							iAction=85; // Wechsel zu "Pfiff freigeben"
						}
					}else if(iTempCounter==-1 && CheckPlayerFoundPosition(true) && CheckPlayerFoundRotation(true)){ // Mauer positionieren
						if(fActionTimer < 0) fActionTimer = Time.time + 1;
						else if(fActionTimer<Time.time){
							Players[iActionPlayerExtra].GetComponent<Player>().ZielGo = new Vector2(BallPos.x, BallPos.z);
							iTempCounter=0;
						}
					} else if (iTempCounter == 0){
						if (ballIsAttachedAtPlayer > 0){
							bSubAction = false;
							iAction=85; // Wechsel zu "Pfiff freigeben"
						}else{
							CalcPlayerGetsAbandonBall(false, true); 
							iPlayerSteuerbar[1]=iActionPlayerExtra;
						}
					}
					break;
					
				case 50: //  Game Period Stop $$$$$$$$$$$$$$ Game Period Stop $$$$$$$$$$$$$$ Game Period Stop $$$$$$$$$$$$$$ Game Period Stop $$$$$$$$$$$$$$ Game Period Stop $$$$$$$$$$$$$$ Game Period Stop 
					// Runs on one frame per period end, because every path leaves this state or
					// sets a value of 9 or more that leads to game over.
					if(!bSubAction){
						// Abseitsstellung setzen
						CalcOffSide(true);
						GetComponent<AudioSource>().PlayOneShot(PfiffLang);
			
						ResetTackling();
						
						CalcFindPositionAuslauf();
						CalcBallUnspielbar();
						// Ball zurücksetzen
						GetComponent<BallPhysics>().ResetBall(new Vector3(0, 0, 0),true,true);
						
						// bSubAction stays false, so state 3, 4 or the next one starts with its
						// setup branch.
						bSubAction=false;
						fActionTimer=Time.time-0.1f;
						// The last clause is 4, or 6 with a level score, since && binds tighter
						// than ||. So 0 and 4 always continue, 2 and 6 only when level, and every
						// other case becomes 9, which ends the game.
						if(	iZweiteHalbzeitExtraTimePenalty==0 ||
							(iZweiteHalbzeitExtraTimePenalty==2 && Spielstand[0]==Spielstand[1])  ||
							(iZweiteHalbzeitExtraTimePenalty==4 || iZweiteHalbzeitExtraTimePenalty==6 && Spielstand[0]==Spielstand[1])
						){ //in die zweite Halbzeit wechseln
							// Only after value 0 does the team leave the field, with a 3.5 s wait
							// in state 3 instead of 1.5 s.
							if(iZweiteHalbzeitExtraTimePenalty==0){LeaveField();fActionTimer=Time.time+3.5f;}
							else fActionTimer=Time.time+1.5f;
							// Play direction swaps each period only when iPlayDirection is 2; the
							// kicking team swaps in every case.
							if(iPlayDirection==2)iPlayerDirectionUp=-iPlayerDirectionUp;
							oAnstossTeamEins=!oAnstossTeamEins;
							iAction=3; 
							// iDrawTemp 0 (draw stands) ends the match after a level full time,
							// iDrawTemp 1 (extra time) after a level extra time: the +2 below then
							// brings 8 to 10, past the shoot-out.
							if((iDrawTemp==0 && iZweiteHalbzeitExtraTimePenalty>=2) || (iDrawTemp==1 && iZweiteHalbzeitExtraTimePenalty>=6)) iZweiteHalbzeitExtraTimePenalty=8; // Spielende ohne Elfmeterschießen
							// With iDrawTemp 2, a level score at value 2 jumps to 6, shows
							// StartShowHalfTime(1), and after the +2 reaches 8, so
							// PrepareInitElfmeter runs on this same frame after iAction was set to
							// 3.
							if(iDrawTemp==2 && iZweiteHalbzeitExtraTimePenalty==2) iZweiteHalbzeitExtraTimePenalty=6; // erste Verlängerung
							if(iZweiteHalbzeitExtraTimePenalty==0) GetComponent<GOAL>().StartShowHalfTime(3);
							if(iZweiteHalbzeitExtraTimePenalty==2) GetComponent<GOAL>().StartShowHalfTime(2);
							if(iZweiteHalbzeitExtraTimePenalty==6) {
								GetComponent<GOAL>().StartShowHalfTime(1);
								if(MenuGameVars.CamFOV==0) GetComponent<CameraMovement>().ChangeCamFOV();
							}
							// Each continuing period adds 2, so the value steps 0, 2, 4, 6; in a
							// period with value 4 none of the StartShowHalfTime calls above runs.
							iZweiteHalbzeitExtraTimePenalty=iZweiteHalbzeitExtraTimePenalty+2;
							fExtraTime=0;
							// Spielzeit Periode Reset
							SpielzeitStart=Time.time;
							regularOver=false;
							
							// Only the green channel of the GUIs[1] material is reset at each new
							// period; the other channels keep what they were.
							Color tempColor = GUIs[1].material.color;
							tempColor.g=1.0f;
							GUIs[1].material.color=tempColor;
							// GUI Richtungsanzeige mit neuer Periode ändern
							GetComponent<GUIInfo>().MakeDirectionArrow();
						} else iZweiteHalbzeitExtraTimePenalty=9;
						// Wechseln wenn Elfmeter
						if(iZweiteHalbzeitExtraTimePenalty==8) PrepareInitElfmeter();
						// Wechseln wenn Spiel vorbei
						if(iZweiteHalbzeitExtraTimePenalty>=9) {
							// Reached with 9, or with 10 after the jump to 8 plus 2, so a game
							// without shoot-out ends in state 4.
							iAction=4;bSubAction = false;
						}
					}
					break;

				case 80:  // Starten Spiel $$$$$$$$$$$$$$ Starten Spiel $$$$$$$$$$$$$$ Starten Spiel $$$$$$$$$$$$$$ Starten Spiel $$$$$$$$$$$$$$ Starten Spiel $$$$$$$$$$$$$$ Starten Spiel 
					SpielzeitStart=SpielzeitStart+Time.deltaTime; // Während des Anlaufs Spielzeit "anhalten"
					// Only ±7 ever kicks here; any other iExtraWait leaves the state waiting. The
					// kicking team's iPlayerAnspielbar entry is used as an index with no -1 check.
					if((iExtraWait==-7 && fActionTimer+0.25f<Time.time) || (iExtraWait==7 && fActionTimer+2.25f<Time.time)){
						GetComponent<AudioSource>().PlayOneShot(SoundBall);
						if(iExtraWait==-7)GetComponent<BallPhysics>().ShootBall(0.5f,  PlayersFuss[iPlayerAnspielbar[1]].transform.position, -1, 8);
						else GetComponent<BallPhysics>().ShootBall(0.5f,  PlayersFuss[iPlayerAnspielbar[0]].transform.position, -1, 8);
						// MarkShotAndAfterTouch runs only when goodGraphics is set.
						if(goodGraphics)MarkShotAndAfterTouch(0);
						iAction=81;
						FireButtonHoldTime[0]=0;
						FireButtonHoldTime[1]=0;
					}
					break;
				case 81:  // Überprüfen ob der Ball den Spieler berührt hat $$$$$$$$$$$$$$ Überprüfen ob der Ball den Spieler berührt hat $$$$$$$$$$$$$$ Überprüfen ob der Ball den Spieler berührt hat $$$$$$$$$$$$$$ 
			// The ball counts as received once it is more than 2.6 units from the centre line on x
			// (2.7 counts, 2.5 does not); it is then set down where it is and attached to the
			// receiver's Fuss.
			bool ballReceived = false;
			// -7 picks the team two receiver; every other iExtraWait picks team one's.
			if(iExtraWait==-7){
				if (Mathf.Abs(BallPos.x) > 2.6f){
					GetComponent<BallPhysics>().ResetBall(new Vector3(BallPos.x, fBallRadius, BallPos.z),false,false);
					GetComponent<BallPhysics>().AttacheBall(Players[iPlayerAnspielbar[1]].GetComponent<Player>().Fuss);
					ballIsAttachedAtPlayer=iPlayerAnspielbar[1];
					iPlayerSteuerbar[1]=ballIsAttachedAtPlayer;
					iPlayerLastTouchedBall=ballIsAttachedAtPlayer;
					ballReceived = true;
					}
				}else {
				if (Mathf.Abs(BallPos.x) > 2.6f){
					GetComponent<BallPhysics>().ResetBall(new Vector3(BallPos.x, fBallRadius, BallPos.z),false,false);
					GetComponent<BallPhysics>().AttacheBall(Players[iPlayerAnspielbar[0]].GetComponent<Player>().Fuss);
					ballIsAttachedAtPlayer=iPlayerAnspielbar[0];
					iPlayerSteuerbar[0]=ballIsAttachedAtPlayer;
					iPlayerLastTouchedBall=ballIsAttachedAtPlayer;
					ballReceived = true;
					}
				}
				
			if(ballReceived){
				FireButtonHoldTime[0]=0;
				FireButtonHoldTime[1]=0;
				PlayerAnspielbar.GetComponent<Renderer>().enabled=false; // Anspielbarer Spieler Pfeil ausschalten
				BallAuftreffPunkt.GetComponent<Renderer>().enabled=false; // Ball Auftreffpunkt ausschalten
				// The opponent's first decision after kickoff is delayed by 0.75 s beyond its
				// normal cycle.
				reactionTimeTEMPOpp=-0.75f;
				iExtraWait=0;
				iBallAction=0;
				iAction=100; // Spielstart
				// Zeroing iExtraWait and iBallAction before switching to state 100 puts the ball
				// in play, since state 100 treats |iBallAction| < 10 as live.
				GivePlayerFeldPos();
				} 
				break;
				case 85:  // Pfiff für Freistoß Einwurf freigeben  $$$$$$$$$$$$$$ Pfiff für Freistoß Einwurf freigeben  $$$$$$$$$$$$$$ Pfiff für Freistoß Einwurf freigeben  $$$$$$$$$$$$$$ 
					// Abseitsstellung überprüfen
					if(Mathf.Abs(iExtraWait)==1) CalcOffSide(true);
					else if(oOffsideGame && !MenuGameVars.oTraining && iZweiteHalbzeitExtraTimePenalty<8)CalcOffSide(false);
					
					// Kept 3 s ahead while the release is pending.
					fExtraTime=Time.time + 3;
					SpielzeitStart=SpielzeitStart+Time.deltaTime; // Während des Anlaufs Spielzeit "anhalten"
					
					// The pass search depends on |iExtraWait|: 6 uses the Ecke search with range
					// 30 plus team strength, 4 uses 22 plus strength, anything else
					// iMaxPassDistance; the angle is 45 for team one and 90 for team two. With
					// iTeamStaerke[0] = 5 and iExtraWait 6 this is CalcPlayerAnspielbarEcke(true,
					// 35, 45).
					if(Mathf.Abs(iExtraWait)==6) if(iExtraWait>0)CalcPlayerAnspielbarEcke(true,  30+iTeamStaerke[0] , 45); else CalcPlayerAnspielbarEcke(false,  30+iTeamStaerke[1] , 90);
					else if (Mathf.Abs(iExtraWait)==4)if(iExtraWait>0)CalcPlayerAnspielbar(true,  22+iTeamStaerke[0] , 45); else CalcPlayerAnspielbar(false,  22+iTeamStaerke[1] , 90);
					else if(iExtraWait>0)CalcPlayerAnspielbar(true,  iMaxPassDistance[0] , 45); else CalcPlayerAnspielbar(false,  iMaxPassDistance[1] , 90);
					// Team two kicks on the first frame; team one kicks on its own only after 4.25
					// s from fActionTimer.
					if(iExtraWait<0 || (iExtraWait>0 && fActionTimer+4.25f < Time.time) ){
						// Abschuß hier
						if(iExtraWait<0){
						// Team two passes when a target exists, but for -4 only when
						// Random.Range(0, 3) returns 1, about one time in three; otherwise it
						// kicks to a ground point.
						if(iPlayerAnspielbar[1] > -1 && (iExtraWait != -4 || (iExtraWait == -4 && Random.Range(0, 3) == 1))) GetComponent<BallPhysics>().ShootBall(0.5f,  PlayersFuss[iPlayerAnspielbar[1]].transform.position, iPlayerAnspielbar[1], Players[iPlayerSteuerbar[1]].GetComponent<Player>().schussStaerke); // Team 2 schießt
						else {
							if (iExtraWait == -6){
								BallAuftreffPunkt.rotation = Players[iPlayerSteuerbar[1]].transform.rotation;
								// For -6 the point has an integer x from -6 to 6 and lies 1 to 6
								// units beyond vElfer on the half where the ball is.
								if(BallPos.z>=0) BallAuftreffPunkt.position = new Vector3(Random.Range(-6, 7),0.025f,vElfer+Random.Range(1f, 6f));
								else BallAuftreffPunkt.position = new Vector3(Random.Range(-6, 7),0.025f,-vElfer-Random.Range(1f, 6f));
							} else {
								BallAuftreffPunkt.rotation = Players[iPlayerSteuerbar[1]].transform.rotation;
								BallAuftreffPunkt.position = new Vector3(Players[iPlayerSteuerbar[1]].transform.position.x, 0.025f, Players[iPlayerSteuerbar[1]].transform.position.z);
								// For other values the point is 25 units ahead of the controlled
								// team two player along its facing, 35 for -4.
								if (iExtraWait == -4) BallAuftreffPunkt.Translate(0, 0, 35);
								else BallAuftreffPunkt.Translate(0, 0, 25);
							}
							// The marker is half transparent while the team two controlled index
							// is 11 or the team one index is 0, and opaque otherwise.
							if(iPlayerSteuerbar[1] == 11 || iPlayerSteuerbar[0] == 0){
								Color tempColor = BallAuftreffPunkt.GetComponent<Renderer>().material.color;
								tempColor.a=0.5f;
								BallAuftreffPunkt.GetComponent<Renderer>().material.color=tempColor;
								}
							else {
								Color tempColor = BallAuftreffPunkt.GetComponent<Renderer>().material.color;
								tempColor.a=1.0f;
								BallAuftreffPunkt.GetComponent<Renderer>().material.color=tempColor;
								}
							BallAuftreffPunkt.GetComponent<Renderer>().enabled=true;
							GetComponent<BallPhysics>().ShootBall(0.5f,  BallAuftreffPunkt.position, -1, Players[iPlayerSteuerbar[1]].GetComponent<Player>().schussStaerke); // gegnerische Mannschaft schießt
							}
						}
						else {
							// Team one passes only when a target exists and the marker is hidden;
							// with the marker already shown it shoots at the marker's existing
							// position.
							if (iPlayerAnspielbar[0] > -1 && !BallAuftreffPunkt.GetComponent<Renderer>().enabled) GetComponent<BallPhysics>().ShootBall(0.5f,  PlayersFuss[iPlayerAnspielbar[0]].transform.position, iPlayerAnspielbar[0], Players[iPlayerSteuerbar[0]].GetComponent<Player>().schussStaerke); // Team 1 schießt
							else {
								if(!BallAuftreffPunkt.GetComponent<Renderer>().enabled){
									BallAuftreffPunkt.position = new Vector3(Players[iPlayerSteuerbar[0]].transform.position.x, 0.025f, Players[iPlayerSteuerbar[0]].transform.position.z);
									BallAuftreffPunkt.rotation = Players[iPlayerSteuerbar[0]].transform.rotation;						
									BallAuftreffPunkt.Translate(0, 0, 25);
									if(iPlayerSteuerbar[1] == 11 || iPlayerSteuerbar[0] == 0){
											Color tempColor = BallAuftreffPunkt.GetComponent<Renderer>().material.color;
											tempColor.a=0.5f;
											BallAuftreffPunkt.GetComponent<Renderer>().material.color=tempColor;
										}
									else {
										Color tempColor = BallAuftreffPunkt.GetComponent<Renderer>().material.color;
										tempColor.a=1.0f;
										BallAuftreffPunkt.GetComponent<Renderer>().material.color=tempColor;
										}
									BallAuftreffPunkt.GetComponent<Renderer>().enabled=true;
									}
							GetComponent<BallPhysics>().ShootBall(0.5f,  BallAuftreffPunkt.position, -1, Players[iPlayerSteuerbar[0]].GetComponent<Player>().schussStaerke);
							}
						}
						// Zeroing here runs the release block below on the same frame.
						iExtraWait=0;	
					}
					
					// Only one controlled player is switched to -2 per release, team one first; a
					// ThrowIn of 0 is left alone.
					if(iExtraWait==0){
						if(iPlayerSteuerbar[0]>-1 && Players[iPlayerSteuerbar[0]].GetComponent<Player>().ThrowIn!=0)Players[iPlayerSteuerbar[0]].GetComponent<Player>().ThrowIn=-2; // und hier das ThrowIn/FreeKick auf manuell setzen
						else if(iPlayerSteuerbar[1]>-1  && Players[iPlayerSteuerbar[1]].GetComponent<Player>().ThrowIn!=0)Players[iPlayerSteuerbar[1]].GetComponent<Player>().ThrowIn=-2; // und hier das ThrowIn/FreeKick auf manuell setzen
						if(iBallAction==101)GetComponent<AudioSource>().PlayOneShot(SoundEinwurf);
						else {
							GetComponent<AudioSource>().PlayOneShot(SoundBall);
							if(goodGraphics)MarkShotAndAfterTouch(0);
							}
						iBallAction=100;
						iAction=100; // Spielstart
					
						// Falls der Spieler nicht den Neuanspiel kriegt den Steuerbaren Spieler suchen
						if(iPlayerSteuerbar[0]==0){
							iPlayerSteuerbar[0]=-1;
							CalcPlayerSteuerbar(false);
						}
					}
					break;
				case 86: // Schnellanpfiff für Freistöße  - Neuanspiel nach kurzem Schuß für Freistoss $$$$$$$$$$$$$$ Schnellanpfiff für Freistöße  - Neuanspiel nach kurzem Schuß für Freistoss $$$$$$$$$$$$$$
					// Runs like state 85 with no waiting time: it releases as soon as the rotation
					// check called with false passes.
					if(oOffsideGame && !MenuGameVars.oTraining && iZweiteHalbzeitExtraTimePenalty<8)CalcOffSide(false);
					SpielzeitStart=SpielzeitStart+Time.deltaTime; // Während des Anlaufs Spielzeit "anhalten"

					// The team one search is chosen only when player 0 touched the ball last; the
					// last touch is then moved to the current holder.
					if(iPlayerLastTouchedBall==0)CalcPlayerAnspielbar(true,  iMaxPassDistance[0] , 45); else CalcPlayerAnspielbar(false,  iMaxPassDistance[1] , 90);
					PlayerAnspielbar.GetComponent<Renderer>().enabled=false;
					BallAuftreffPunkt.GetComponent<Renderer>().enabled=false; // Ball Auftreffpunkt ausschalten
					iPlayerLastTouchedBall=ballIsAttachedAtPlayer;
					if(CheckPlayerFoundRotation(false)){
						// With holder 11, team two passes to its target if one exists, otherwise
						// kicks to a point 25 units ahead of its controlled player.
						if(ballIsAttachedAtPlayer==11)if(iPlayerAnspielbar[1]>-1)GetComponent<BallPhysics>().ShootBall(0.5f,  PlayersFuss[iPlayerAnspielbar[1]].transform.position, iPlayerAnspielbar[1], Players[ballIsAttachedAtPlayer].GetComponent<Player>().schussStaerke); // Team 2 schießt
						else{
							BallAuftreffPunkt.rotation = Players[iPlayerSteuerbar[1]].transform.rotation;	
							BallAuftreffPunkt.position = new Vector3(Players[iPlayerSteuerbar[1]].transform.position.x, 0.025f, Players[ballIsAttachedAtPlayer].transform.position.z);
							BallAuftreffPunkt.Translate(0, 0, 25);
							Color tempColor = BallAuftreffPunkt.GetComponent<Renderer>().material.color;
							tempColor.a=1.0f;
							BallAuftreffPunkt.GetComponent<Renderer>().material.color=tempColor;
							BallAuftreffPunkt.GetComponent<Renderer>().enabled=true;
							GetComponent<BallPhysics>().ShootBall(0.5f,BallAuftreffPunkt.position, -1, Players[ballIsAttachedAtPlayer].GetComponent<Player>().schussStaerke); // gegnerische Mannschaft schießt
						} 
						else if(iPlayerAnspielbar[0]>-1)GetComponent<BallPhysics>().ShootBall(0.5f, PlayersFuss[iPlayerAnspielbar[0]].transform.position, iPlayerAnspielbar[0], Players[ballIsAttachedAtPlayer].GetComponent<Player>().schussStaerke); // Team 1 schießt
						else{
							BallAuftreffPunkt.position = new Vector3(Players[ballIsAttachedAtPlayer].transform.position.x, 0.025f, Players[ballIsAttachedAtPlayer].transform.position.z);
							BallAuftreffPunkt.rotation = Players[ballIsAttachedAtPlayer].transform.rotation;
							BallAuftreffPunkt.Translate(0, 0, 25);
							Color tempColor = BallAuftreffPunkt.GetComponent<Renderer>().material.color;
							tempColor.a=1.0f;
							BallAuftreffPunkt.GetComponent<Renderer>().material.color=tempColor;
							BallAuftreffPunkt.GetComponent<Renderer>().enabled=true;
							}
						if(goodGraphics)MarkShotAndAfterTouch(0);
						iBallAction=100;
						iAction=100; // Spielstart

						// Falls der Spieler nicht den Neuanspiel kriegt den Steuerbaren Spieler suchen
						if(iPlayerSteuerbar[0]==0){
							iPlayerSteuerbar[0]=-1;
							CalcPlayerSteuerbar(false);
						}
					}
					break;
					
				// On every frame of this state the match clock is held back and
				// CalcGoalieFetchsBall and CalcBallPralltAnSpielerAb run.
				case 90: // Elfertest $$$$$$$$$$$$$$ Elfertest $$$$$$$$$$$$$$ Elfertest $$$$$$$$$$$$$$ Elfertest $$$$$$$$$$$$$$ 
					SpielzeitStart=SpielzeitStart+Time.deltaTime; // Während des Anlaufs Spielzeit "anhalten"
					// This branch covers iActionPlayerExtra above 11, or above 5 in training. The
					// kicker is Players[33 - iActionPlayerExtra] or Players[11 -
					// iActionPlayerExtra]: 14 gives player 19, 7 in training gives player 4.
					if(iActionPlayerExtra>11 || (MenuGameVars.oTraining && iActionPlayerExtra >5) ) {
						// Open from 1 s after state 30's setup until the shot makes fActionTimer
						// positive.
						if(fActionTimer<0 && fActionTimer>-Time.time){
							if(iTempCounter<0){
								if(iActionPlayerExtra>11) Players[33-iActionPlayerExtra].GetComponent<Player>().ZielGo = new Vector2(BallPos.x, BallPos.z);
								else Players[11-iActionPlayerExtra].GetComponent<Player>().ZielGo = new Vector2(BallPos.x, BallPos.z);
								iTempCounter=1;
							}
							// While nobody holds the ball, values above 11 call
							// CalcPlayerGetsAbandonBall(false, true) and the others (true, false).
							if(ballIsAttachedAtPlayer==-1)if(iActionPlayerExtra>11)CalcPlayerGetsAbandonBall(false, true); else CalcPlayerGetsAbandonBall(true, false);
							
							// The shot waits until the chosen kicker holds the ball. The target is
							// the centre of the goal line on the ball's half, shifted sideways by
							// CalcElferKick, and the delay after the shot is 1.5 s in training,
							// 2.4 s when iZweiteHalbzeitExtraTimePenalty is above 7, otherwise
							// 0.75 s.
							if( (iActionPlayerExtra>11 && ballIsAttachedAtPlayer==33-iActionPlayerExtra) || (iActionPlayerExtra<12 && ballIsAttachedAtPlayer==11-iActionPlayerExtra)){
								BallAuftreffPunkt.rotation=Players[ballIsAttachedAtPlayer].transform.rotation;
								if(BallPos.z>0)BallAuftreffPunkt.position = new Vector3(0, 0.025f, vAus.y);
								else BallAuftreffPunkt.position = new Vector3(0, 0.025f, -vAus.y);
								BallAuftreffPunkt.Translate(CalcElferKick(iActionPlayerExtra),0, 0);
								GetComponent<AudioSource>().PlayOneShot(SoundAfterTouch);
								GetComponent<BallPhysics>().ShootBall(0.125f, BallAuftreffPunkt.position, -1, Players[ballIsAttachedAtPlayer].GetComponent<Player>().schussStaerke );
								if(MenuGameVars.oTraining) fActionTimer=Time.time+1.5f;
								else if(iZweiteHalbzeitExtraTimePenalty>7) fActionTimer=Time.time+2.4f;// wenn Elfmeter
								else fActionTimer=Time.time+0.75f;
								iTempCounter=2;	
								if(goodGraphics)MarkShotAndAfterTouch(0);
							}
						}
						// Control stays on player 0 in this branch, so the random reaction further
						// down, which needs control away from 0, does not run here.
						if(iTempCounter==1){iPlayerSteuerbar[0]=0;PlayerSteuerbar.GetComponent<Renderer>().enabled=true;}
						if(iTempCounter==2)iPlayerSteuerbar[0]=0;
					} else if(ballIsAttachedAtPlayer>-1 && fActionTimer<0 && fActionTimer-3>-Time.time){ // ausreichend Zeit für Schuss abwarten
						BallAuftreffPunkt.rotation=Players[ballIsAttachedAtPlayer].transform.rotation;
						if(BallPos.z>0)BallAuftreffPunkt.position = new Vector3(0, 0.025f, vAus.y);
						else BallAuftreffPunkt.position = new Vector3(0, 0.025f, -vAus.y);
						GetComponent<AudioSource>().PlayOneShot(SoundAfterTouch);
						GetComponent<BallPhysics>().ShootBall(0.125f, BallAuftreffPunkt.position, -1, Players[ballIsAttachedAtPlayer].GetComponent<Player>().schussStaerke );
						if(goodGraphics)MarkShotAndAfterTouch(0);
						iPlayerSteuerbar[0]=-1;
						iTempCounter=2;
						CalcBallUnspielbar();
						if(MenuGameVars.oTraining) fActionTimer=Time.time+1.5f;
						else if(iZweiteHalbzeitExtraTimePenalty>7) fActionTimer=Time.time+2.4f;// wenn Elfmeter
						else fActionTimer=Time.time+0.75f;
					}
					// Random.Range(0, 3) gives 0, 1 or 2: 0 and 1 start InitThrow on player 11
					// towards -1 or 1, 2 starts nothing. Setting 3 keeps this from running again
					// for the same kick.
					if(iTempCounter==2 && iPlayerSteuerbar[0] != 0){iTempCounter=Random.Range(0, 3);
						if(iTempCounter==0){
							Players[11].GetComponent<Player>().InitThrow(-1);
						} else if(iTempCounter==1){
							Players[11].GetComponent<Player>().InitThrow(1);
						}
						iTempCounter=3;
					}
					CalcGoalieFetchsBall();
					CalcBallPralltAnSpielerAb();
					// Once the deadline after the shot passes, iElfmeterAblauf counts the kick; a
					// match kick below value 7 outside training returns to open play, and every
					// other case calls CheckGameEnds.
					if(fActionTimer>0 && fActionTimer<Time.time){
						bSubAction=false;
						iElfmeterAblauf++;
						if(iZweiteHalbzeitExtraTimePenalty<7 && !MenuGameVars.oTraining){
							iPlayerSteuerbar[0]=-1;
							iAction=100; // Wechsel zurück zu Spielfeldbedingungen
							iExtraWait=0; // reset
						}else CheckGameEnds(); // alle bisher genommenen Elfmeter überprüfen
					}
				break;
				
				case 99: // Karte geben $$$$$$$$$$$$$$ Karte geben $$$$$$$$$$$$$$ Karte geben $$$$$$$$$$$$$$ Karte geben $$$$$$$$$$$$$$ Karte geben $$$$$$$$$$$$$$ Karte geben 
					SpielzeitStart=SpielzeitStart+Time.deltaTime; // Während des Anlaufs Spielzeit "anhalten"
					if(!bSubAction){
						// Waits until fActionTimer passes, then acts by iFoulArt: 0 shows
						// StartShow(2), 2 gives yellow or turns a second yellow into red, 3 gives
						// red.
						if(fActionTimer<Time.time){
							if(iFoulArt==0)GetComponent<Karte>().StartShow(2);
							if(iFoulArt==2)if(Players[iPlayerDidFoul].GetComponent<Player>().hasYellow){ // Zweite Gelbe
								Players[iPlayerDidFoul].GetComponent<Player>().hasRed=true;
								Players[iPlayerDidFoul].GetComponent<Player>().isAvailable=false;
								iPlayerLeaves=iPlayerDidFoul;
								// A sent-off player is taken out of play and walks towards (-50,
								// 0); the next phase removes him once he is off screen.
								Players[iPlayerDidFoul].GetComponent<Player>().ZielGo = new Vector2(-50, 0);
								GetComponent<Karte>().StartShow(1);
							}else{
								Players[iPlayerDidFoul].GetComponent<Player>().hasYellow=true;
								GetComponent<Karte>().StartShow(0);
							}
							if(iFoulArt==3){ // Rot
								Players[iPlayerDidFoul].GetComponent<Player>().hasRed=true;
								Players[iPlayerDidFoul].GetComponent<Player>().isAvailable=false;
								iPlayerLeaves=iPlayerDidFoul;
								Players[iPlayerDidFoul].GetComponent<Player>().ZielGo = new Vector2(-50, 0);
								GetComponent<Karte>().StartShow(1);
							}
							bSubAction=true;
							fActionTimer=Time.time+1;
						}
					}else if(iPlayerLeaves>-1){ // Solange der Spieler rote Karte bekommt
						fActionTimer=Time.time+1;
						if(!Players[iPlayerLeaves].GetComponent<Player>().RenderModel.GetComponent<Renderer>().isVisible){
							Players[iPlayerLeaves].GetComponent<Player>().Eliminate(true);
							iPlayerLeaves=-1;
						}
					} else if(fActionTimer<Time.time) CheckStrafeForFoul();
				break;	
				case 100: // Spiellaufbedingungen - Keine Spielunterbrechung $$$$$$$$$$$$$$ Spiellaufbedingungen - Keine Spielunterbrechung $$$$$$$$$$$$$$ Spiellaufbedingungen - Keine Spielunterbrechung $$$$$$$$$$$$$$
					// When fExtraTime has passed, it is set 0.25 s ahead only while BallFeldPos is
					// 3 or less or 8 or more.
					if(fExtraTime<Time.time){ if(BallFeldPos<=3 || BallFeldPos>=8)fExtraTime=Time.time+0.25f;}
					if(oOffsideGame && !MenuGameVars.oTraining && iZweiteHalbzeitExtraTimePenalty<8)CalcOffSide(false);
					
					// The state was 100 on entry, so this test fails only when CalcOffSide above
					// changed iAction; the rest of open play is then skipped for this frame.
					if(iAction==100){	
						CheckTorwartBallInHand();
						CheckBallFeldPos();
						CheckDistanceToGoal();
						GivePlayerFeldPos();
						
						// The ball is in play while |iBallAction| is below 10; otherwise the
						// defenders' ball targets are cleared and the ball is made unplayable.
						if(Mathf.Abs(iBallAction)<10){ // Wenn der Ball im Spiel ist
							CheckPlayerSteuerbarVisible();
							GivePlayerFeldPosDefender();
							if(oEasyFlankePossible)CheckFlankePossible();
							if(oEasyGoalPossible && !oAllowFlanke) CheckEasyGoalPossible();
							CalcPlayerSteuerbar(false);
							// The team evaluated first alternates each frame: team one searches
							// with angle 45, team two with 60.
							if(iActionOwnTeam)CalcPlayerAnspielbar(true,  iMaxPassDistance[0] , 45); else CalcPlayerAnspielbar(false,  iMaxPassDistance[1] , 60);
							// Both teams are asked to go for the ball on every frame, in an order
							// that alternates with iActionOwnTeam.
							CalcPlayerGetsAbandonBall(iActionOwnTeam, true); // Spieler geht an Ball
							CalcPlayerGetsAbandonBall(!iActionOwnTeam, true); // Spieler geht an Ball
							// Tackling is checked only while someone holds the ball, and never in
							// training.
							if(ballIsAttachedAtPlayer>-1 && !MenuGameVars.oTraining)CalcPlayerTackleBall();
							// Rechecked because the calls above can stop play or change
							// iBallAction; the opponent, goalie and after-touch logic then waits
							// for the next frame.
							if(iAction==100 && Mathf.Abs(iBallAction) < 10){
								CalcOppKI();
								CalcAfterTouch();
								CalcGoalieWalkToSchussBall();
								GoalieKI();
								CalcGoalieFetchsBall();
							}
							CalcBallPralltAnSpielerAb();
						} else {
							iMoveToBallDefender[0]=-1;
							iMoveToBallDefender[1]=-1;
							CalcBallUnspielbar();
							}
						}
					// CheckPlayerFalsePosition and CheckSpielzeit run on every frame of this
					// state, whether the ball is in play or not.
					CheckPlayerFalsePosition();	
					CheckSpielzeit();
					// A controlled team one player who is no longer available, such as one sent
					// off in state 99, loses control and the marker is hidden.
					if(iPlayerSteuerbar[0]>-1){
						if(!Players[iPlayerSteuerbar[0]].GetComponent<Player>().isAvailable){
							iPlayerSteuerbar[0]=-1;
							PlayerSteuerbar.GetComponent<Renderer>().enabled=false;
						}
					}
					break;
			}// ende iAction Switch
		}else if(MenuGameVars.CamCheckDone)CheckButtonsPause();
	}// ende of Update
}
