/*
 * Runs the per-frame AI and contact logic for a football match. It steers the two keepers at
 * player indices 0 and 11, resolves saves and rebounds off keepers and outfield players, and picks
 * runs, passes and shots for the team at indices 11 and up. It also lets a player of either team
 * take a loose ball. All methods share Game state such as BallPos, ballIsAttachedAtPlayer (-1 when
 * loose), iPlayerDirectionUp, vAus and iAction, and act on the ball through BallPhysics ResetBall,
 * AttacheBall and ShootBall. Values of -998 or below in fTorlienienX and fShootballGoalieX mark
 * them as unset.
 */
using UnityEngine;

public partial class Game : MonoBehaviour
{
	/// <summary>
	/// Predicts where the ball will be and picks which keeper is threatened. It then either starts
	/// a dive with InitThrow or sets that keeper's ZielGo. The other keeper is sent back to the
	/// centre of his own line at the end on every call, whichever branch ran before.
	/// </summary>
	public virtual void GoalieKI() {
		int spielerAbsolut;
		int torSeite;
		int spielerTeam;
		float ballZielX;
		float moveDistance;
		float origZielX;
		// Used only when the threatened keeper already holds the ball; he is then sent to the
		// centre, 6 units in front of his line.
		const float torabstand = 6.0f;
		
		// Pushes the BallPosZukunft object ahead along its local z by a third of the current ball
		// speed, so a speed of 30 gives 10 units; its world position then serves as the predicted
		// ball point.
		float zukunftsBallPozZ = BallPhysics.fBallSpeedTemp / 3.0f;
		Vector3 tempV = BallPosZukunft.transform.localPosition;
		tempV.z = zukunftsBallPozZ;
		BallPosZukunft.transform.localPosition = tempV;
		
		// The prediction counts only while its world |z| stays inside vAus.y; otherwise
		// ZukunftsPosUbertritt is set and the last stored ZukunftsPosXAus is kept.
		if (Mathf.Abs(BallPosZukunft.transform.position.z) < Mathf.Abs(vAus.y)) {
			ZukunftsPosXAus = BallPosZukunft.transform.position.x; // Vorhersage, wo der Ball die Torlinie kreuzt
			ZukunftsPosUbertritt = false;
		}
		else ZukunftsPosUbertritt = true;
		
		moveDistance = 0;
		spielerAbsolut = 0;
		torSeite = 0;
		spielerTeam = 0;
		origZielX = 0;
		ballZielX=0;
		
		// When CalcTorlienienX has not set a goal-line x (value -998 or below), the predicted
		// crossing x is used as the aim point instead.
		if (fTorlienienX<=-998.0f) ballZielX = ZukunftsPosXAus;
		else ballZielX = fTorlienienX;
		
	  	// Field positions 0 to 5 and 6 and above are the two halves; together with the play
	  	// direction this decides whether index 11 or index 0 is the threatened keeper, and
	  	// torSeite gives the sign of its goal line.
	  	if ((BallFeldPos<6 && iPlayerDirectionUp == 1) || (BallFeldPos>5 && iPlayerDirectionUp == -1)) {
			spielerAbsolut = 11; // gegner TW
			spielerTeam = 1;
			torSeite = iPlayerDirectionUp;
		}
		else {
			spielerAbsolut = 0; // !gegner TW
			spielerTeam = 0;
			torSeite = -iPlayerDirectionUp;
		}
			
		// A precomputed keeper rebound x is clamped to [-3, 3]; for example 4.2 becomes 3 and -5
		// becomes -3.
		if (fShootballGoalieX>-998.0f) {
			origZielX = fShootballGoalieX; // auslesen der vorberechneten torwartabprall-stelle...
			if (origZielX < -3.0f) {
				origZielX= -3.0f;
			} else if (origZielX > 3.0f) {
				origZielX= 3.0f;
			}
		}
		else {
			// Without that value, the angle from the ball to the goal centre at z = vAus.y *
			// torSeite is folded into 0..180. Example: 300 becomes -60 and then 60. Since 60 is
			// below 65, origZielX is 3; above 115 it would be -3, otherwise 0.
			fAngleToGoal = GetAngleDeg(BallPos.x, BallPos.z - ((vAus.y*torSeite)));
			if (fAngleToGoal > 360.0f) fAngleToGoal -= 360.0f;
			if (fAngleToGoal > 180.0f) fAngleToGoal -= 360.0f;
			fAngleToGoal = Mathf.Abs(fAngleToGoal);
			if (fAngleToGoal > 90.0f + 25.0f) origZielX = -3.0f;
			else if (fAngleToGoal < 90.0f - 25.0f) origZielX = 3.0f;
			else origZielX= 0; //middle
		}		
		
		// ballIsAttachedAtPlayer equals the keeper index only when this keeper holds the ball.
		if (ballIsAttachedAtPlayer == spielerAbsolut) {
			Players[spielerAbsolut].GetComponent<Player>().ZielGo = new Vector2(0.0f, (vAus.y-torabstand) * torSeite);
		}
		else if ((spielerAbsolut==0 && reactionTimeTEMPGoalie[0] == 0) || (spielerAbsolut==11 && reactionTimeTEMPGoalie[1] == 0)) {
			
			// 99.5 means "no close hard shot". It keeps the dive branch below switched off unless
			// the hard-shot check replaces it with a real distance.
			moveDistance = 99.5f;
			
			// wenn harter schuss auf den gegnerischen torwart
			if (oHardShot && spielerAbsolut==11 && Mathf.Abs(BallPos.x) < 3.5f && (iLevel > 0 || spielerAbsolut==0)) {
				// Applies only to a ball in the air that has not bounced, lower than 3, and only
				// while iAction is 100.
				if (!BallPhysics.firstDopser && BallPhysics.inAir && BallPos.y < 3.0f && iAction == 100) {
					// wenn ball in unsere richtung fliegt
					if ( (Players[spielerAbsolut].transform.position.z > 0.0f && BallPhysics.BallUp) || (Players[spielerAbsolut].transform.position.z < 0.0f && !BallPhysics.BallUp) ) {
						// Remaining z gap between keeper and ball; a keeper at z 47 and a ball at
						// z 45 give 2, which is under 3 and triggers the dive below.
						moveDistance = Mathf.Abs(Players[spielerAbsolut].transform.position.z) - Mathf.Abs(BallPos.z);
					}
				}
			}
			
			// A dive starts only when the ball is at least 1.5 to the side. The keeper throws with
			// 1 when the ball's x is lower than his own, and with -1 otherwise.
			if (moveDistance < 3.0f) {
				if (Mathf.Abs(BallPos.x - Players[spielerAbsolut].transform.position.x) >= 1.5f) {
					if (BallPos.x < Players[spielerAbsolut].transform.position.x) {
						Players[spielerAbsolut].GetComponent<Player>().InitThrow(1);
					}
					else {
						Players[spielerAbsolut].GetComponent<Player>().InitThrow(-1);
					}
				}
			}
			else if (Mathf.Abs(BallPos.z) > vAus.y-6.8f && Mathf.Abs(BallPos.x) < vGoalAussen.x+1.8f &&
				((BallPos.z > 0 && Players[spielerAbsolut].transform.position.z > 0) ||
				(BallPos.z < 0 && Players[spielerAbsolut].transform.position.z < 0))) {
				// A ball within 6.8 of the goal line, within 1.8 of the outer post x and in this
				// keeper's half makes him run straight at it.
				Players[spielerAbsolut].GetComponent<Player>().ZielGo = new Vector2(BallPos.x, BallPos.z);
			}
			else if (ZukunftsPosUbertritt && Mathf.Abs(BallPhysics.posBAK.z) < Mathf.Abs(BallPos.z) &&
				Mathf.Abs(Players[spielerAbsolut].transform.position.x - (ballZielX + fAbweichungGoalieXAfterTouch)) > 2.0f &&
				Mathf.Abs(ballZielX + fAbweichungGoalieXAfterTouch) < 7.5f) {
				// mit abweichung von zielX
				moveDistance = (ballZielX + fAbweichungGoalieXAfterTouch);
				// Reached when the ball is predicted past the line and moving outward (posBAK |z|
				// smaller than now). The aim x, plus the after-touch offset, must lie over 2 from
				// the keeper and within 7.5 of the centre. moveDistance is reused as that aim x,
				// and the keeper dives if it is more than 1 away.
				if (Mathf.Abs(moveDistance-Players[spielerAbsolut].transform.position.x) > 1.0f) {
					if (moveDistance < Players[spielerAbsolut].transform.position.x) {
						Players[spielerAbsolut].GetComponent<Player>().InitThrow(1);
					}
					else {
						Players[spielerAbsolut].GetComponent<Player>().InitThrow(-1);
					}
				}
			}
			else if (ZukunftsPosUbertritt) {
				// Predicted to cross but not worth a dive: the keeper walks to the aim x,
				// fGoalieTorabstand in front of his line.
				Players[spielerAbsolut].GetComponent<Player>().ZielGo = new Vector2((ballZielX+fAbweichungGoalieXAfterTouch), (vAus.y-fGoalieTorabstand)*torSeite);
			}
			else {
				// No crossing predicted: the keeper holds the angle-based x from above.
				Players[spielerAbsolut].GetComponent<Player>().ZielGo = new Vector2(origZielX, (vAus.y-(fGoalieTorabstand)) * torSeite );
			}
		}
		// 11 - spielerAbsolut maps keeper 0 to 11 and 11 to 0. The keeper not under threat is
		// placed at the opposite sign of torSeite.
		Players[11-spielerAbsolut].GetComponent<Player>().ZielGo = new Vector2(0.0f, (vAus.y-fGoalieTorabstand) * -torSeite );
	}
	
