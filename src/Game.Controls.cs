/*
 * Runs the match clock display and turns fire-button hold times into kicks, passes, tackles and
 * aiming feedback for the controlled player. CheckSpielzeit turns scaled elapsed time into the
 * minute:second text for the active half or extra-time period and, once that period runs out,
 * switches the game state through iAction. CheckButtons reads the hold-time arrays as follows: a
 * positive value is the current hold duration, and a negative value is a release whose magnitude
 * is the held duration. It then dispatches on iExtraWait, with 0 for open play and the other
 * values for set pieces. During a hold it places and shows the BallAuftreffPunkt marker. On
 * release most kicks go through BallPhysics.ShootBall, aimed at that marker or at a teammate's
 * foot, and each release value is zeroed in the same call so it acts only once.
 */
using UnityEngine;

public partial class Game : MonoBehaviour {

	/// <summary>
	/// Writes the clock into GUIs[1] and, after the period's length is reached, freezes it at the
	/// period's end time and sets iAction to 50 once fExtraTime has passed. In training mode,
	/// before SpielzeitStart is set, or when the phase is 7 or more, it shows a single space
	/// instead.
	/// </summary>
	public virtual void CheckSpielzeit(){
		if(!MenuGameVars.oTraining && SpielzeitStart > 0 && iZweiteHalbzeitExtraTimePenalty < 7){
			string sTime = null;
			// Real seconds are scaled by Zeitraffer and rounded to whole game seconds. For
			// example, with Zeitraffer 6, 300 real seconds become 1800, which is 30 minutes and 0
			// seconds.
			int iTime = (int)Mathf.Round((Time.time - SpielzeitStart) * Zeitraffer);
			int iTimeMins = iTime / 60;
			iTime -= iTimeMins * 60;
			
			// Phase 0 is the first half and ends at 45 minutes. Phases 2, 4 and 6 count their own
			// elapsed time from zero and add an offset: 45, 90 or 105 minutes. Those periods last
			// 45, 15 and 15 minutes respectively.
			if(iZweiteHalbzeitExtraTimePenalty == 0 && iTimeMins >= 45){
				if(!regularOver){
					regularOver = true;
					// The green channel of the clock's material is cleared only on the first call
					// after the limit is reached, because regularOver is set here and nothing in
					// this method clears it again.
					Color cTime = GUIs[1].material.color;
					cTime.g = 0;
					GUIs[1].material.color = cTime;
				}
				// Seconds are zeroed so the minutes alone decide the display once the period is
				// over.
				iTime = 0;
			}
			if(iZweiteHalbzeitExtraTimePenalty == 2){
				if(iTimeMins >= 45){
					if(!regularOver){
						regularOver = true;
						Color cTime = GUIs[1].material.color;
						cTime.g = 0;
						GUIs[1].material.color = cTime;
					}
					iTime = 0;
				}
				// For example, 754 scaled seconds in phase 2 give 12 minutes 34 seconds, which is
				// shown as 57:34.
				iTimeMins += 45;
			}
			if(iZweiteHalbzeitExtraTimePenalty == 4){
				if(iTimeMins >= 15){
					if(!regularOver){
						regularOver = true;
						Color cTime = GUIs[1].material.color;
						cTime.g = 0;
						GUIs[1].material.color = cTime;
					}
					iTime = 0;
				}
				iTimeMins += 90;
			}
			if(iZweiteHalbzeitExtraTimePenalty == 6){
				if(iTimeMins >= 15){
					if(!regularOver){
						regularOver = true;
						Color cTime = GUIs[1].material.color;
						cTime.g = 0;
						GUIs[1].material.color = cTime;
					}
					iTime = 0;
				}
				iTimeMins += 105;
			}

			// In a demo that ends on the first goal, any score makes the period count as over and
			// calls LeaveField at once, regardless of the clock.
			if(MenuGameVars.oDemo && MenuGameVars.oDemoEndFirstGoal && (Spielstand[0] > 0 || Spielstand[1] > 0)){
				regularOver = true;
				// Sets the extra-time deadline one second in the past, so any comparison of it
				// with Time.time already reads as elapsed.
				fExtraTime = Time.time - 1;
				bSubAction = false;
				LeaveField();
				iAction = 4;
			}else{
				if(regularOver){
					// iAction 50 is set on every call after the deadline passes, not just the
					// first, and the sub-action flag is reset with it.
					if(fExtraTime < Time.time){
						iAction = 50;
						bSubAction = false;
					}
					// Once regular time is over, the shown time is fixed at the period's nominal
					// end rather than the running count.
					if(iZweiteHalbzeitExtraTimePenalty == 0) sTime = "45:00";
					if(iZweiteHalbzeitExtraTimePenalty == 2) sTime = "90:00";
					if(iZweiteHalbzeitExtraTimePenalty == 4) sTime = "105:00";
					if(iZweiteHalbzeitExtraTimePenalty == 6) sTime = "120:00";
				}else{
					// Minutes and seconds are padded to two digits, so 5 minutes 7 seconds becomes
					// "05:07".
					if(iTimeMins < 10) sTime = "0"+iTimeMins+":";
					else sTime = iTimeMins+":";
					
					if(iTime < 10) sTime = sTime+"0"+iTime;
					else sTime = sTime+iTime;
				}
			}
			GUIs[1].text = sTime;
		}else{
			// A space rather than an empty string keeps some text in the clock while it is hidden.
			GUIs[1].text = " ";
		}
	}

