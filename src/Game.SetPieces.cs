/*
 * Builds the player layouts for the set pieces that the magnitude of iExtraWait selects (1, 2, 3,
 * 4, 6, 7), keeps the per-player offside flags, and halts everyone where they stand. Each branch
 * of GivePlayerFeldPosExtra writes target points into Player.ZielGo, mostly taken from rows of the
 * Strategy table and mirrored by iPlayerDirectionUp. It then picks the player who stands at the
 * ball (iActionPlayerExtra) and nudges nearby players out of the way. The sign of iExtraWait picks
 * the side put at the ball, except in case 1: positive means players 0–10 and negative means
 * 11–21. CalcOffSide flags players from positions at one call, and a later call punishes the
 * flagged holder. CalcFindPositionAuslauf clears the same ball and selection state that
 * GivePlayerFeldPosExtra clears at its start.
 */
using UnityEngine;

public partial class Game:MonoBehaviour {
	
	/// <summary>
	/// Clears ball attachment and both selection slots, resets the ball, then lays out the players
	/// for the set piece in iExtraWait. It finishes by calling ReEliminate and LateUpdate directly,
	/// so the new targets are processed in the same frame and not on Unity's next callback.
	/// Branches 1 and 6 also send both goalkeepers (0 and 11) to the centre line of their goals, at
	/// vAus.y minus fGoalieTorabstand.
	/// </summary>
	public virtual void  GivePlayerFeldPosExtra() {
		int i;
		int iPlayerStart;
		int iPlayerTarget;
		int iCount;
		float fDistance;
		Vector2 vDummy;
		// Four slots are needed for the wall in case 2; cases 1 and 3 use only the first two.
		// Slots not filled keep the array default of 0, not -1.
		int[] iPlayerInAction = new int[4];
		float[] fDistanceInAction = new float[4];
		
		ballIsAttachedAtPlayer = -1;
		iPlayerSteuerbar[0] = -1;
		iPlayerSteuerbar[1] = -1;
		iPlayerAnspielbar[0] = -1;
		iPlayerAnspielbar[1] = -1;
		CalcBallUnspielbar();
		MiniResetBall();
		
		// Starts high so the first available player in a nearest-player search always wins. Case 7
		// relies on this initial value too, because nothing resets it before that branch.
		float fDistanceTarget = 999.9f;
		float fDistanceAction = 0.0f;
		
		if (Mathf.Abs(iExtraWait) == 1 || Mathf.Abs(iExtraWait) == 6) {
			Players[0].GetComponent<Player>().ZielGo = new Vector2(0, (vAus.y - fGoalieTorabstand) * -iPlayerDirectionUp);
			Players[11].GetComponent<Player>().ZielGo = new Vector2(0, (vAus.y - fGoalieTorabstand) * iPlayerDirectionUp);
		}
		
		if (Mathf.Abs(iExtraWait) == 1) {
			// The opposite side to the last toucher gets the ball, so a last touch by index 0–10
			// searches players 12–21.
			if (iPlayerLastTouchedBall < 11)
				iPlayerStart = 12;
			else
				iPlayerStart = 1;
			
			iPlayerTarget = -1;
			for(i = iPlayerStart; i < iPlayerStart + 10; i++) {
				if (Players[i].GetComponent<Player>().isAvailable) {
					// Measured from the player's current transform position, not from ZielGo,
					// because no new formation has been assigned in this branch.
					fDistanceAction = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), new Vector2(Players[i].transform.position.x, Players[i].transform.position.z));
					if (fDistanceAction < fDistanceTarget) {
						fDistanceTarget = fDistanceAction;
						iPlayerTarget = i;
					}
				}
			}
			iActionPlayerExtra = iPlayerTarget;
			// Puts the taker 0.99 beyond the ball on the side away from the centre line x = 0, so
			// the ball lies between the taker and the pitch. For example, ball x = -30 gives a
			// target x of -30.99.
			if (BallPos.x < 0)
				Players[iPlayerTarget].GetComponent<Player>().ZielGo = new Vector2(BallPos.x - 0.99f, BallPos.z);
			else
				Players[iPlayerTarget].GetComponent<Player>().ZielGo = new Vector2(BallPos.x + 0.99f, BallPos.z);
			
			for(i = 0; i < 2; i++)
				iPlayerInAction[i] = -1;
			