	/// <summary>
	/// Does nothing while the ball is in the goal. Otherwise it first tests a flying ball against
	/// the keeper in the ball's half and resolves a catch or a rebound. Then, if a keeper holds the
	/// ball and iBallAction is 0, it sets up his restart.
	/// </summary>
	public virtual void CalcGoalieFetchsBall() {
		if (BallPhysics.oBallImTor == false) {
			
			float abprallWeite;
			bool prallAb = false;
			int catcher = -1;
			
			int hechtRichtung;
			Vector2 torRangeHand = Vector2.zero;
		
			// Skipped while a keeper already holds the ball. The ball must be 2.5 from ShootPos or
			// 0.25 s past ShootTime, so a kick is not read as contact at the moment it leaves the
			// foot.
			if (ballIsAttachedAtPlayer != 0 && ballIsAttachedAtPlayer != 11) {
				if (Vector2.Distance(new Vector2(BallPos.x, BallPos.z), new Vector2(ShootPos.x, ShootPos.z)) > 2.5f || Time.time - ShootTime > 0.25f) {
					// spieler 0 and 1 select keeper index 0 or 11 (spieler * 11) and index the
					// per-team arrays fGoalieRange*, fHaltbar.
					for (int spieler=0; spieler<2; spieler++){
						if ((BallPos.z < 0 && Players[spieler*11].transform.position.z < 0) || (BallPos.z > 0 && Players[spieler*11].transform.position.z > 0)) {
							if (ShootPlayer!=spieler*11) { // wenn von man selbst ausgeschossen, dann von abpraller ausklammern
								
								// The dive sign is flipped for a keeper at positive z, so that a
								// negative value always extends his hand reach toward negative x.
								hechtRichtung = Players[spieler*11].GetComponent<Player>().GoalieThrow;
								if (Players[spieler*11].transform.position.z > 0) hechtRichtung*=-1;
								
								// Builds an x window with torRangeHand.x as its low end and .y as
								// its high end. A standing keeper gets his body range on both
								// sides, e.g. x 1 with range 1.5 gives (-0.5, 2.5). A diving
								// keeper gets hand range on the dive side and foot range on the
								// other, using the penalty foot range when iAction is not 100.
								if (hechtRichtung==0) {
									torRangeHand.x = -fGoalieRangeBody[spieler] + Players[spieler*11].transform.position.x;
									torRangeHand.y = fGoalieRangeBody[spieler] + Players[spieler*11].transform.position.x;
								} else if (hechtRichtung < 0) {
									torRangeHand.x = -fGoalieRangeHand[spieler] + Players[spieler*11].transform.position.x;
									if (iAction == 100) torRangeHand.y = fGoalieRangeFoot[spieler] + Players[spieler*11].transform.position.x;
									else torRangeHand.y = fGoalieRangeFootElfer[spieler] + Players[spieler*11].transform.position.x;
								} else {
									torRangeHand.y = fGoalieRangeHand[spieler] + Players[spieler*11].transform.position.x;
									if (iAction == 100) torRangeHand.x = -fGoalieRangeFoot[spieler] + Players[spieler*11].transform.position.x;
									else torRangeHand.x = -fGoalieRangeFootElfer[spieler] + Players[spieler*11].transform.position.x;
								}
								
								// Contact needs the ball lower than 3.6, inside the window and
								// within 1 on z of the keeper.
								if (BallPos.y < 3.6f) {
									if (BallPos.x > torRangeHand.x && BallPos.x < torRangeHand.y) {
										if (Players[spieler*11].transform.position.z - 1.0f < BallPos.z) {
											if (Players[spieler*11].transform.position.z + 1.0f > BallPos.z) {
												// Only a diving keeper can let the ball bounce off.
												// He holds it within fHaltbar of his x/z, a limit
												// reduced by 0.25 while iAction is 90. A standing
												// keeper always catches, since prallAb stays false.
												if (hechtRichtung != 0) {
													if (iAction==90) {
														if (Vector2.Distance(new Vector2(BallPos.x, BallPos.z), new Vector2(Players[spieler*11].transform.position.x, Players[spieler*11].transform.position.z)) < fHaltbar[spieler]-0.25f) prallAb = false;
														else prallAb = true;
													} else {
														if (Vector2.Distance(new Vector2(BallPos.x, BallPos.z), new Vector2(Players[spieler*11].transform.position.x, Players[spieler*11].transform.position.z)) < fHaltbar[spieler]) prallAb = false;
														else prallAb = true;
													}
													catcher = spieler*11;
												}
												if (!prallAb) {
													// torwart fängt den ball
													GetComponent<BallPhysics>().ResetBall(new Vector3(BallPos.x, fBallRadius, BallPos.z), false, false);
													GetComponent<BallPhysics>().AttacheBall(Players[spieler*11].GetComponent<Player>().Fuss);
													ballIsAttachedAtPlayer = spieler*11;
													iPlayerLastTouchedBall = ballIsAttachedAtPlayer;
													if (hechtRichtung == 0) Players[ballIsAttachedAtPlayer].GetComponent<Player>().ImmediatelyStop();
												}
												else {
													// ball prallt vom torwart ab
													abprallWeite = BallPhysics.fBallSpeedTemp;
													GetComponent<BallPhysics>().ResetBall(new Vector3(BallPhysics.posBAK.x, BallPhysics.posBAK.y, BallPhysics.posBAK.z), true, true);
													TransformDummy.position = Players[spieler*11].transform.position;
													TransformDummy.LookAt(new Vector3(AbschussPosition.transform.position.x, 0, AbschussPosition.transform.position.z));
													if (abprallWeite > 5) abprallWeite /= 10;
													if (abprallWeite < 2) abprallWeite = 2;
													TransformDummy.Translate(0, 0, abprallWeite);
													
													BallAuftreffPunkt.position = TransformDummy.position;
													// Copies only the raw y component of the dummy's
													// rotation quaternion; the other components of
													// BallAuftreffPunkt's rotation are kept.
													float rotOwn2 = TransformDummy.rotation.y;
													Quaternion rotEu2 = BallAuftreffPunkt.rotation;
													rotEu2.y = rotOwn2;
													BallAuftreffPunkt.rotation = rotEu2;
													// Weak rebound shot with two thirds of the keeper's
													// shot strength, rounded; a strength of 9 gives 6.
													GetComponent<BallPhysics>().ShootBall(0.5f, BallAuftreffPunkt.position, -1, (int)Mathf.Round(Players[spieler*11].GetComponent<Player>().schussStaerke/1.5f)); // levertschuss, kommt von seite
													GetComponent<AudioSource>().PlayOneShot(SoundTorwartAbPrall);
													CalcOffSide(true);
												}
												
												// Button hold timers are cleared after any keeper
												// contact: slot 3 in one-button mode, slots 0 and 1
												// otherwise.
												if (MenuGameVars.oOneButton) FireButtonBlindHoldTime[3] = 0;
												else {
													FireButtonHoldTime[0] = 0;
													FireButtonHoldTime[1] = 0;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			
			// In penalty training, or when iZweiteHalbzeitExtraTimePenalty is 8, a caught ball
			// does not lead to the restart below.
			if (MenuGameVars.oTrainingElfmeter || iZweiteHalbzeitExtraTimePenalty==8) return;
			
			// iExtraWait is set to 3 for keeper 0 and -3 for keeper 11; the holding keeper becomes
			// his team's steerable player, and the ball is re-placed on the ground at his foot.
			if (iBallAction == 0 && (ballIsAttachedAtPlayer == 0 || ballIsAttachedAtPlayer == 11)) {
				if (ballIsAttachedAtPlayer==0) iExtraWait = 3;
				else if (ballIsAttachedAtPlayer == 11) iExtraWait = -3;
				
				if (ballIsAttachedAtPlayer==0) {
					iPlayerSteuerbar[0] = 0;
					GetComponent<BallPhysics>().ResetBall(new Vector3(BallPos.x, fBallRadius, BallPos.z), false, false);
					GetComponent<BallPhysics>().AttacheBall(Players[iPlayerSteuerbar[0]].GetComponent<Player>().Fuss);
					ballIsAttachedAtPlayer = iPlayerSteuerbar[0];
				}
				else {
					iPlayerSteuerbar[1] = 11;
					GetComponent<BallPhysics>().ResetBall(new Vector3(BallPos.x, fBallRadius, BallPos.z), false, false);
					GetComponent<BallPhysics>().AttacheBall(Players[iPlayerSteuerbar[1]].GetComponent<Player>().Fuss);
					ballIsAttachedAtPlayer = iPlayerSteuerbar[1];
				}
				
				iPlayerLastTouchedBall = ballIsAttachedAtPlayer;
				
				// The keeper's run target is set to the ball's current x/z.
				Players[ballIsAttachedAtPlayer].GetComponent<Player>().ZielGo = new Vector2(BallPos.x, BallPos.z);
				
				// 3 warten sonst 86
				if (Mathf.Abs(iExtraWait)==3) {
					iAction=23;
					bSubAction = false;
				} else {
					iAction = 86;
					bSubAction = false;
				}
				
				// Hides the steerable-player marker during the restart.
				PlayerSteuerbar.GetComponent<Renderer>().enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Runs only while the ball is loose, and only for ball heights strictly between 1.5 and 2.15.
	/// Any outfield player within 1 on x/z then deflects it; keepers 0 and 11 are not tested.
	/// </summary>
	public virtual void CalcBallPralltAnSpielerAb() {
		if (ballIsAttachedAtPlayer == -1 ) {
		
			float abprallWeite;
			int sIndex,p,amountOfPlayers;
			
			// With 12 or fewer players in total, only team 0 (indices 1..10) is tested; otherwise
			// indices 12..21 are tested as well.
			if (iPlayersGesamt>12) amountOfPlayers = 2;
			else amountOfPlayers = 1;
		
			if (BallPos.y < 2.15f && BallPos.y > 1.5f) {
				for (p=0; p<amountOfPlayers; p++) {
					for (sIndex=1; sIndex<11; sIndex++){
						// Skips the player the current pass is aimed at. iGoalShotForDucking 1
						// excludes team 0 and -1 excludes team 1.
						if (iPassInLauf != sIndex+p*11 && ((iGoalShotForDucking!=1 && p==0) || (iGoalShotForDucking!=-1 && p==1))) {
							if (Vector2.Distance(new Vector2(BallPos.x, BallPos.z), new Vector2(Players[sIndex+p*11].transform.position.x, Players[sIndex+p*11].transform.position.z)) < 1.0f) {
								
								iPlayerLastTouchedBall = sIndex+p*11;
								abprallWeite = BallPhysics.fBallSpeedTemp;
								GetComponent<BallPhysics>().ResetBall(new Vector3(BallPhysics.posBAK.x, BallPhysics.posBAK.y, BallPhysics.posBAK.z), true, true);
								TransformDummy.position = Players[sIndex+p*11].transform.position;
								TransformDummy.LookAt(new Vector3(AbschussPosition.transform.position.x, 0, AbschussPosition.transform.position.z));
								// A new shot follows only at speeds above 5; slower balls are just
								// reset to posBAK. For a speed of 8, 0.8 is raised to the floor of
								// 2.
								if (abprallWeite > 5) {
									abprallWeite /= 10;
									if (abprallWeite < 2) abprallWeite = 2;
									TransformDummy.Translate(0.0f, 0.0f, abprallWeite);
									
									BallAuftreffPunkt.position = TransformDummy.position;
									float rotOwn = TransformDummy.rotation.y;
									Quaternion rotEu = BallAuftreffPunkt.rotation;
									rotEu.y = rotOwn;
									BallAuftreffPunkt.rotation = rotEu;
									
									GetComponent<BallPhysics>().ShootBall(0.5f, BallAuftreffPunkt.position, -1, (int)Mathf.Round(Players[sIndex+p*11].GetComponent<Player>().schussStaerke/1.5f)); // levertschuss, kommt von seite
									
									if (goodGraphics) MarkShotAndAfterTouch(0);
								}
							}
						}
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// Drives the team at indices 11 and up while one of its players holds the ball. It sets a run
	/// target from the holder's position, then, when reactionTimeTEMPOpp is 0, decides between a
	/// pass, a shot at the goal and a further pass or retreat.
	/// </summary>
	public virtual void CalcOppKI() {
		if (ballIsAttachedAtPlayer > 10) {
			
			bool gegnerCheck = false;
			bool aufsTorZielen = false;
			int seitenGegner;
			
			// A holder at x exactly 0 counts as being on the +1 side.
			if (Players[ballIsAttachedAtPlayer].transform.position.x < 0) seitenGegner = -1;
			else seitenGegner = 1;
			
			// Holder in the half whose z sign matches iPlayerDirectionUp: he runs toward x 27 on
			// his side and z 10 toward the other end, and aufsTorZielen blocks the depth-based
			// shot below.
			if ((Players[ballIsAttachedAtPlayer].transform.position.z > 0 && iPlayerDirectionUp > 0) || (Players[ballIsAttachedAtPlayer].transform.position.z < 0 && iPlayerDirectionUp < 0))
			{
				aufsTorZielen = true;
				Players[ballIsAttachedAtPlayer].GetComponent<Player>().ZielGo = new Vector2(27.0f*seitenGegner,10.0f*-iPlayerDirectionUp);
			} else {
				
				// On the wing (|x| > 16, |z| > 10) the holder runs toward x ±27, z 45. With |x|
				// under 25 and |z| over 40, he cuts in toward x 0, z 46 instead.
				if (Mathf.Abs(Players[ballIsAttachedAtPlayer].transform.position.x) > 16.0f && Mathf.Abs(Players[ballIsAttachedAtPlayer].transform.position.z) > 10.0f) {
					
					Players[ballIsAttachedAtPlayer].GetComponent<Player>().ZielGo = new Vector2(27.0f*seitenGegner,45.0f*-iPlayerDirectionUp);
					
					if (Mathf.Abs(Players[ballIsAttachedAtPlayer].transform.position.x) < 25) {
						if (Mathf.Abs(Players[ballIsAttachedAtPlayer].transform.position.z) > 40.0f)
							Players[ballIsAttachedAtPlayer].GetComponent<Player>().ZielGo = new Vector2(0, 46*-iPlayerDirectionUp);
					}
					
					if (reactionTimeTEMPOpp == 0){
						// Past |z| 30 the wing player crosses to a random point within 2 of x 0,
						// at z 40 toward the other end with up to 1 of jitter.
						if (Mathf.Abs(Players[ballIsAttachedAtPlayer].transform.position.z) > 30.0f) {
							BallAuftreffPunkt.position = new Vector3(Random.Range(-2.0f,2.0f),0.025f, 40.0f*-iPlayerDirectionUp+Random.Range(-1.0f,1.0f));
							
							CalcTorlienienX(ballIsAttachedAtPlayer);
							
							GetComponent<BallPhysics>().ShootBall(0.5f, BallAuftreffPunkt.position, -1, Players[ballIsAttachedAtPlayer].GetComponent<Player>().schussStaerke); //zuspiel
							if (goodGraphics) MarkShotAndAfterTouch(0);
						}
					}
				}
				else {
					Players[ballIsAttachedAtPlayer].GetComponent<Player>().ZielGo = new Vector2(Players[ballIsAttachedAtPlayer].transform.position.x, 35.0f*-iPlayerDirectionUp); //zurück
				}
			}
			
			if (ballIsAttachedAtPlayer > -1 ) {
				bool schnellschuss = false;
				// vor tor zielen
				if (Mathf.Abs(BallPos.x) < vStrafRaum.x && ((BallPos.z < -vStrafRaum.y && iPlayerDirectionUp == 1) || (BallPos.z > vStrafRaum.y && iPlayerDirectionUp == -1)) ) {
					Players[ballIsAttachedAtPlayer].GetComponent<Player>().ZielGo = new Vector2(0, vAus.y*-iPlayerDirectionUp);
					if (Mathf.Abs(BallPos.x) < vTorRaum.x && Mathf.Abs(BallPos.z) > vTorRaum.y-2)
						schnellschuss = true;
				}
				
				if (reactionTimeTEMPOpp == 0) {
					
					// Depth beyond which the holder shoots: 31 - iLevel, or 27 - iLevel when
					// pressed. At level 1 that is 30 free and 26 pressed.
					int schussTiefe = 31-iLevel;
					int verteidiger;
					
					// Pressed means any team-0 outfield player without a red card is within
					// fAbstandGefahr on both x and z of the holder's foot.
					for (verteidiger=1; verteidiger<11; verteidiger++) {
						if (Players[verteidiger].GetComponent<Player>().hasRed == false)
							if (Mathf.Abs(Players[verteidiger].transform.position.x - PlayersFuss[ballIsAttachedAtPlayer].transform.position.x) < fAbstandGefahr ) 
								if (Mathf.Abs(Players[verteidiger].transform.position.z - PlayersFuss[ballIsAttachedAtPlayer].transform.position.z) < fAbstandGefahr ) 
								{
									gegnerCheck = true;
				 					schussTiefe = 27-iLevel;
									break;
								}
					}
					
					//wechsel von ab auf woanders
					if (iPlayerAnspielbar[1] > -1 && gegnerCheck == true && !schnellschuss) {
						// When pressed and a receiver exists, a pass to the receiver's foot takes
						// priority unless a quick shot is due. It uses the strength of team 1's
						// steerable player.
						GetComponent<BallPhysics>().ShootBall(0.5f, PlayersFuss[iPlayerAnspielbar[1]].transform.position, iPlayerAnspielbar[1], Players[iPlayerSteuerbar[1]].GetComponent<Player>().schussStaerke);
						if (goodGraphics) MarkShotAndAfterTouch(0);
						
					//ball is verfügbar
					} else if (ballIsAttachedAtPlayer > -1) {
					
						// Shoots on a quick shot, or when outside the attacking-half case and
						// deeper than schussTiefe.
						if (schnellschuss || 
							(!aufsTorZielen && Mathf.Abs(Players[ballIsAttachedAtPlayer].transform.position.z) > schussTiefe)) {
							
							//nicht immer aufs tor, oft am tor vorbei...
							if (iLevel == 0) {
								// Level 0 aims uniformly across the inner goal width when |z| is
								// 45 or more, else across ±OppGoalZielXBereich; every target lies
								// on the goal line vAus.y * -iPlayerDirectionUp.
								if (Mathf.Abs(BallPos.z) >= 45.0f)
									BallAuftreffPunkt.position = new Vector3(Random.Range(-vGoalInnen.x,vGoalInnen.x), 0.025f, vAus.y*-iPlayerDirectionUp);
								else 
									BallAuftreffPunkt.position = new Vector3(Random.Range(-OppGoalZielXBereich,OppGoalZielXBereich), 0.025f, vAus.y*-iPlayerDirectionUp);
								
							} else if (iLevel == 1) {
								// Integer Random.Range(0, 20) yields 0..19, so <= 10 is an
								// 11-in-20 plain aim. Otherwise the shot aims away from keeper 0
								// whenever he stands more than a third of the goal width off
								// centre, allowing up to 1 past the middle.
								if (Random.Range(0,20) <= 10) {
									if (Mathf.Abs(BallPos.z) >= 45.0f)
										BallAuftreffPunkt.position = new Vector3(Random.Range(-vGoalInnen.x,vGoalInnen.x), 0.025f, vAus.y*-iPlayerDirectionUp);
									else
										BallAuftreffPunkt.position = new Vector3(Random.Range(-OppGoalZielXBereich,OppGoalZielXBereich), 0.025f, vAus.y*-iPlayerDirectionUp);
									
								} else {
									if (Players[0].transform.position.x > vGoalInnen.x/3.0f) {
										if (Mathf.Abs(BallPos.z) >= 45.0f)
											BallAuftreffPunkt.position = new Vector3(Random.Range(-vGoalInnen.x,1.0f), 0.025f, vAus.y*-iPlayerDirectionUp);
										else
											BallAuftreffPunkt.position = new Vector3(Random.Range(-OppGoalZielXBereich,1.0f), 0.025f, vAus.y*-iPlayerDirectionUp);
									}
									else if (Players[0].transform.position.x < -vGoalInnen.x/3.0f) {
										if (Mathf.Abs(BallPos.z) >= 45.0f)
											BallAuftreffPunkt.position = new Vector3(Random.Range(-1.0f,vGoalInnen.x), 0.025f, vAus.y*-iPlayerDirectionUp);
										else
											BallAuftreffPunkt.position = new Vector3(Random.Range(-1.0f,OppGoalZielXBereich), 0.025f, vAus.y*-iPlayerDirectionUp);
									} else {
										if (Mathf.Abs(BallPos.z) >= 45.0f)
											BallAuftreffPunkt.position = new Vector3(Random.Range(-vGoalInnen.x,vGoalInnen.x), 0.025f, vAus.y*-iPlayerDirectionUp);
										else
											BallAuftreffPunkt.position = new Vector3(Random.Range(-OppGoalZielXBereich,OppGoalZielXBereich), 0.025f, vAus.y*-iPlayerDirectionUp);
									}
								}
							} else {

								// Only 6 in 20 shots are plain here. With the keeper central, the
								// shot goes to the holder's side of the goal and keeps at least 1
								// from the middle.
								if (Random.Range(0,20) <= 5) {
									if (Mathf.Abs(BallPos.z) >= 45.0f)
										BallAuftreffPunkt.position = new Vector3(Random.Range(-vGoalInnen.x,vGoalInnen.x), 0.025f, vAus.y*-iPlayerDirectionUp);
									else
										BallAuftreffPunkt.position = new Vector3(Random.Range(-OppGoalZielXBereich,OppGoalZielXBereich), 0.025f, vAus.y*-iPlayerDirectionUp);
			
								} else {
									if (Players[0].transform.position.x > vGoalInnen.x/3.0f) {
										if (Mathf.Abs(BallPos.z) >= 45.0f)
											BallAuftreffPunkt.position = new Vector3(Random.Range(-vGoalInnen.x,1.0f), 0.025f, vAus.y*-iPlayerDirectionUp);
										else
											BallAuftreffPunkt.position = new Vector3(Random.Range(-OppGoalZielXBereich,1.0f), 0.025f, vAus.y*-iPlayerDirectionUp);
									}
									else if (Players[0].transform.position.x < -vGoalInnen.x/3.0f) {
										if (Mathf.Abs(BallPos.z) >= 45.0f)
											BallAuftreffPunkt.position = new Vector3(Random.Range(-1.0f,vGoalInnen.x), 0.025f, vAus.y*-iPlayerDirectionUp);
										else
											BallAuftreffPunkt.position = new Vector3(Random.Range(-1.0f,OppGoalZielXBereich), 0.025f, vAus.y*-iPlayerDirectionUp);
									} else {
										if (Mathf.Abs(BallPos.z) >= 45.0f) {
											if (Players[ballIsAttachedAtPlayer].transform.position.x < 0)
												BallAuftreffPunkt.position = new Vector3(Random.Range(-vGoalInnen.x,-1.0f), 0.025f, vAus.y*-iPlayerDirectionUp);
											else BallAuftreffPunkt.position = new Vector3(Random.Range(1.0f,vGoalInnen.x), 0.025f, vAus.y*-iPlayerDirectionUp);
										} else {
											if (Players[ballIsAttachedAtPlayer].transform.position.x < 0)
												BallAuftreffPunkt.position = new Vector3(Random.Range(-OppGoalZielXBereich,-1.0f), 0.025f, vAus.y*-iPlayerDirectionUp);
											else BallAuftreffPunkt.position = new Vector3(Random.Range(1.0f,OppGoalZielXBereich), 0.025f, vAus.y*-iPlayerDirectionUp);
										}
									}
								}
							}
							
							// Random.Range(0, 6) yields 0..5, so a hard shot happens when it is at
							// or below iLevel, e.g. 3 in 6 at level 2. A hard shot uses factor
							// 0.125 and sets oHardShot, which GoalieKI reads.
							if (Random.Range(0,6) <= iLevel) {
								CheckGoalShotForDucking(false);
								
								CalcTorlienienX(ballIsAttachedAtPlayer);
								
								GetComponent<BallPhysics>().ShootBall(0.125f, BallAuftreffPunkt.position, -1, Players[ballIsAttachedAtPlayer].GetComponent<Player>().schussStaerke);
								oHardShot = true; // hiermit wird der schuss explizit auf HARDTYPE gesetzt
								
							} else {
								CalcTorlienienX(ballIsAttachedAtPlayer);
								
								GetComponent<BallPhysics>().ShootBall(0.5f, BallAuftreffPunkt.position, -1, Players[ballIsAttachedAtPlayer].GetComponent<Player>().schussStaerke);
								if (goodGraphics) MarkShotAndAfterTouch(0);
							}
						}
					}
					
					// If the holder is still set, he passes to an available receiver, or else runs
					// back toward z 35.
					if (ballIsAttachedAtPlayer > -1 ) {
						if (iPlayerAnspielbar[1] > -1) {
							CalcTorlienienX(iPlayerSteuerbar[1]);
							
							GetComponent<BallPhysics>().ShootBall(0.5f, PlayersFuss[iPlayerAnspielbar[1]].transform.position, iPlayerAnspielbar[1], Players[iPlayerSteuerbar[1]].GetComponent<Player>().schussStaerke);
							if (goodGraphics) MarkShotAndAfterTouch(0);
						} else if (ballIsAttachedAtPlayer > -1) Players[ballIsAttachedAtPlayer].GetComponent<Player>().ZielGo = new Vector2(Players[ballIsAttachedAtPlayer].transform.position.x, 35.0f*-iPlayerDirectionUp); //zurück
					}
				}
			}
		}
	}
	
	/// <summary>
	/// A loose ball low enough (1.5 or below) goes to the first eligible player scanned whose foot
	/// is within 1.2 on x/z, who is not the shooter and whose isAvailable is true. ownTeam selects
	/// indices 0..10; otherwise 11..21 are scanned, except in training.
	/// </summary>
	public virtual void CalcPlayerGetsAbandonBall(bool ownTeam, bool showPlayerSteuerbar) {
		
		// Same release gate as the keeper catch, but using GetBallDistAbandon instead of 2.5.
		if (Vector2.Distance(new Vector2(BallPos.x, BallPos.z), new Vector2(ShootPos.x, ShootPos.z)) > GetBallDistAbandon || Time.time - ShootTime > 0.25f) {
			
			if (ballIsAttachedAtPlayer == -1) {
				int p;
				
				// With ownTeam true but iGoalShotForDucking 1, this test fails and the else branch
				// scans team 1 instead, unless in training or iGoalShotForDucking is -1.
				if (ownTeam && iGoalShotForDucking!=1) {
					for (p=0; p<11; p++) {
						if (BallPos.y <= 1.5f) {
							if (Vector2.Distance(new Vector2(BallPos.x, BallPos.z), new Vector2(PlayersFuss[p].transform.position.x, PlayersFuss[p].transform.position.z)) < 1.2f && ShootPlayer!=p && Players[p].GetComponent<Player>().isAvailable == true) {
								
								GetComponent<BallPhysics>().ResetBall(new Vector3(BallPos.x, fBallRadius, BallPos.z),false, false);
								GetComponent<BallPhysics>().AttacheBall(Players[p].GetComponent<Player>().Fuss);
								ballIsAttachedAtPlayer = p;
								iPlayerLastTouchedBall = p;
								// The new holder becomes team 0's steerable player; his marker is
								// shown per showPlayerSteuerbar and the landing-point marker is
								// hidden.
								iPlayerSteuerbar[0] = p;
								
								MiniResetBall();
								PlayerSteuerbar.GetComponent<Renderer>().enabled = showPlayerSteuerbar;
								
								if (MenuGameVars.oOneButton) FireButtonBlindHoldTime[3] = 0;
								else {
									FireButtonHoldTime[0] = 0;
									FireButtonHoldTime[1] = 0;
								}
								
								BallAuftreffPunkt.GetComponent<Renderer>().enabled = false;
								oPrepareKickBall = false;
							}
						}
					}
				}
				else if (!MenuGameVars.oTraining && iGoalShotForDucking != -1) {
					for (p=11; p<22; p++) {
						if (BallPos.y <= 1.5f) {
							if (Vector2.Distance(new Vector2(BallPos.x, BallPos.z), new Vector2(PlayersFuss[p].transform.position.x, PlayersFuss[p].transform.position.z)) < 1.2f && ShootPlayer!=p && Players[p].GetComponent<Player>().isAvailable == true) {
							
								GetComponent<BallPhysics>().ResetBall(new Vector3(BallPos.x, fBallRadius, BallPos.z),false, false);
								GetComponent<BallPhysics>().AttacheBall(Players[p].GetComponent<Player>().Fuss);
								ballIsAttachedAtPlayer = p;
								iPlayerLastTouchedBall = p;
								// Team 1's pickup sets its steerable index but leaves the markers
								// and fire timers unchanged.
								iPlayerSteuerbar[1] = p;
								
								MiniResetBall();
								
								oPrepareKickBall = false;
							}
						} 
					}
				}
			}
		}
	}
}