	/// <summary>
	/// Handles only the pause button, index 2. A release opens the pause regardless of how long the
	/// button was held.
	/// </summary>
	public virtual void CheckButtonsPause () {
		if(FireButtonBlindHoldTime[2] < -0.00001){
			FireButtonBlindHoldTime[2] = 0;
			MakePause();
		}
	}

	/// <summary>
	/// Buttons 0 to 2 trigger on any release and are zeroed first, so each release fires its action
	/// exactly once. Buttons for kicking are then handled by mode and set-piece state.
	/// </summary>
	public virtual void CheckButtons () {
		if(FireButtonBlindHoldTime[0] < -0.00001){
			FireButtonBlindHoldTime[0] = 0;
			GetComponent<GUIInfo>().StartSlidingInfo();		
		}
		if(FireButtonBlindHoldTime[1] < -0.00001){
			FireButtonBlindHoldTime[1] = 0;
			GetComponent<CameraMovement>().ChangeCamFOV();
		}
		if(FireButtonBlindHoldTime[2] < -0.00001){
			FireButtonBlindHoldTime[2] = 0;
			MakePause();
		}
		
		// Cleared on every call and set again only while a kick is charged for at least 0.3 s, so
		// the slowdown stops as soon as the button is let go.
		oSlowDownToShoot = false;

		// iExtraWait 0 means open play, where the kick buttons can shoot, pass, fetch the ball or
		// tackle.
		if(iExtraWait == 0){
			if(MenuGameVars.oOneButton){  // ##### Fuer nur eine Taste	

				// In one-button mode, release length picks the action. Under 0.2 s it passes to a
				// target or shoots at goal. Under 0.45 s, or any length when crossing is allowed,
				// it makes a short shot to the marker. Longer releases make a volley.
				if(FireButtonBlindHoldTime[3] < -0.00001){
					oPrepareKickBall = false;
					
					// ###### Ggf. Ball holen wenn nicht schon am SpielerFuss
					if(iAction == 100 && (ballIsAttachedAtPlayer < 0 || ballIsAttachedAtPlayer > 10)){
						CalcPlayerSteuerbar(true);
					}else if(iPlayerSteuerbar[0] > -1 && iPlayerSteuerbar[0] == ballIsAttachedAtPlayer){
						// The pass only happens if a target index is above 0, and the ball is
						// aimed at that teammate's foot object.
						if(iPlayerAnspielbar[0] > 0 && FireButtonBlindHoldTime[3] > -0.2){ // Anspielbares Kommando benutzen
							GetComponent<AudioSource>().PlayOneShot(SoundBall);
				          	GetComponent<BallPhysics>().ShootBall(0.5f, PlayersFuss[iPlayerAnspielbar[0]].transform.position, iPlayerAnspielbar[0], Players[iPlayerSteuerbar[0]].GetComponent<Player>().schussStaerke);
				          	if(goodGraphics)MarkShotAndAfterTouch (0);
				        }else if(FireButtonBlindHoldTime[3] > -0.2){  				// nein, normaler Schuss auf's Tor
				          	if(iPlayerAnspielbar[0] < 0){
								GetComponent<AudioSource>().PlayOneShot(SoundBall);
				          		// The translation is in the marker's own space, so it moves 5.55
				          		// units along whatever rotation the marker last had.
				          		BallAuftreffPunkt.Translate(0,0,5.55f,Space.Self); 
                                GetComponent<BallPhysics>().ShootBall(0.2f, BallAuftreffPunkt.position, -1, Players[iPlayerSteuerbar[0]].GetComponent<Player>().schussStaerke);
					  			if(goodGraphics)MarkShotAndAfterTouch (0);
				  			}
						}else if(FireButtonBlindHoldTime[3] > -0.45 || oAllowFlanke){	// kurzer Schuss in BallAuftreffPunkt
					   		GetComponent<BallPhysics>().ShootBall(0.2f, BallAuftreffPunkt.position, -1, Players[iPlayerSteuerbar[0]].GetComponent<Player>().schussStaerke);
					  		if(goodGraphics)MarkShotAndAfterTouch (0);
					  		GetComponent<AudioSource>().PlayOneShot(SoundBall);
				  		}else{									// Volley-Schuss in BallAuftreffPunkt
				  			GetComponent<AudioSource>().PlayOneShot(SoundAfterTouch);
				  			CheckGoalShotForDucking(true);
				  			GetComponent<BallPhysics>().ShootBall(0.125f, BallAuftreffPunkt.position, -1, Players[iPlayerSteuerbar[0]].GetComponent<Player>().schussStaerke);
				  			oHardShot = true;
				  		}
				  	}
				  	// The release is consumed here whether or not a kick happened, for example
				  	// when the player did not have the ball.
				  	FireButtonBlindHoldTime[3] = 0;
				}else if(FireButtonBlindHoldTime[3] > 0.0001 && ballIsAttachedAtPlayer > -1 && iPlayerSteuerbar[0] == ballIsAttachedAtPlayer){
					// einen Kurzschuss anzeigen
					if(FireButtonBlindHoldTime[3] >= 0.2){
						oPrepareKickBall = true;
						Color cMark = BallAuftreffPunkt.GetComponent<Renderer>().material.color;
						cMark.a = 1;
						BallAuftreffPunkt.GetComponent<Renderer>().material.color = cMark;
						BallAuftreffPunkt.GetComponent<Renderer>().enabled = true;	
					}
					
					if (oAllowEasyGoal && FireButtonBlindHoldTime[3] >= 0.2){
					 	// Multiplying by the attack direction makes one set of angle bands work
					 	// for both ends of the pitch.
					 	var fAnglePlayerToGoal2 = fAnglePlayerToGoal * iPlayerDirectionUp;
						// Angles within ±15° aim at the goal centre, and angles up to ±55° aim one
						// unit inside the far side of the goal. For example, −30° with direction 1
						// gives vGoalInnen.x − 1. Beyond ±55° the aim keeps the ball's own x.
						if(fAnglePlayerToGoal2 >= -15 && fAnglePlayerToGoal2 <= 15) fEasyGoalAim = 0;
						else if (fAnglePlayerToGoal2 < 0 && fAnglePlayerToGoal2 >= -55) fEasyGoalAim = vGoalInnen.x - 1;
						else if (fAnglePlayerToGoal2 > 0 && fAnglePlayerToGoal2 <= 55) fEasyGoalAim = - (vGoalInnen.x - 1);
						else fEasyGoalAim = BallPos.x;
						// z sits on the goal line of the end being attacked, taken from vAus.y and
						// signed by direction.
						BallAuftreffPunkt.position = new Vector3(fEasyGoalAim,0.025f,vAus.y * iPlayerDirectionUp);
					}else if(oAllowFlanke && FireButtonBlindHoldTime[3] >= 0.2){
						// The cross marker traces an ellipse, 4 units wide in x and 2 in z, around
						// vFlanke at that end. One lap takes about 1.26 s, so the landing point
						// depends on release timing.
						if(iPlayerDirectionUp > 0)BallAuftreffPunkt.position = new Vector3(Mathf.Cos(Time.time*5)*4,0.025f,vFlanke + Mathf.Sin(Time.time*5)*2);
						else BallAuftreffPunkt.position = new Vector3(Mathf.Cos(Time.time*5)*4,0.025f,-vFlanke - Mathf.Sin(Time.time*5)*2);
					}else{
						// Starts the marker at the player's feet, facing the player's direction,
						// so the Translate below pushes it straight ahead.
						BallAuftreffPunkt.rotation = Players[iPlayerSteuerbar[0]].transform.rotation;
						BallAuftreffPunkt.position = new Vector3(Players[iPlayerSteuerbar[0]].transform.position.x,0.025f,Players[iPlayerSteuerbar[0]].transform.position.z);
						// Aim distance grows with hold time: (0.2 + t) × 30, e.g. 0.5 s gives 21
						// units, capped at 30 past 0.8 s.
						if(FireButtonBlindHoldTime[3] > 0.8f) BallAuftreffPunkt.Translate(0, 0, 30);
						else if(FireButtonBlindHoldTime[3] > 0.2) BallAuftreffPunkt.Translate(0, 0, (0.2f+FireButtonBlindHoldTime[3])*30);
					}
					
					if(FireButtonBlindHoldTime[3] >= 0.3) oSlowDownToShoot = true;
				}

			}else{ // ##### ggf. Ball/Spieler und Ball/Mitspieler erkennen und dann schiessen

				// In two-button mode, releasing button 0 fetches the ball if nobody on the own
				// side has it. Otherwise it shoots: a shot to the marker when held over 0.2 s, a
				// pass when a target exists, and a shot 5.55 units ahead otherwise.
				if(FireButtonHoldTime[0] < -0.00001){
					oPrepareKickBall = false;
					
					// ###### Ggf. Ball holen wenn nicht schon am SpielerFuss
					if(iAction == 100 && (ballIsAttachedAtPlayer < 0 || ballIsAttachedAtPlayer > 10)){
						CalcPlayerSteuerbar(true);
					}else if(iPlayerSteuerbar[0] > -1 && iPlayerSteuerbar[0] == ballIsAttachedAtPlayer){ // wenn Steuerspieler = Ball ist, dann schiessen
						// This kick keeps the marker wherever the charge below left it.
						if(FireButtonHoldTime[0] < -0.2){								// Kurzschuss am BallPos fuer den Spieler am Ball
							GetComponent<AudioSource>().PlayOneShot(SoundBall);
					  		CalcTorlienienX (iPlayerSteuerbar[0]);
						  	GetComponent<BallPhysics>().ShootBall(1.25f, BallAuftreffPunkt.position, -1, Players[iPlayerSteuerbar[0]].GetComponent<Player>().schussStaerke);
					  		if(goodGraphics)MarkShotAndAfterTouch (0);
					  	}else if(iPlayerAnspielbar[0] > 0){							// Schuss zum Mitspieler
							GetComponent<AudioSource>().PlayOneShot(SoundBall);
					  		GetComponent<BallPhysics>().ShootBall(0.5f, PlayersFuss[iPlayerAnspielbar[0]].transform.position, iPlayerAnspielbar[0], Players[iPlayerSteuerbar[0]].GetComponent<Player>().schussStaerke);
					  		if(goodGraphics)MarkShotAndAfterTouch (0);
						}else{														// normaler Schuss auf's Tor
					  		// The marker is reset to the player and pushed 5.55 units ahead, so a
					  		// tap always shoots a short distance in the facing direction.
					  		BallAuftreffPunkt.rotation = Players[iPlayerSteuerbar[0]].transform.rotation;
					  		BallAuftreffPunkt.position = new Vector3(Players[iPlayerSteuerbar[0]].transform.position.x,0.025f,Players[iPlayerSteuerbar[0]].transform.position.z); 
				          	BallAuftreffPunkt.Translate(0,0,5.55f);  
							GetComponent<AudioSource>().PlayOneShot(SoundBall);
				          	CalcTorlienienX (iPlayerSteuerbar[0]);
				          	GetComponent<BallPhysics>().ShootBall(0.2f, BallAuftreffPunkt.position, -1, Players[iPlayerSteuerbar[0]].GetComponent<Player>().schussStaerke);
					  		if(goodGraphics)MarkShotAndAfterTouch (0);
					  	}
					}
			  		FireButtonHoldTime[0] = 0;
					// Half alpha dims the marker after every release of button 0.
					Color cMark = BallAuftreffPunkt.GetComponent<Renderer>().material.color;
					cMark.a = 0.5f;
					BallAuftreffPunkt.GetComponent<Renderer>().material.color = cMark;		
				}
				// Button 0 charges linearly from zero, so 0.5 s gives 15 units, capped at 30 after
				// 1 s. Button 1 instead starts at 6 units.
				if(FireButtonHoldTime[0] > 0.2001 && ballIsAttachedAtPlayer > -1 && iPlayerSteuerbar[0] == ballIsAttachedAtPlayer){
					oPrepareKickBall = true;
					BallAuftreffPunkt.rotation = Players[iPlayerSteuerbar[0]].transform.rotation;
					BallAuftreffPunkt.position = new Vector3(Players[iPlayerSteuerbar[0]].transform.position.x,0.025f,Players[iPlayerSteuerbar[0]].transform.position.z); 
				  	if(FireButtonHoldTime[0] >= 0.3) oSlowDownToShoot = true;
					if(FireButtonHoldTime[0] > 1) BallAuftreffPunkt.Translate(0, 0, 30);
				 	else BallAuftreffPunkt.Translate(0, 0, FireButtonHoldTime[0]*30); 
				 	Color cMark = BallAuftreffPunkt.GetComponent<Renderer>().material.color;
					cMark.a = 1;
					BallAuftreffPunkt.GetComponent<Renderer>().material.color = cMark;
					BallAuftreffPunkt.GetComponent<Renderer>().enabled = true;				
				}


				// Button 1 tackles when the ball is held by a player with index above 10 who is
				// within 10 ground units of the controlled player. The tackle needs a release held
				// longer than 0.2 s.
				if(FireButtonHoldTime[1] < -0.0001){
					oPrepareKickBall = false;
					
					// The distance is measured in x and z only, so height differences are ignored.
					if(iAction == 100 && iPlayerSteuerbar[0] > -1 && ballIsAttachedAtPlayer > 10 && Vector2.Distance(new Vector2(Players[ballIsAttachedAtPlayer].transform.position.x, Players[ballIsAttachedAtPlayer].transform.position.z),new Vector2(Players[iPlayerSteuerbar[0]].transform.position.x, Players[iPlayerSteuerbar[0]].transform.position.z)) < 10){ // Gretschen
						if(FireButtonHoldTime[1] < -0.2) CalcMakeGraetsche();
					}else if(ballIsAttachedAtPlayer > -1 && iPlayerSteuerbar[0] == ballIsAttachedAtPlayer){ // wenn Steuerspieler = Ball ist, dann schiessen
						// Releases longer than 0.45 s make a volley unless crossing is allowed, in
						// which case every release is a short shot to the marker.
						if(FireButtonHoldTime[1] < -0.45 && !oAllowFlanke){					// Ueberblocken, Volley-Schuss in BallAuftreffPunkt
							GetComponent<AudioSource>().PlayOneShot(SoundAfterTouch);
				  			CheckGoalShotForDucking(true);
					  		CalcTorlienienX (iPlayerSteuerbar[0]);
					  		GetComponent<BallPhysics>().ShootBall(0.125f, BallAuftreffPunkt.position, -1, Players[iPlayerSteuerbar[0]].GetComponent<Player>().schussStaerke);
					  		oHardShot = true;
					  	}else{																// Kurzschuss
						  	CalcTorlienienX (iPlayerSteuerbar[0]);
						  	GetComponent<BallPhysics>().ShootBall(0.2f, BallAuftreffPunkt.position, -1, Players[iPlayerSteuerbar[0]].GetComponent<Player>().schussStaerke);
					  		if(goodGraphics)MarkShotAndAfterTouch (0);
							GetComponent<AudioSource>().PlayOneShot(SoundBall);
					  	}
					}
			  		FireButtonHoldTime[1] = 0;
					Color cMark = BallAuftreffPunkt.GetComponent<Renderer>().material.color;
					cMark.a = 0.5f;
					BallAuftreffPunkt.GetComponent<Renderer>().material.color = cMark;
				}
				// Unlike the one-button path, button 1 shows and moves the marker as soon as it is
				// held.
				if(FireButtonHoldTime[1] > 0.0001 && ballIsAttachedAtPlayer > -1 && iPlayerSteuerbar[0] == ballIsAttachedAtPlayer){
					oPrepareKickBall = true;
					if(FireButtonHoldTime[1] >= 0.3)oSlowDownToShoot = true;
					if(oAllowEasyGoal){
						var fAnglePlayerToGoal2 = fAnglePlayerToGoal * iPlayerDirectionUp;
						if(fAnglePlayerToGoal2 >= -15 && fAnglePlayerToGoal2 <= 15) fEasyGoalAim = 0;
						else if (fAnglePlayerToGoal2 < 0 && fAnglePlayerToGoal2 >= -55) fEasyGoalAim = vGoalInnen.x - 1;
						else if (fAnglePlayerToGoal2 > 0 && fAnglePlayerToGoal2 <= 55) fEasyGoalAim = - (vGoalInnen.x - 1);
						else fEasyGoalAim = BallPos.x;
						BallAuftreffPunkt.position = new Vector3(fEasyGoalAim,0.025f,vAus.y * iPlayerDirectionUp);
					}else if(oAllowFlanke){
						if(iPlayerDirectionUp > 0)BallAuftreffPunkt.position = new Vector3(Mathf.Cos(Time.time*5)*4,0.025f,vFlanke + Mathf.Sin(Time.time*5)*2);
						else BallAuftreffPunkt.position = new Vector3(Mathf.Cos(Time.time*5)*4,0.025f,-vFlanke - Mathf.Sin(Time.time*5)*2);
					}else{
						BallAuftreffPunkt.rotation = Players[iPlayerSteuerbar[0]].transform.rotation;
				  		BallAuftreffPunkt.position = new Vector3(Players[iPlayerSteuerbar[0]].transform.position.x,0.025f,Players[iPlayerSteuerbar[0]].transform.position.z);
				  		if(FireButtonHoldTime[1] > 0.8) BallAuftreffPunkt.Translate(0, 0, 30);
						else BallAuftreffPunkt.Translate(0, 0, (0.2f+FireButtonHoldTime[1])*30);
					}
				  	Color cMark = BallAuftreffPunkt.GetComponent<Renderer>().material.color;
					cMark.a = 1;
					BallAuftreffPunkt.GetComponent<Renderer>().material.color = cMark;
					BallAuftreffPunkt.GetComponent<Renderer>().enabled = true;						
				}
			}


		}else if(iAction >= 80){	//#### Einwurf ausfuehren
			// Set-piece states 1 to 4 are handled only with two buttons.
			if(iExtraWait == 1 || iExtraWait == 2 || iExtraWait == 3 || iExtraWait == 4) {
				if(!MenuGameVars.oOneButton){ // ##### Fuer zwei Tasten

					// In these states, button 0 passes to a target whenever one exists, including
					// index 0. Otherwise it shoots to a point 12 units ahead.
					if(FireButtonHoldTime[0] < -0.00001){
						if(ballIsAttachedAtPlayer > -1 && iPlayerSteuerbar[0] == ballIsAttachedAtPlayer){
				  			if(iPlayerAnspielbar[0] > -1)GetComponent<BallPhysics>().ShootBall(0.5f, PlayersFuss[iPlayerAnspielbar[0]].transform.position, iPlayerAnspielbar[0], Players[iPlayerSteuerbar[0]].GetComponent<Player>().schussStaerke);
				  			else{
		  						oPrepareKickBall = true;
					  			BallAuftreffPunkt.rotation = Players[iPlayerSteuerbar[0]].transform.rotation;
						  		BallAuftreffPunkt.position = new Vector3(Players[iPlayerSteuerbar[0]].transform.position.x,0.025f,Players[iPlayerSteuerbar[0]].transform.position.z);
				          		BallAuftreffPunkt.Translate(0,0,12);
				          		GetComponent<BallPhysics>().ShootBall(0.5f, BallAuftreffPunkt.position, -1, Players[iPlayerSteuerbar[0]].GetComponent<Player>().schussStaerke);
				  			}
				  			// Setting iExtraWait to 0 ends the set piece, so the next call handles
				  			// input as open play.
				  			iExtraWait = 0;
					  		if(goodGraphics)MarkShotAndAfterTouch (0);
					  	}
				  		FireButtonHoldTime[0] = 0;
						Color cMark = BallAuftreffPunkt.GetComponent<Renderer>().material.color;
						cMark.a = 0.5f;
						BallAuftreffPunkt.GetComponent<Renderer>().material.color = cMark;
				  	}
				  	
					if(FireButtonHoldTime[1] < -0.00001){
						if(ballIsAttachedAtPlayer > -1 && iPlayerSteuerbar[0] == ballIsAttachedAtPlayer){
			  				GetComponent<BallPhysics>().ShootBall(0.5f, BallAuftreffPunkt.position, -1, Players[iPlayerSteuerbar[0]].GetComponent<Player>().schussStaerke);
					   		Color cMark = BallAuftreffPunkt.GetComponent<Renderer>().material.color;
							cMark.a = 0.5f;
							BallAuftreffPunkt.GetComponent<Renderer>().material.color = cMark;
							iExtraWait = 0;
				  		}
				  		FireButtonHoldTime[1] = 0;
				  	}

				  	if(FireButtonHoldTime[1] > 0.0001 && ballIsAttachedAtPlayer > -1 && iPlayerSteuerbar[0] == ballIsAttachedAtPlayer){
						oPrepareKickBall = true;
						BallAuftreffPunkt.rotation = Players[iPlayerSteuerbar[0]].transform.rotation;
					  	BallAuftreffPunkt.position = new Vector3(Players[iPlayerSteuerbar[0]].transform.position.x,0.025f,Players[iPlayerSteuerbar[0]].transform.position.z);
					  	// State 4 reaches further: 0.5 s gives (0.2 + 0.5) × 35 = 24.5 units,
					  	// against 21 in the other states.
					  	if(iExtraWait == 4){
						   if(FireButtonHoldTime[1] > 0.8) BallAuftreffPunkt.Translate(0, 0, 35);
						   else BallAuftreffPunkt.Translate(0, 0, (0.2f+FireButtonHoldTime[1])*35);
						}else{
						   if(FireButtonHoldTime[1] > 0.8) BallAuftreffPunkt.Translate(0, 0, 30);
						   else BallAuftreffPunkt.Translate(0, 0, (0.2f+FireButtonHoldTime[1])*30);
						}
					  	Color cMark = BallAuftreffPunkt.GetComponent<Renderer>().material.color;
						cMark.a = 1;
						BallAuftreffPunkt.GetComponent<Renderer>().material.color = cMark;
						BallAuftreffPunkt.GetComponent<Renderer>().enabled = true;				
				  	}

				}
			}else if(iExtraWait == 5){
				// In state 5, either button's release makes a volley at the marker. The controlled
				// player is cleared and the ball marked unplayable, but iExtraWait stays
				// unchanged.
				if(FireButtonHoldTime[0] < -0.00001 || FireButtonHoldTime[1] < -0.00001){
					if(ballIsAttachedAtPlayer > -1 && iPlayerSteuerbar[0] == ballIsAttachedAtPlayer){
						GetComponent<AudioSource>().PlayOneShot(SoundAfterTouch);
			  			GetComponent<BallPhysics>().ShootBall(0.125f, BallAuftreffPunkt.position, -1, Players[iPlayerSteuerbar[0]].GetComponent<Player>().schussStaerke);
						if(goodGraphics)MarkShotAndAfterTouch (0);
						iPlayerSteuerbar[0] = -1;
						CalcBallUnspielbar();
						oHardShot = true;
						// Sets how long until fActionTimer expires: 1.5 s in training, 2.4 s when
						// the phase is above 7, and 0.5 s otherwise.
						if(MenuGameVars.oTraining)fActionTimer = Time.time + 1.5f;
						else if(iZweiteHalbzeitExtraTimePenalty > 7) fActionTimer = Time.time + 2.4f;
						else fActionTimer = Time.time + 0.5f;
						iTempCounter = 2;
				  	}
			  		// Only button 0 is zeroed here. A released button 1 is cleared by the reset at
			  		// the end of the method.
			  		FireButtonHoldTime[0] = 0;
			  	}
				if(iPlayerSteuerbar[0] > -1 && iPlayerSteuerbar[0] == ballIsAttachedAtPlayer){
					if(FireButtonHoldTime[0] > 0.00001 || FireButtonHoldTime[1] > 0.00001){
						oPrepareKickBall = true;
						BallAuftreffPunkt.rotation = Players[iPlayerSteuerbar[0]].transform.rotation;
						BallAuftreffPunkt.position = new Vector3(Players[iPlayerSteuerbar[0]].transform.position.x,0.025f,Players[iPlayerSteuerbar[0]].transform.position.z);
						// In this state the marker sits at a fixed 9 units ahead, however long the
						// button is held.
						BallAuftreffPunkt.Translate(0, 0, 9);
						Color cMark = BallAuftreffPunkt.GetComponent<Renderer>().material.color;
						cMark.a = 1;
						BallAuftreffPunkt.GetComponent<Renderer>().material.color = cMark;
						BallAuftreffPunkt.GetComponent<Renderer>().enabled = true;				
					}
				}
				
			}else if(iExtraWait == 6){
				// In state 6, either button's release kicks to the marker and ends the set piece.
				if(FireButtonHoldTime[0] < -0.00001 || FireButtonHoldTime[1] < -0.00001){
					if(ballIsAttachedAtPlayer > -1 && iPlayerSteuerbar[0] == ballIsAttachedAtPlayer){
			  			GetComponent<BallPhysics>().ShootBall(0.5f, BallAuftreffPunkt.position, -1, Players[iPlayerSteuerbar[0]].GetComponent<Player>().schussStaerke);
					  	iExtraWait = 0;
				  	}
				  	FireButtonHoldTime[1] = 0;
			  		FireButtonHoldTime[0] = 0;
			  	}

				if(FireButtonHoldTime[0] > 0.0001 || FireButtonHoldTime[1] > 0.0001){
					if(ballIsAttachedAtPlayer > -1 && iPlayerSteuerbar[0] == ballIsAttachedAtPlayer){
						oPrepareKickBall = true;
						BallAuftreffPunkt.rotation = Players[iPlayerSteuerbar[0]].transform.rotation;
						BallAuftreffPunkt.position = new Vector3(Players[iPlayerSteuerbar[0]].transform.position.x,0.025f,Players[iPlayerSteuerbar[0]].transform.position.z);
						// The longer-held button sets the distance, with a scale of 42. For
						// example, 0.5 s gives 29.4 units, capped at 42 after 0.8 s.
						if(FireButtonHoldTime[0] > FireButtonHoldTime[1]){
							if(FireButtonHoldTime[0] > 0.8) BallAuftreffPunkt.Translate(0, 0, 42);
							else BallAuftreffPunkt.Translate(0, 0, (0.2f+FireButtonHoldTime[0])*42);
						}else{
						   if(FireButtonHoldTime[1] > 0.8) BallAuftreffPunkt.Translate(0, 0, 42);
						   else BallAuftreffPunkt.Translate(0, 0, (0.2f+FireButtonHoldTime[1])*42);
						}
						Color cMark = BallAuftreffPunkt.GetComponent<Renderer>().material.color;
						cMark.a = 1;
						BallAuftreffPunkt.GetComponent<Renderer>().material.color = cMark;
						BallAuftreffPunkt.GetComponent<Renderer>().enabled = true;				
				  	}
				}
			}else if(iExtraWait == 7 && ((MenuGameVars.oOneButton && FireButtonBlindHoldTime[3] < -0.00001) || !MenuGameVars.oOneButton && (FireButtonHoldTime[0] < -0.00001 || FireButtonHoldTime[1] < -0.00001))){
		  		if(MenuGameVars.oOneButton) FireButtonBlindHoldTime[3] = 0;
		  		else{
			  		FireButtonHoldTime[0] = 0;
			  		FireButtonHoldTime[1] = 0;
			  	}
				// Puts fActionTimer three seconds in the past, so any wait tied to it reads as
				// already over.
				fActionTimer = Time.time-3;
		  	}
		}
		
		//##### reset buttons if negative 
		if(MenuGameVars.oOneButton){
			// Clears any release not used above, so a release never carries over to the next call.
			if(FireButtonBlindHoldTime[3] < -0.00001) FireButtonBlindHoldTime[3] = 0;
		}else{
			if(FireButtonHoldTime[0] < -0.00001)FireButtonHoldTime[0] = 0;
			if(FireButtonHoldTime[1] < -0.00001)FireButtonHoldTime[1] = 0;
			
			// When both buttons are held, only the one held longer keeps its time. On a tie button
			// 1 is kept.
			if(FireButtonHoldTime[0] > 0.00001 && FireButtonHoldTime[1] > 0.00001){
				if(FireButtonHoldTime[0] > FireButtonHoldTime[1]) FireButtonHoldTime[1] = 0;
				else FireButtonHoldTime[0] = 0;
			}
		}

	}
}