			// Keeps two candidates besides the taker. The first two available players fill the
			// slots. A later player replaces slot 0 if it is closer than slot 0, otherwise slot 1
			// if it is closer than slot 1, so the slots are not kept sorted.
			iCount = 0;
			for(i = iPlayerStart; i < iPlayerStart + 10; i++) {
				if (i != iActionPlayerExtra && Players[i].GetComponent<Player>().isAvailable) {
					if (iCount < 2) {
						iPlayerInAction[iCount] = i;
						fDistanceInAction[iCount] = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), Players[i].GetComponent<Player>().ZielGo);
						iCount++;
					}
					else {
						fDistanceAction = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), Players[i].GetComponent<Player>().ZielGo);
						if (fDistanceAction < fDistanceInAction[0]) {
							iPlayerInAction[0] = i;
							fDistanceInAction[0] = fDistanceAction;
						} else
							if (fDistanceAction < fDistanceInAction[1]) {
							iPlayerInAction[1] = i;
							fDistanceInAction[1] = fDistanceAction;
						}
					}
				}
			}
		
			// Moves each candidate onto the line from the ball toward its current target, at 7.5
			// for slot 0 and 9.5 for slot 1. TransformDummy is placed at the ball, turned with
			// LookAt and translated along its forward axis. A slot still at -1 fails the > 0 test
			// and is skipped.
			for(i = 0; i < 2; i++) {
				if (iPlayerInAction[i] > 0) {
					TransformDummy.position = new Vector3(BallPos.x, 0, BallPos.z);
					TransformDummy.LookAt(new Vector3(Players[iPlayerInAction[i]].GetComponent<Player>().ZielGo.x, 0, Players[iPlayerInAction[i]].GetComponent<Player>().ZielGo.y));
					TransformDummy.Translate(0, 0, 7.5f + i * 2);
					Players[iPlayerInAction[i]].GetComponent<Player>().ZielGo = new Vector2(TransformDummy.position.x, TransformDummy.position.z);
				}
			}
		} else
			if (Mathf.Abs(iExtraWait) == 2) {
			// The wall anchor is put on the ball and turned toward the centre of the goal being
			// defended. The later reads of Mauer[1] to Mauer[6] happen after this placement and
			// rotation.
			Mauer[0].transform.position = new Vector3(BallPos.x, 0.25f, BallPos.z);	
			if (iExtraWait < 0) {
				iPlayerStart = 12;
				Mauer[0].transform.LookAt(new Vector3(0, 0, vAus.y * -iPlayerDirectionUp));
			}
			else {
				iPlayerStart = 1;
				Mauer[0].transform.LookAt(new Vector3(0, 0, vAus.y * iPlayerDirectionUp));
			}
			
			// Strategy row r gives the layout for the side playing toward +z, and row 11 - r with
			// x negated gives the mirrored side. For example, BallFeldPosTarget 3 with up = 1 puts
			// team 1 on row 3 with y negated and team 2 on row 8 with x negated.
			for(i = 0; i < 10; i++) {
				if (Players[i + 1].GetComponent<Player>().isAvailable) {
					if (iPlayerDirectionUp > 0)
						Players[i + 1].GetComponent<Player>().ZielGo = new Vector2(Strategy[BallFeldPosTarget + iTacTicOffset[0], i].x, -Strategy[BallFeldPosTarget + iTacTicOffset[0], i].y);
					else
						Players[i + 1].GetComponent<Player>().ZielGo = new Vector2(-Strategy[11 - BallFeldPosTarget + iTacTicOffset[0], i].x, Strategy[11 - BallFeldPosTarget + iTacTicOffset[0], i].y);
				}
			}
			for(i = 0; i < 10; i++) {
				if (Players[i + 12].GetComponent<Player>().isAvailable) {
					if (iPlayerDirectionUp > 0)
						Players[i + 12].GetComponent<Player>().ZielGo = new Vector2(-Strategy[11 - BallFeldPosTarget + iTacTicOffset[1], i].x, Strategy[11 - BallFeldPosTarget + iTacTicOffset[1], i].y);
					else
						Players[i + 12].GetComponent<Player>().ZielGo = new Vector2(Strategy[BallFeldPosTarget + iTacTicOffset[1], i].x, -Strategy[BallFeldPosTarget + iTacTicOffset[1], i].y);
				}
			}
			
			// Finds the kicking side's player whose new formation target is closest to the ball
			// and makes him the taker. The taker goes to Mauer[1] for players 0–10 or Mauer[2] for
			// 11–21.
			iPlayerTarget = -1;
			for(i = iPlayerStart; i < iPlayerStart + 10; i++) {
				if (Players[i].GetComponent<Player>().isAvailable) {
					fDistanceAction = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), Players[i].GetComponent<Player>().ZielGo);
					if (fDistanceAction < fDistanceTarget) {
						fDistanceTarget = fDistanceAction;
						iPlayerTarget = i;
					}
				}
			}
			
			iActionPlayerExtra = iPlayerTarget;
			if (iActionPlayerExtra < 11)
				Players[iPlayerTarget].GetComponent<Player>().ZielGo = new Vector2(Mauer[1].transform.position.x, Mauer[1].transform.position.z);
			else
				Players[iPlayerTarget].GetComponent<Player>().ZielGo = new Vector2(Mauer[2].transform.position.x, Mauer[2].transform.position.z);
			
			// Distance from the ball to the centre of the goal the wall faces; a wall is only
			// built when this is under 35.
			if (iExtraWait < 0)
				fDistance = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), new Vector2(0, vAus.y * -iPlayerDirectionUp));
			else
				fDistance = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), new Vector2(0, vAus.y * iPlayerDirectionUp));
			
			for(i = 0; i < 4; i++)
				iPlayerInAction[i] = -1;
			
			if (fDistance < 35) {
				for(i = 0; i < 4; i++)
					fDistanceInAction[i] = 999.99f;
				
				// The wall comes from the defending side, the opposite of the kicking side chosen
				// above. This is why the taker needs no exclusion here.
				if (iExtraWait < 0)
					iPlayerStart = 1;
				else
					iPlayerStart = 12;
				
				// Same two-candidate replacement scheme as case 1, widened to four slots. Each
				// chosen player is sent to one of Mauer[3] to Mauer[6].
				iCount = 0;
				for(i = iPlayerStart; i < iPlayerStart + 10; i++) {
					if (Players[i].GetComponent<Player>().isAvailable) {
						if (iCount < 4) {
							iPlayerInAction[iCount] = i;
							fDistanceInAction[iCount] = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), Players[i].GetComponent<Player>().ZielGo);
							iCount++;
						} else {
							fDistanceAction = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), Players[i].GetComponent<Player>().ZielGo);
							if (fDistanceAction < fDistanceInAction[0]) {
								iPlayerInAction[0] = i;
								fDistanceInAction[0] = fDistanceAction;
							} else if (fDistanceAction < fDistanceInAction[1]) {
								iPlayerInAction[1] = i;
								fDistanceInAction[1] = fDistanceAction;
							} else if (fDistanceAction < fDistanceInAction[2]) {
								iPlayerInAction[2] = i;
								fDistanceInAction[2] = fDistanceAction;
							} else if (fDistanceAction < fDistanceInAction[3]) {
								iPlayerInAction[3] = i;
								fDistanceInAction[3] = fDistanceAction;
							}
						}
					}
				}
				
				for(i = 0; i < 4; i++) {
					if (iPlayerInAction[i] > 0)
						Players[iPlayerInAction[i]].GetComponent<Player>().ZielGo = new Vector2(Mauer[i + 3].transform.position.x, Mauer[i + 3].transform.position.z);
				}
			}
			
			// Every remaining player, except goalkeeper 11 and player 0 (the loop starts at 1),
			// whose target lies within 9.99 of the ball is pushed out to exactly 9.99 along the
			// ball-to-target line. The result is clamped into ±vAus. For example, ball (0,0) and
			// target (3,4) become (5.994, 7.992).
			for(i = 1; i < iPlayersGesamt; i++) {
				if (i != iActionPlayerExtra && i != 11 && i != iPlayerInAction[0] && i != iPlayerInAction[1] && i != iPlayerInAction[2] && i != iPlayerInAction[3]) {
					fDistanceAction = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), Players[i].GetComponent<Player>().ZielGo);
					if (fDistanceAction < 9.99f) {
						TransformDummy.position = new Vector3(BallPos.x, 0, BallPos.z);
						TransformDummy.LookAt(new Vector3(Players[i].GetComponent<Player>().ZielGo.x, 0, Players[i].GetComponent<Player>().ZielGo.y));
						TransformDummy.Translate(0, 0, 9.99f);
						vDummy = new Vector2(TransformDummy.position.x, TransformDummy.position.z);
						if (vDummy.x < -vAus.x)
							vDummy.x = -vAus.x;
						if (vDummy.y < -vAus.y)
							vDummy.y = -vAus.y;
						if (vDummy.x > vAus.x)
							vDummy.x = vAus.x;
						if (vDummy.y > vAus.y)
							vDummy.y = vAus.y;
						Players[i].GetComponent<Player>().ZielGo = vDummy;
					}
				}
			}
		} else
			if (Mathf.Abs(iExtraWait) == 3) {
			// The condition is true when the sign of iExtraWait matches iPlayerDirectionUp. Then
			// Strategy row 7 is used, otherwise row 4. Unlike case 2, no isAvailable check is made
			// before writing targets.
			if ((iExtraWait == 3 && iPlayerDirectionUp == 1) || (iExtraWait == -3 && iPlayerDirectionUp == -1)) {
				iPlayerStart = 7;
				for(i = 0; i < 10; i++) {
					if (iPlayerDirectionUp > 0) 
						Players[i + 1].GetComponent<Player>().ZielGo = new Vector2(Strategy[iPlayerStart + iTacTicOffset[0], i].x, -Strategy[iPlayerStart + iTacTicOffset[0], i].y);
					else
						Players[i + 1].GetComponent<Player>().ZielGo = new Vector2(-Strategy[11 - iPlayerStart + iTacTicOffset[0], i].x, Strategy[11 - iPlayerStart + iTacTicOffset[0], i].y);
				}
			}
			else {
				iPlayerStart = 4;
				for(i = 0; i < 10; i++) {
					if (iPlayerDirectionUp > 0) 
						Players[i + 1].GetComponent<Player>().ZielGo = new Vector2(Strategy[iPlayerStart + iTacTicOffset[0], i].x, -Strategy[iPlayerStart + iTacTicOffset[0], i].y);
					else
						Players[i + 1].GetComponent<Player>().ZielGo = new Vector2(-Strategy[11 - iPlayerStart + iTacTicOffset[0], i].x, Strategy[11 - iPlayerStart + iTacTicOffset[0], i].y);
				}
			}
			
			// In training only players 1–10 are placed; team 2 keeps its current targets.
			if (! MenuGameVars.oTraining) {
				for(i = 0; i < 10; i++) {
					if (iPlayerDirectionUp > 0)
						Players[i + 12].GetComponent<Player>().ZielGo = new Vector2(-Strategy[11 - iPlayerStart + iTacTicOffset[1], i].x, Strategy[11 - iPlayerStart + iTacTicOffset[1], i].y);
					else
						Players[i + 12].GetComponent<Player>().ZielGo = new Vector2(Strategy[iPlayerStart + iTacTicOffset[1], i].x, -Strategy[iPlayerStart + iTacTicOffset[1], i].y);
				}
			}
			
			for(i = 1; i < iPlayersGesamt; i++) {
				if (i != 11) {
					fDistanceAction = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), Players[i].GetComponent<Player>().ZielGo);
					if (fDistanceAction < 9.99f) {
						TransformDummy.position = new Vector3(BallPos.x, 0, BallPos.z);
						TransformDummy.LookAt(new Vector3(Players[i].GetComponent<Player>().ZielGo.x, 0, Players[i].GetComponent<Player>().ZielGo.y));
						TransformDummy.Translate(0, 0, 9.99f);
						vDummy = new Vector2(TransformDummy.position.x, TransformDummy.position.z);
						if (vDummy.x < -vAus.x)
							vDummy.x = -vAus.x;
						if (vDummy.y < -vAus.y)
							vDummy.y = -vAus.y;
						if (vDummy.x > vAus.x)
							vDummy.x = vAus.x;
						if (vDummy.y > vAus.y)
							vDummy.y = vAus.y;
						Players[i].GetComponent<Player>().ZielGo = vDummy;
					}
				}
			}
			
			
			// Puts every target except goalkeeper 11's on the centre-line side of the ball, 9.1
			// away in z. For example, ball z 40 and target z 45 become 30.9. Targets already on
			// that side are left alone.
			for(i = 1; i < iPlayersGesamt; i++) {
				if (i != 11) {			
					if (BallPos.z > 0) {
						if (Players[i].GetComponent<Player>().ZielGo.y > BallPos.z)
							Players[i].GetComponent<Player>().ZielGo.y = BallPos.z - 9.1f;
					} else {
						if (Players[i].GetComponent<Player>().ZielGo.y < BallPos.z)
							Players[i].GetComponent<Player>().ZielGo.y = BallPos.z + 9.1f;
					}
				}
			}
			
			// For -3 goalkeeper 11 stands on the ball, offset 0.25 in the playing direction. This
			// runs after the two loops above, so neither loop moves him again.
			if (iExtraWait == -3)
				Players[11].GetComponent<Player>().ZielGo = new Vector2(BallPos.x, BallPos.z + 0.25f * iPlayerDirectionUp);
			
			if (! MenuGameVars.oTraining) {
				for(i = 0; i < 2; i++)
					fDistanceInAction[i] = 999.99f;
				
				if (iExtraWait < 0)
					iPlayerStart = 12;
				else
					iPlayerStart = 1;
				
				// Picks two players from the side given by the sign, using the same replacement
				// scheme as case 1. The placement loop below has no -1 check, so it needs both
				// slots filled by available players.
				iCount = 0;
				for(i = iPlayerStart; i < iPlayerStart + 10; i++) {
					if (Players[i].GetComponent<Player>().isAvailable) {
						if (iCount < 2) {
							iPlayerInAction[iCount] = i;
							fDistanceInAction[iCount] = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), Players[i].GetComponent<Player>().ZielGo);
							iCount++;
						}
						else {
							fDistanceAction = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), Players[i].GetComponent<Player>().ZielGo);
							if (fDistanceAction < fDistanceInAction[0]) {
								iPlayerInAction[0] = i;
								fDistanceInAction[0] = fDistanceAction;
							} else if (fDistanceAction < fDistanceInAction[1]) {
								iPlayerInAction[1] = i;
								fDistanceInAction[1] = fDistanceAction;
							}
						}
					}
				}
				// Lines the pair up from the ball toward their targets at 6.8 and 9.3.
				for(i = 0; i < 2; i++) {
					fDistance = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), Players[iPlayerInAction[i]].GetComponent<Player>().ZielGo);
					TransformDummy.position = new Vector3(BallPos.x, 0, BallPos.z);
					TransformDummy.LookAt(new Vector3(Players[iPlayerInAction[i]].GetComponent<Player>().ZielGo.x, 0, Players[iPlayerInAction[i]].GetComponent<Player>().ZielGo.y));
					TransformDummy.Translate(0, 0, 6.8f + i * 2.5f);
					Players[iPlayerInAction[i]].GetComponent<Player>().ZielGo = new Vector2(TransformDummy.position.x, TransformDummy.position.z);
				}
			} 			
		} else
			if (Mathf.Abs(iExtraWait) == 4) {
			// Positive rows are 148 for team 1 and 149 for team 2; negative swaps them. This is
			// because one row is 148 + start and the other is 149 - start.
			if (iExtraWait > 0)
				iPlayerStart = 0;
			else
				iPlayerStart = 1;
			
			for(i = 0; i < 10; i++) {
				if (iPlayerDirectionUp > 0)
					Players[i + 1].GetComponent<Player>().ZielGo = new Vector2(Strategy[148 + iPlayerStart + iTacTicOffset[0], i].x, -Strategy[148 + iPlayerStart + iTacTicOffset[0], i].y);
				else
					Players[i + 1].GetComponent<Player>().ZielGo = new Vector2(-Strategy[148 + iPlayerStart + iTacTicOffset[0], i].x, Strategy[148 + iPlayerStart + iTacTicOffset[0], i].y);
			}
			
			if (! MenuGameVars.oTraining) {
				for(i = 0; i < 10; i++) {
					if (iPlayerDirectionUp > 0)
						Players[i + 12].GetComponent<Player>().ZielGo = new Vector2(-Strategy[149 - iPlayerStart + iTacTicOffset[1], i].x, Strategy[149 - iPlayerStart + iTacTicOffset[1], i].y);
					else
						Players[i + 12].GetComponent<Player>().ZielGo = new Vector2(Strategy[149 - iPlayerStart + iTacTicOffset[1], i].x, -Strategy[149 - iPlayerStart + iTacTicOffset[1], i].y);
				}
			}

			// The sign of ball z decides the offset direction, so the keeper stands on the goal
			// side of the ball.
			if (BallPos.z < 0)
				fDistance = -1.0f;
			else
				fDistance = 1.0f;

			// The goalkeeper of the side given by the sign takes this piece. Player 11 stands 2.5
			// away and player 0 stands 1.0 away. For example, ball z -45 with -4 puts player 11 at
			// z -47.5.
			if (iExtraWait > 0)
				iPlayerStart = 0;
			else
				iPlayerStart = 11;
			
			if (iPlayerStart > 9)
				fDistance *= 2.5f;

			iActionPlayerExtra = iPlayerStart;
			Players[iPlayerStart].GetComponent<Player>().ZielGo = new Vector2(BallPos.x, BallPos.z + fDistance);
		} else
			if (Mathf.Abs(iExtraWait) == 6) {

			// Selects among the four rows 144–147. Team 1 uses 144 + corner + start and team 2
			// uses 146 + corner - start, where corner is 0 or 1 by the sign of fBallPosAus.x. For
			// example, positive with negative x gives team 1 row 146 and team 2 row 144.
			if (iExtraWait > 0)
				iPlayerStart = 2;
			else
				iPlayerStart = 0;

			if (fBallPosAus.x < 0)
				iPlayerTarget = 0;
			else
				iPlayerTarget = 1;

			for(i = 0; i < 10; i++) {
				if (iPlayerDirectionUp < 0)
					Players[i + 1].GetComponent<Player>().ZielGo = new Vector2(-Strategy[144 + iPlayerTarget + iPlayerStart + iTacTicOffset[0], i].x, Strategy[144 + iPlayerTarget + iPlayerStart + iTacTicOffset[0], i].y);
				else
					Players[i + 1].GetComponent<Player>().ZielGo = new Vector2(Strategy[144 + iPlayerTarget + iPlayerStart + iTacTicOffset[0], i].x, -Strategy[144 + iPlayerTarget + iPlayerStart + iTacTicOffset[0], i].y);
			}
			
			if (! MenuGameVars.oTraining) {
				for(i = 0; i < 10; i++) {
					if (iPlayerDirectionUp < 0)
						Players[i + 12].GetComponent<Player>().ZielGo = new Vector2(Strategy[146 + iPlayerTarget - iPlayerStart + iTacTicOffset[1], i].x, -Strategy[146 + iPlayerTarget - iPlayerStart + iTacTicOffset[1], i].y);
					else
						Players[i + 12].GetComponent<Player>().ZielGo = new Vector2(-Strategy[146 + iPlayerTarget - iPlayerStart + iTacTicOffset[1], i].x, Strategy[146 + iPlayerTarget - iPlayerStart + iTacTicOffset[1], i].y);
				}
			}
			if (iExtraWait < 0)
				iPlayerStart = 12;
			else
				iPlayerStart = 1;

			// Here the farthest player from the ball is wanted, so the comparison is > starting
			// from 0, unlike the nearest-player searches elsewhere.
			iPlayerTarget = -1;
			fDistanceTarget = 0;
			for(i = iPlayerStart; i < iPlayerStart + 10; i++) {
				if (Players[i].GetComponent<Player>().isAvailable) {
					fDistanceAction = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), new Vector2(Players[i].GetComponent<Player>().ZielGo.x, Players[i].GetComponent<Player>().ZielGo.y));
					if (fDistanceAction > fDistanceTarget) {
						fDistanceTarget = fDistanceAction;
						iPlayerTarget = i;
					}
				}
			}

			// i and iPlayerStart are reused as signs of the ball's x and z, so the offsets below
			// point away from the pitch centre.
			if (BallPos.x < 0)
				i = -1;
			else
				i = 1;
			if (BallPos.z < 0)
				iPlayerStart = -1;
			else
				iPlayerStart = 1;

			// For example, ball (30, -50) and player 14 give (32.5, -50.5); a player from 1–10
			// would go to (30.5, -50.5).
			if (iPlayerTarget > 10)
				Players[iPlayerTarget].GetComponent<Player>().ZielGo = new Vector2(BallPos.x + (i * 2.5f), BallPos.z + (iPlayerStart * 0.5f));
			else
				Players[iPlayerTarget].GetComponent<Player>().ZielGo = new Vector2(BallPos.x + (i * 0.5f), BallPos.z + (iPlayerStart * 0.5f));
			
			iActionPlayerExtra = iPlayerTarget;
		} else
			if (Mathf.Abs(iExtraWait) == 7) {
			// Slot 0 of iPlayerSteuerbar and iPlayerAnspielbar belongs to players 1–10 and slot 1
			// to 12–21.
			if (iExtraWait == 7) {
				iPlayerStart = 1;
				iPlayerTarget = 0;
			} else {
				iPlayerStart = 12;
				iPlayerTarget = 1;
			}
			
			// This uses the 999.9 set at the top of the method, because no branch before this one
			// runs. Availability is not checked in either search.
			for(i = iPlayerStart; i < iPlayerStart + 10; i++) {
				fDistance = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), new Vector2(Players[i].transform.position.x, Players[i].transform.position.z));
				if (fDistance < fDistanceTarget) {
					fDistanceTarget = fDistance;
					iPlayerSteuerbar[iPlayerTarget] = i;
				}
			}

			fDistanceTarget = 999.9f;
			fDistanceAction = 0.0f;

			// The pass target is the player whose foot object is closest to the ball. The
			// controlled player is excluded, so the two selections always differ.
			for(i = iPlayerStart; i < iPlayerStart + 10; i++) {
				fDistanceAction = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), new Vector2(PlayersFuss[i].transform.position.x, PlayersFuss[i].transform.position.z));
				if (fDistanceAction < fDistanceTarget && i != iPlayerSteuerbar[iPlayerTarget]) {
					fDistanceTarget = fDistanceAction;
					iPlayerAnspielbar[iPlayerTarget] = i;
				}
			}
			// The ball is put at ground height (fBallRadius) before being attached to the
			// controlled player's foot. The player then counts as both holder and last toucher.
			gameObject.GetComponent<BallPhysics>().ResetBall(new Vector3(BallPos.x, fBallRadius, BallPos.z), false, false);
			gameObject.GetComponent<BallPhysics>().AttacheBall(Players[iPlayerSteuerbar[iPlayerTarget]].GetComponent<Player>().Fuss);
			ballIsAttachedAtPlayer = iPlayerSteuerbar[iPlayerTarget];
			iPlayerLastTouchedBall = ballIsAttachedAtPlayer;
		}
		
		ReEliminate();
		LateUpdate();

		// Only slot 0 is checked, so the markers are shown only when case 7 ran with a positive
		// sign. Nothing here turns them off.
		if (iPlayerSteuerbar[0] > 0)
			PlayerSteuerbar.GetComponent<Renderer>().enabled = true;
		if (iPlayerAnspielbar[0] > 0)
			PlayerAnspielbar.GetComponent<Renderer>().enabled = true;
	}
	
	/// <summary>
	/// With remove true, only clears all flags. Otherwise it works only while someone holds the
	/// ball. If the holder was flagged by an earlier call, MakeFoul gets the negated holder index
	/// and all flags are cleared. If not, flags are recomputed from current positions.
	/// </summary>
	public virtual void  CalcOffSide(bool remove) {
		int i;
		if (remove) {
			for(i = 0; i < iPlayersGesamt; i++)
				oPlayerInAbseits[i] = false;
		} else if (ballIsAttachedAtPlayer > -1) {
			if (oPlayerInAbseits[ballIsAttachedAtPlayer]) {
				MakeFoul(- ballIsAttachedAtPlayer, -1, -1);
				for(i = 0; i < iPlayersGesamt; i++)
					oPlayerInAbseits[i] = false;
			}
			else {
				// Recomputes from scratch. A player flagged earlier who is no longer beyond the
				// line is cleared.
				int iLastDefender;
				float fLastDefenderZ;
				for(i = 0; i < iPlayersGesamt; i++)
					oPlayerInAbseits[i] = false;

				fLastDefenderZ = 0;
				iLastDefender = -1;
				// A holder from 0–10 checks teammates 1–10 against opponents 12–21. The opposing
				// goalkeeper at 11 is never counted as a defender, and player 0 is never flagged.
				if (ballIsAttachedAtPlayer < 11) {
					if (iPlayerDirectionUp > 0) {
						// -100 and 100 start the search beyond any z on the pitch. The first
						// available opponent always sets the line.
						fLastDefenderZ = -100; 
						for(i = 12; i < 22; i++) {
							if (Players[i].GetComponent<Player>().isAvailable) {
								if (Players[i].GetComponent<Player>().transform.position.z > fLastDefenderZ) {
									iLastDefender = i;
									fLastDefenderZ = Players[i].GetComponent<Player>().transform.position.z;
								}
							}
						}
						// iLastDefender stays -1 when no opponent is available; in that case nobody is
						// flagged.
						if (iLastDefender > -1) {
							// Strictly beyond the deepest opponent counts, so level is onside. For
							// example, with the line at z 20, a teammate at 25 is flagged and one
							// at 20 is not.
							for(i = 1; i < 11; i++) {
								if (Players[i].GetComponent<Player>().isAvailable && i != ballIsAttachedAtPlayer) {
									if (Players[i].GetComponent<Player>().transform.position.z > fLastDefenderZ)
										oPlayerInAbseits[i] = true;
								}
							}
						}
					}
					else {
						fLastDefenderZ = 100; 
						for(i = 12; i < 22; i++) {
							if (Players[i].GetComponent<Player>().isAvailable) {
								if (Players[i].GetComponent<Player>().transform.position.z < fLastDefenderZ) {
									iLastDefender = i;
									fLastDefenderZ = Players[i].GetComponent<Player>().transform.position.z;
								}
							}
						}
						if (iLastDefender > -1) {
							for(i = 1; i < 11; i++) {
								if (Players[i].GetComponent<Player>().isAvailable && i != ballIsAttachedAtPlayer) {
									if (Players[i].GetComponent<Player>().transform.position.z < fLastDefenderZ)
										oPlayerInAbseits[i] = true;
								}
							}
						}
					}
				} else {
					// Mirror of the branch above: for a holder from 11–21, iPlayerDirectionUp is
					// tested the other way round. Opponents 1–10 set the line and player 11 is
					// never flagged.
					if (iPlayerDirectionUp < 0) {
						fLastDefenderZ = -100; 
						for(i = 1; i < 11; i++) {
							if (Players[i].GetComponent<Player>().isAvailable) {
								if (Players[i].GetComponent<Player>().transform.position.z > fLastDefenderZ) {
									iLastDefender = i;
									fLastDefenderZ = Players[i].GetComponent<Player>().transform.position.z;
								}
							}
						}
						if (iLastDefender > -1) {
							for(i = 12; i < 22; i++) {
								if (Players[i].GetComponent<Player>().isAvailable && i != ballIsAttachedAtPlayer) {
									if (Players[i].GetComponent<Player>().transform.position.z > fLastDefenderZ)
										oPlayerInAbseits[i] = true;
								}
							}
						}
					} else {
						fLastDefenderZ = 100; 
						for(i = 1; i < 11; i++) {
							if (Players[i].GetComponent<Player>().isAvailable) {
								if (Players[i].GetComponent<Player>().transform.position.z < fLastDefenderZ) {
									iLastDefender = i;
									fLastDefenderZ = Players[i].GetComponent<Player>().transform.position.z;
								}
							}
						}
						if (iLastDefender > -1) {
							for(i = 12; i < 22; i++) {
								if (Players[i].GetComponent<Player>().isAvailable && i != ballIsAttachedAtPlayer) {
									if (Players[i].GetComponent<Player>().transform.position.z < fLastDefenderZ)
										oPlayerInAbseits[i] = true;
								}
							}
						}
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// Stops every available player where he stands and releases the ball to roll freely. It also
	/// clears the holder and both selection slots.
	/// </summary>
	public virtual void  CalcFindPositionAuslauf() {
		int i;
		
		for(i = 0; i < iPlayersGesamt; i++) {
			if (Players[i].GetComponent<Player>().isAvailable)
				Players[i].GetComponent<Player>().ZielGo = new Vector2(Players[i].transform.position.x, Players[i].transform.position.z);
		}
		
		// Must run before ballIsAttachedAtPlayer is reset below, because the test needs the old
		// holder.
		if (ballIsAttachedAtPlayer > -1)
			gameObject.GetComponent<BallPhysics>().MakeBallRoll();

		iPlayerSteuerbar[0] = -1;
		iPlayerSteuerbar[1] = -1;
		iPlayerAnspielbar[0] = -1;
		iPlayerAnspielbar[1] = -1;
		ballIsAttachedAtPlayer = -1;
		MiniResetBall();
		CalcBallUnspielbar();
	}
}
