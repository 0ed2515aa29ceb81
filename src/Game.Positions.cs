/*
 * Steers the players of both teams and moves the match between phases. CheckBallFeldPos and
 * CheckBallFeldPosOffSide map the ball onto a 3-column by 4-row grid of zones 0–11.
 * GivePlayerFeldPos uses that zone to place players 1–10 and 12–21 from rows of the Strategy table
 * and picks at most one chaser per team. GivePlayerFeldPosDefender reads the chasers in
 * iMoveToBall so it doesn't pick the same player again. Stoppages reset ball state, set iAction to
 * the next phase and encode the restarting side in the sign of iExtraWait, which is negative when
 * a player index below 11 caused it.
 */
using System;
using UnityEngine;

public partial class Game : MonoBehaviour
{
	/// <summary>
	/// Gives every available player of indices 1–10 and 12–21 a ZielGo target, except while a pass
	/// is running. Each team gets a chaser, the nearest eligible player to the ball. The rest take
	/// their slot from the Strategy row picked by strategyBlock, BallFeldPosTarget and that team's
	/// iTacTicOffset.
	/// </summary>
	public virtual void GivePlayerFeldPos()
	{
		int defendZone;
		int strategyBlock;
		int chaser = -1;
		float nearestDist = 999.9f;
		float dist = 0;
		// While a pass is running, only the receiver is steered, toward its Direction point, and
		// every other player keeps its old target.
		if (iPassInLauf > -1)
		{
			Players[iPassInLauf].GetComponent<Player>().ZielGo = new Vector2(Players[iPassInLauf].GetComponent<Player>().Direction.position.x, Players[iPassInLauf].GetComponent<Player>().Direction.position.z);
		}
		else
		{
			Vector3 ballTarget;
			if (BallPhysics.inAir)
			{
				ballTarget = BallAuftreffPunkt.position;
			}
			else
			{
				ballTarget = BallPos;
			}
			// Clamps the target to at least 1 unit inside ±vAus.x and ±vAus.y so chasers are never
			// sent past the lines; with vAus.x = 30, a landing x of 31 becomes 29.
			if (ballTarget.x < -vAus.x + 1)
			{
				ballTarget.x = -vAus.x + 1;
			}
			if (ballTarget.x > vAus.x - 1)
			{
				ballTarget.x = vAus.x - 1;
			}
			if (ballTarget.z < -vAus.y + 1)
			{
				ballTarget.z = -vAus.y + 1;
			}
			if (ballTarget.z > vAus.y - 1)
			{
				ballTarget.z = vAus.y - 1;
			}
			// Team one searches for a chaser only when the ball is loose, or when team two holds
			// it and neither team is tackling. Indices 0 and 11 are never candidates, and neither
			// are the defender runner, the controlled player or the pass receiver.
			if (ballIsAttachedAtPlayer < 0 || (ballIsAttachedAtPlayer > 11 && !oTacklingImGange[0] && !oTacklingImGange[1]))
			{
				int i;
				for (i = 1; i < 11; i++)
				{
					if (!Players[i].GetComponent<Player>().isAvailable || i == iMoveToBallDefender[0])
					{
						continue;
					}
					dist = Vector2.Distance(new Vector2(ballTarget.x, ballTarget.z), new Vector2(Players[i].transform.position.x, Players[i].transform.position.z));
					if (dist < nearestDist && i != iPlayerSteuerbar[0] && i != iPassInLauf)
					{
						nearestDist = dist;
						chaser = i;
					}
				}
			}
			if (chaser > -1 && iPlayerSteuerbar[0] > -1)
			{
				dist = Vector2.Distance(new Vector2(ballTarget.x, ballTarget.z), new Vector2(Players[iPlayerSteuerbar[0]].transform.position.x, Players[iPlayerSteuerbar[0]].transform.position.z));
				// Control moves to the chaser when it is under 2 units from the ball and the
				// controlled player is more than 3 units farther away. For example, 1.5 against 5
				// switches because 5 > 4.5. The chaser is then cleared so it doesn't also run.
				if (dist > nearestDist + 3f && nearestDist < 2f)
				{
					iPlayerSteuerbar[0] = chaser;
					chaser = -1;
				}
			}
			// strategyBlock selects a block of 12 Strategy rows, one per field zone. A loose ball or one
			// held by index 0 or 11 uses block 0. A ball held by team two uses block 12. A ball
			// held by own player k uses 12*(k+1); for example, k = 3 gives row 48.
			if (ballIsAttachedAtPlayer <= 0 || ballIsAttachedAtPlayer == 11)
			{
				strategyBlock = 0;
			}
			else if (ballIsAttachedAtPlayer > 11)
			{
				strategyBlock = 12;
			}
			else
			{
				strategyBlock = 12 * (ballIsAttachedAtPlayer + 1);
			}
			int j;
			for (j = 0; j < 10; j++)
			{
				if (!Players[j + 1].GetComponent<Player>().isAvailable)
				{
				}
				else if (chaser == j + 1 && iAction == 100)
				{
					// This branch applies only during iAction 100; in any other phase the chaser
					// falls through and takes a formation slot like the others.
					Players[chaser].GetComponent<Player>().ZielGo = new Vector2(ballTarget.x, ballTarget.z);
				}
				else if (oDefend[0] && Players[j + 1].GetComponent<Player>().whichJob == 1)
				{
					if (iPlayerDirectionUp > 0)
					{
						// Defenders with whichJob 1 use the zone one row higher, capped at row 3.
						// Rows 0, 1 and 2 map to rows 1, 2 and 3, and row 3 stays. For example,
						// BallFeldPosTarget 4 gives 9 + 1 - 3 = 7.
						defendZone = 9 + BallFeldPosTarget % 3;
						if (BallFeldPosTarget < 3)
						{
							defendZone -= 6;
						}
						else if (BallFeldPosTarget < 6)
						{
							defendZone -= 3;
						}
						Players[j + 1].GetComponent<Player>().ZielGo = new Vector2(Strategy[strategyBlock + defendZone + iTacTicOffset[0], j].x, -Strategy[strategyBlock + defendZone + iTacTicOffset[0], j].y);
					}
					else
					{
						// This mirrors the rule above, moving the defender one row lower with a
						// floor of row 0; for example, zone 10 gives 1 + 6 = 7.
						defendZone = BallFeldPosTarget % 3;
						if (BallFeldPosTarget > 8)
						{
							defendZone += 6;
						}
						else if (BallFeldPosTarget > 5)
						{
							defendZone += 3;
						}
						// Row 11 minus the zone flips both the row and the column of the 3-by-4
						// grid, because 11 - (3*row + col) = 3*(3 - row) + (2 - col). Negating x
						// completes the mirror for the opposite playing direction.
						Players[j + 1].GetComponent<Player>().ZielGo = new Vector2(-Strategy[strategyBlock + 11 - defendZone + iTacTicOffset[0], j].x, Strategy[strategyBlock + 11 - defendZone + iTacTicOffset[0], j].y);
					}
				}
				else if (iPlayerDirectionUp > 0)
				{
					// When the direction is up, the row is used as stored and only y is negated.
					// The branch below mirrors the row to 11 minus the zone and negates x instead.
					Players[j + 1].GetComponent<Player>().ZielGo = new Vector2(Strategy[strategyBlock + BallFeldPosTarget + iTacTicOffset[0], j].x, -Strategy[strategyBlock + BallFeldPosTarget + iTacTicOffset[0], j].y);
				}
				else
				{
					Players[j + 1].GetComponent<Player>().ZielGo = new Vector2(-Strategy[strategyBlock + 11 - BallFeldPosTarget + iTacTicOffset[0], j].x, Strategy[strategyBlock + 11 - BallFeldPosTarget + iTacTicOffset[0], j].y);
				}
			}
			// iMoveToBall[0] stays -1 when no one qualified or when the control switch took the
			// chaser.
			iMoveToBall[0] = chaser;
			// In training, team two gets no chaser and its players are not repositioned.
			if (MenuGameVars.oTraining)
			{
				iMoveToBall[1] = -1;
				return;
			}
			// At iLevel 0, team two chases the current BallPos, ignoring both the landing point
			// and the clamping.
			if (iLevel == 0)
			{
				ballTarget = BallPos;
			}
			chaser = -1;
			nearestDist = 999.9f;
			// Team two searches when the ball is loose or held by team one, including indices 0
			// and 11. Its search has no tackle check, no pass-receiver exclusion and no control
			// switch.
			if (ballIsAttachedAtPlayer < 12)
			{
				for (int i = 12; i < 22; i++)
				{
					if (!Players[i].GetComponent<Player>().isAvailable || i == iMoveToBallDefender[1])
					{
						continue;
					}
					dist = Vector2.Distance(new Vector2(ballTarget.x, ballTarget.z), new Vector2(Players[i].transform.position.x, Players[i].transform.position.z));
					if (dist < nearestDist)
					{
						nearestDist = dist;
						chaser = i;
					}
				}
			}
			// Mirror of team one's blocks: block 12 when team one holds the ball, and 12*(k - 10)
			// for holder k of team two; for example, index 14 gives row 48.
			if (ballIsAttachedAtPlayer <= 0 || ballIsAttachedAtPlayer == 11)
			{
				strategyBlock = 0;
			}
			else if (ballIsAttachedAtPlayer < 11)
			{
				strategyBlock = 12;
			}
			else
			{
				strategyBlock = 12 * (ballIsAttachedAtPlayer - 10);
			}
			for (j = 0; j < 10; j++)
			{
				if (!Players[j + 12].GetComponent<Player>().isAvailable)
				{
				}
				else if (chaser == j + 12 && iAction == 100)
				{
					if (iActionPlayerVerfolgungTackling[1] == 0)
					{
						Players[chaser].GetComponent<Player>().ZielGo = new Vector2(ballTarget.x, ballTarget.z);
					}
					else
					{
						// During a pursuit tackle (iActionPlayerVerfolgungTackling[1] nonzero) the
						// chaser heads for its own Direction point instead of the ball.
						Players[chaser].GetComponent<Player>().ZielGo = new Vector2(Players[chaser].GetComponent<Player>().Direction.transform.position.x, Players[chaser].GetComponent<Player>().Direction.transform.position.z);
					}
					// iTacklingPlayer changes only when this chaser branch runs; otherwise it
					// keeps its earlier value.
					if (ballIsAttachedAtPlayer > 0 && ballIsAttachedAtPlayer < 11 && chaser > 11)
					{
						iTacklingPlayer = chaser;
					}
					else
					{
						iTacklingPlayer = -1;
					}
				}
				else if (oDefend[1] && Players[j + 12].GetComponent<Player>().whichJob == 1)
				{
					if (iPlayerDirectionUp > 0)
					{
						// Team two's defender zone uses team one's down-direction rule, and its
						// up-direction branch below uses team one's up-direction rule, because the
						// teams face opposite ends.
						defendZone = BallFeldPosTarget % 3;
						if (BallFeldPosTarget > 8)
						{
							defendZone += 6;
						}
						else if (BallFeldPosTarget > 5)
						{
							defendZone += 3;
						}
						Players[j + 12].GetComponent<Player>().ZielGo = new Vector2(-Strategy[strategyBlock + 11 - defendZone + iTacTicOffset[1], j].x, Strategy[strategyBlock + 11 - defendZone + iTacTicOffset[1], j].y);
					}
					else
					{
						defendZone = 9 + BallFeldPosTarget % 3;
						if (BallFeldPosTarget < 3)
						{
							defendZone -= 6;
						}
						else if (BallFeldPosTarget < 6)
						{
							defendZone -= 3;
						}
						Players[j + 12].GetComponent<Player>().ZielGo = new Vector2(Strategy[strategyBlock + defendZone + iTacTicOffset[1], j].x, -Strategy[strategyBlock + defendZone + iTacTicOffset[1], j].y);
					}
				}
				else if (iPlayerDirectionUp > 0)
				{
					Players[j + 12].GetComponent<Player>().ZielGo = new Vector2(-Strategy[strategyBlock + 11 - BallFeldPosTarget + iTacTicOffset[1], j].x, Strategy[strategyBlock + 11 - BallFeldPosTarget + iTacTicOffset[1], j].y);
				}
				else
				{
					Players[j + 12].GetComponent<Player>().ZielGo = new Vector2(Strategy[strategyBlock + BallFeldPosTarget + iTacTicOffset[1], j].x, -Strategy[strategyBlock + BallFeldPosTarget + iTacTicOffset[1], j].y);
				}
			}
			iMoveToBall[1] = chaser;
		}
	}

	/// <summary>
	/// Picks a second ball-runner per team among players with whichJob 1. It must stand deeper than
	/// the ball, be within 15.9 units of it, and not be that team's chaser in iMoveToBall or the
	/// pass receiver. For team one it must also not be the controlled player. The result goes to
	/// iMoveToBallDefender, which GivePlayerFeldPos excludes from its own chaser search.
	/// </summary>
	public virtual void GivePlayerFeldPosDefender()
	{
		// The slots are cleared while the ball is in the air, but the searches below still run. A
		// slot stays -1 only when its team's block is skipped.
		if (BallPhysics.inAir)
		{
			iMoveToBallDefender[0] = -1;
			iMoveToBallDefender[1] = -1;
		}
		if (MenuGameVars.oTraining)
		{
			return;
		}
		// Truncation makes the depth test loose. With the ball at z = -12.7, ballDepth is 12, so a
		// player at |z| = 12.5 still counts as deeper.
		int ballDepth = (int)Mathf.Abs(BallPos.z);
		int i;
		int defender = -1;
		float nearestDist = 15.9f;
		float dist = 0;
		// While team one is tackling, its slot keeps its previous value, unless the in-air
		// clearing above reset it.
		if (!oTacklingImGange[0])
		{
			if (ballIsAttachedAtPlayer < 0 || ballIsAttachedAtPlayer > 11)
			{
				for (i = 1; i < 11; i++)
				{
					if (iMoveToBall[0] != i && Players[i].GetComponent<Player>().isAvailable && Players[i].GetComponent<Player>().whichJob == 1 && i != iPassInLauf && i != iPlayerSteuerbar[0] && Mathf.Abs(Players[i].transform.position.z) > ballDepth)
					{
						dist = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), new Vector2(Players[i].transform.position.x, Players[i].transform.position.z));
						if (dist < nearestDist)
						{
							nearestDist = dist;
							defender = i;
						}
					}
				}
			}
			// Uses the same control-switch rule as GivePlayerFeldPos: the candidate is under 2
			// units away and the controlled player is more than 3 units farther.
			if (defender > -1 && iPlayerSteuerbar[0] > -1)
			{
				dist = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), new Vector2(Players[iPlayerSteuerbar[0]].transform.position.x, Players[iPlayerSteuerbar[0]].transform.position.z));
				if (dist > nearestDist + 3f && nearestDist < 2f)
				{
					iPlayerSteuerbar[0] = defender;
					defender = -1;
				}
			}
			if (defender > -1)
			{
				Players[defender].GetComponent<Player>().ZielGo = new Vector2(BallPos.x, BallPos.z);
			}
			iMoveToBallDefender[0] = defender;
		}
		// Team two gets no defender runner while it is tackling or at iLevel 0 or below, and its
		// slot keeps its previous value.
		if (oTacklingImGange[1] || iLevel <= 0)
		{
			return;
		}
		defender = -1;
		nearestDist = 15.9f;
		if (ballIsAttachedAtPlayer < 12 && iLevel > 0)
		{
			for (i = 12; i < 22; i++)
			{
				if (iMoveToBall[1] != i && Players[i].GetComponent<Player>().isAvailable && Players[i].GetComponent<Player>().whichJob == 1 && i != iPassInLauf && Mathf.Abs(Players[i].transform.position.z) > ballDepth)
				{
					dist = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), new Vector2(Players[i].transform.position.x, Players[i].transform.position.z));
					if (dist < nearestDist)
					{
						nearestDist = dist;
						defender = i;
					}
				}
			}
		}
		if (defender > -1)
		{
			Players[defender].GetComponent<Player>().ZielGo = new Vector2(BallPos.x, BallPos.z);
		}
		iMoveToBallDefender[1] = defender;
	}

	public virtual void CheckDistanceToGoal()
	{
		// Measures the distance on the ground plane from the ball to the centre of the end line at
		// z = vAus.y * iPlayerDirectionUp. With vAus.y = 50, direction 1 and the ball at (0, 30),
		// the distance is 20.
		fDistToGoal = Vector2.Distance(new Vector2(0, vAus.y * iPlayerDirectionUp), new Vector2(BallPos.x, BallPos.z));
	}

	/// <summary>
	/// Zone = column + 3*row. The column is split at ±vAus.x/3, and the row runs from z &gt;
	/// vAus.y/2 (row 0) down to z &lt; -vAus.y/2 (row 3). For example, x = 0 and z = -0.6*vAus.y
	/// give 1 + 9 = 10.
	/// </summary>
	public virtual void CheckBallFeldPos()
	{
		// While a shot is in flight or a kick is being prepared, only the target zone follows the
		// landing point and BallFeldPos keeps its last value.
		if (oBallShotNotDopsed || oPrepareKickBall)
		{
			if (BallAuftreffPunkt.position.x < -vAus.x / 3)
			{
				BallFeldPosTarget = 0;
			}
			else if (BallAuftreffPunkt.position.x > vAus.x / 3)
			{
				BallFeldPosTarget = 2;
			}
			else
			{
				BallFeldPosTarget = 1;
			}
			// Boundary values fall to the nearer-centre row. z = 0 and z = vAus.y/2 both give row
			// 1, and z = -vAus.y/2 gives row 2.
			if (BallAuftreffPunkt.position.z > vAus.y / 2)
			{
				BallFeldPosTarget += 0;
			}
			else if (BallAuftreffPunkt.position.z >= 0)
			{
				BallFeldPosTarget += 3;
			}
			else if (BallAuftreffPunkt.position.z < -vAus.y / 2)
			{
				BallFeldPosTarget += 9;
			}
			else
			{
				BallFeldPosTarget += 6;
			}
		}
		else
		{
			if (BallPos.x < -vAus.x / 3)
			{
				BallFeldPos = 0;
			}
			else if (BallPos.x > vAus.x / 3)
			{
				BallFeldPos = 2;
			}
			else
			{
				BallFeldPos = 1;
			}
			if (BallPos.z > vAus.y / 2)
			{
				BallFeldPos += 0;
			}
			else if (BallPos.z >= 0)
			{
				BallFeldPos += 3;
			}
			else if (BallPos.z < -vAus.y / 2)
			{
				BallFeldPos += 9;
			}
			else
			{
				BallFeldPos += 6;
			}
			BallFeldPosTarget = BallFeldPos;
		}
		// iBallAction values of 100 and above are cleared only once the ball is strictly inside
		// both bounds.
		if (iBallAction >= 100)
		{
			if (Mathf.Abs(BallPos.x) < vAus.x && Mathf.Abs(BallPos.z) < vAus.y)
			{
				iBallAction = 0;
			}
		}
	}

	/// <summary>
	/// Works out the ball's zone from BallPos like CheckBallFeldPos. It then pulls
	/// BallFeldPosTarget into rows toward one end, depending on which way the side given by
	/// iExtraWait's sign plays.
	/// </summary>
	public virtual void CheckBallFeldPosOffSide()
	{
		bool teamPlaysUp = false;
		if (BallPos.x < -vAus.x / 3)
		{
			BallFeldPos = 0;
		}
		else if (BallPos.x > vAus.x / 3)
		{
			BallFeldPos = 2;
		}
		else
		{
			BallFeldPos = 1;
		}
		if (BallPos.z > vAus.y / 2)
		{
			BallFeldPos += 0;
		}
		else if (BallPos.z >= 0)
		{
			BallFeldPos += 3;
		}
		else if (BallPos.z < -vAus.y / 2)
		{
			BallFeldPos += 9;
		}
		else
		{
			BallFeldPos += 6;
		}
		// teamPlaysUp is set when the team given by the iExtraWait sign plays up, which decides whether
		// targets are pushed towards zones 1/4 or towards 7/10.
		if ((iExtraWait > 0 && iPlayerDirectionUp > 0) || (iExtraWait < 0 && iPlayerDirectionUp < 0))
		{
			teamPlaysUp = true;
		}
		BallFeldPosTarget = BallFeldPos;
		// Moving toward rows 0–1, zones 0–5 become zone 1, zones 6–8 become zone 4, and row 3
		// moves up one row in the same column. For example, zone 10 gives 7 and zone 8 gives 4.
		if (teamPlaysUp)
		{
			if (BallFeldPos == 0 || BallFeldPos == 2)
			{
				BallFeldPosTarget = 1;
			}
			if (BallFeldPos == 3 || BallFeldPos == 4 || BallFeldPos == 5)
			{
				BallFeldPosTarget = 1;
			}
			if (BallFeldPos == 6 || BallFeldPos == 7 || BallFeldPos == 8)
			{
				BallFeldPosTarget = 4;
			}
			if (BallFeldPos == 9 || BallFeldPos == 10 || BallFeldPos == 11)
			{
				BallFeldPosTarget = BallFeldPos - 3;
			}
		}
		else
		{
			// The mirror image: zones 6–11 become 10, zones 3–5 become 7, and row 0 moves down one
			// row. For example, zone 2 gives 5.
			if (BallFeldPos == 9 || BallFeldPos == 11)
			{
				BallFeldPosTarget = 10;
			}
			if (BallFeldPos == 6 || BallFeldPos == 7 || BallFeldPos == 8)
			{
				BallFeldPosTarget = 10;
			}
			if (BallFeldPos == 3 || BallFeldPos == 4 || BallFeldPos == 5)
			{
				BallFeldPosTarget = 7;
			}
			if (BallFeldPos == 0 || BallFeldPos == 1 || BallFeldPos == 2)
			{
				BallFeldPosTarget = BallFeldPos + 3;
			}
		}
	}

	/// <summary>
	/// Walk-on phase, called repeatedly. The first call (bSubAction false) sets each player's
	/// target once, and later calls only wait. When both index 0 and index 11 report foundPosition,
	/// play moves on and bSubAction is reset.
	/// </summary>
	public virtual void Einlauf()
	{
		if (!bSubAction)
		{
			iPlayerSteuerbar[0] = -1;
			iPlayerSteuerbar[1] = -1;
			PlayerSteuerbar.GetComponent<Renderer>().enabled = false;
			int teamIndex;
			int side;
			for (int i = 0; i < iPlayersGesamt; i++)
			{
				if (i < 11)
				{
					teamIndex = i;
					side = -1;
				}
				else
				{
					teamIndex = i - 11;
					side = 1;
				}
				// Lines each team up along x from -7.5 (teamIndex 0) to 7.5 (teamIndex 10) in 1.5
				// steps. Team one is at z = -iPlayerDirectionUp and team two at z =
				// +iPlayerDirectionUp.
				Players[i].GetComponent<Player>().ZielGo = new Vector2(7.5f - (10 - teamIndex) * 1.5f, side * iPlayerDirectionUp);
			}
			bSubAction = true;
		}
		// Only indices 0 and 11 are checked; the other players may still be walking when the phase
		// ends.
		if (Players[0].GetComponent<Player>().foundPosition && Players[11].GetComponent<Player>().foundPosition)
		{
			if (MenuGameVars.oTraining && MenuGameVars.oTrainingElfmeter)
			{
				// In penalty training the walk-on leads straight into the penalty setup.
				PrepareInitElfmeter();
				GUIs[1].text = " ";
			}
			else
			{
				iAction = 2;
			}
			GetComponent<GUIInfo>().ActivateDeactivateTapInfo(false);
			bSubAction = false;
		}
	}

	/// <summary>
	/// Decides the restart after a foul at fBallPosFoul, where y holds the field z. A foul by a
	/// team inside the penalty-area bounds at its own defended end gives a penalty. A foul inside
	/// either penalty area otherwise gives iAction 25, and anywhere else gives a free kick.
	/// </summary>
	public virtual void CheckStrafeForFoul()
	{
		bSubAction = false;
		PlayerSteuerbar.GetComponent<Renderer>().enabled = false;
		bool isPenalty = false;
		if (iPlayerDidFoul < 11)
		{
			// Team one's defended end depends on the direction: y ≥ vStrafRaum.y when
			// iPlayerDirectionUp < 0, and y ≤ -vStrafRaum.y when it is > 0, with |x| ≤
			// vStrafRaum.x in both cases. Team two's check below swaps the directions.
			if ((iPlayerDirectionUp < 0 && Mathf.Abs(fBallPosFoul.x) <= vStrafRaum.x && fBallPosFoul.y > 0 && fBallPosFoul.y >= vStrafRaum.y) || (iPlayerDirectionUp > 0 && Mathf.Abs(fBallPosFoul.x) <= vStrafRaum.x && fBallPosFoul.y < 0 && fBallPosFoul.y <= -vStrafRaum.y))
			{
				isPenalty = true;
			}
		}
		else if ((iPlayerDirectionUp > 0 && Mathf.Abs(fBallPosFoul.x) <= vStrafRaum.x && fBallPosFoul.y > 0 && fBallPosFoul.y >= vStrafRaum.y) || (iPlayerDirectionUp < 0 && Mathf.Abs(fBallPosFoul.x) <= vStrafRaum.x && fBallPosFoul.y < 0 && fBallPosFoul.y <= -vStrafRaum.y))
		{
			isPenalty = true;
		}
		if (isPenalty)
		{
			PrepareInitElfmeter();
			return;
		}
		if ((Mathf.Abs(fBallPosFoul.x) <= vStrafRaum.x && fBallPosFoul.y > 0 && fBallPosFoul.y >= vStrafRaum.y) || (Mathf.Abs(fBallPosFoul.x) <= vStrafRaum.x && fBallPosFoul.y < 0 && fBallPosFoul.y <= -vStrafRaum.y))
		{
			iAction = 25;
			if (fBallPosFoul.x < 0)
			{
				iBallAction = 20;
			}
			else
			{
				iBallAction = 21;
			}

			// iBallAction is 20 or 21 by the sign of x and is negated at the negative-y end. For
			// example, a foul at x = 3, y = -40 gives -21.
			if (fBallPosFoul.y < 0)
			{
				iBallAction = -iBallAction;
			}
			// Uses the same pairing of iAction 25 with iExtraWait ±4 as MakeAusOrEcke. The sign is
			// negative when team one fouled.
			if (iPlayerDidFoul < 11)
			{
				iExtraWait = -4;
			}
			else
			{
				iExtraWait = 4;
			}
		}
		else
		{
			PrepareFreistoss();
		}
	}

	/// <summary>
	/// Sets up a free kick: iExtraWait is -2 when team one fouled and 2 otherwise, and iAction 40
	/// starts the phase.
	/// </summary>
	public virtual void PrepareFreistoss()
	{
		bSubAction = false;
		if (iPlayerDidFoul < 11)
		{
			iExtraWait = -2;
		}
		else
		{
			iExtraWait = 2;
		}
		iAction = 40;
	}

	public virtual void PrepareInitElfmeter()
	{
		// The penalty counters are reset only in training or once iZweiteHalbzeitExtraTimePenalty
		// reaches 7. Otherwise the running values are kept, and iAction 30 starts the penalty.
		if (MenuGameVars.oTraining || iZweiteHalbzeitExtraTimePenalty >= 7)
		{
			iActionPlayerExtra = 0;
			iElfmeterAblauf = 0;
		}
		bSubAction = false;
		iAction = 30;
	}

	/// <summary>
	/// who ≤ 0 clears iTeamJubel. who = 1 picks the scoring team from oTeamOneGoal and sends its
	/// players to the Strategy row 150 formation. who = 2 picks the score leader, or 0 on a tie.
	/// Any other positive value is stored as it is.
	/// </summary>
	public virtual void Jubel(int who)
	{
		if (who > 0)
		{
			if (who == 1)
			{
				if (oTeamOneGoal)
				{
					iTeamJubel = 1;
				}
				else
				{
					iTeamJubel = 2;
				}
				int i;
				// Team one's players 1–10 use row 150 plus iTacTicOffset[0], mirrored by the
				// playing direction. Team two uses the opposite mirror.
				if (oTeamOneGoal)
				{
					for (i = 0; i < 10; i++)
					{
						if (iPlayerDirectionUp > 0)
						{
							Players[i + 1].GetComponent<Player>().ZielGo = new Vector2(Strategy[150 + iTacTicOffset[0], i].x, -Strategy[150 + iTacTicOffset[0], i].y);
						}
						else
						{
							Players[i + 1].GetComponent<Player>().ZielGo = new Vector2(-Strategy[150 + iTacTicOffset[0], i].x, Strategy[150 + iTacTicOffset[0], i].y);
						}
					}
				}
				if (!oTeamOneGoal && !MenuGameVars.oTraining)
				{
					for (i = 0; i < 10; i++)
					{
						if (iPlayerDirectionUp > 0)
						{
							Players[i + 12].GetComponent<Player>().ZielGo = new Vector2(-Strategy[150 + iTacTicOffset[1], i].x, Strategy[150 + iTacTicOffset[1], i].y);
						}
						else
						{
							Players[i + 12].GetComponent<Player>().ZielGo = new Vector2(Strategy[150 + iTacTicOffset[1], i].x, -Strategy[150 + iTacTicOffset[1], i].y);
						}
					}
				}
			}
			else if (who == 2)
			{
				if (Spielstand[0] > Spielstand[1])
				{
					iTeamJubel = 1;
				}
				else if (Spielstand[0] < Spielstand[1])
				{
					iTeamJubel = 2;
				}
				else
				{
					iTeamJubel = 0;
				}
			}
			else
			{
				iTeamJubel = who;
			}
		}
		else
		{
			iTeamJubel = 0;
		}
	}

	/// <summary>
	/// Starts play: it starts the on-screen timer, records the start time in SpielzeitStart,
	/// recalculates offside, blows the whistle and clears tackles.
	/// </summary>
	public virtual void SpielStart()
	{
		GetComponent<GUIInfo>().StartShowTimer();
		SpielzeitStart = Time.time;
		CalcOffSide(true);
		GetComponent<AudioSource>().PlayOneShot(PfiffKurz);
		ResetTackling();
	}

	public virtual void MakeAusOrEcke()
	{
		// Both values are set to -999.8 before either branch runs, so the shoot-out path resets
		// them as well.
		fShootballGoalieX = -999.8f;
		fTorlienienX = -999.8f;
		// During the shoot-out (iAction 90 with iZweiteHalbzeitExtraTimePenalty above 7, or in
		// training), only offside is recalculated and the phase is left unchanged.
		if (iAction == 90 && (iZweiteHalbzeitExtraTimePenalty > 7 || MenuGameVars.oTraining))
		{
			CalcOffSide(true);
		}
		else
		{
			GetComponent<AudioSource>().PlayOneShot(PfiffKurz);
			ResetTackling();
			CalcOffSide(true);
			fActionTimer = Time.time;
			if (ballIsAttachedAtPlayer > -1)
			{
				GetComponent<BallPhysics>().MakeBallRoll();
			}
			iPlayerSteuerbar[0] = -1;
			iPlayerSteuerbar[1] = -1;
			// MiniResetBall clears iPassInLauf before GivePlayerFeldPos runs, so that call always
			// takes the formation branch instead of steering a pass receiver.
			MiniResetBall();
			bSubAction = false;
			PlayerSteuerbar.GetComponent<Renderer>().enabled = false;
			GivePlayerFeldPos();
			// An |iBallAction| of 10 leads to iAction 10 with iExtraWait ±1. Training forces
			// iPlayerLastTouchedBall to 12, so team two always counts as the last toucher.
			if (Mathf.Abs(iBallAction) == 10)
			{
				EinwurfTimer = -1f;
				if (MenuGameVars.oTraining)
				{
					iPlayerLastTouchedBall = 12;
				}
				if (iPlayerLastTouchedBall < 11)
				{
					iExtraWait = -1;
				}
				else
				{
					iExtraWait = 1;
				}
				iAction = 10;
			}
			else
			{
				if (MenuGameVars.oTraining)
				{
					iPlayerLastTouchedBall = 12;
				}
				// Flipping any one input swaps the result between 20 and 25: the direction sign,
				// the last-touch team, or whether iBallAction is positive. For example, direction
				// up with team one touching last and iBallAction > 0 gives 25. iBallAction 0
				// counts as not positive.
				if (iPlayerDirectionUp > 0)
				{
					if (iPlayerLastTouchedBall < 11)
					{
						if (iBallAction > 0)
						{
							iAction = 25;
						}
						else
						{
							iAction = 20;
						}
					}
					else if (iBallAction > 0)
					{
						iAction = 20;
					}
					else
					{
						iAction = 25;
					}
				}
				else if (iPlayerLastTouchedBall < 11)
				{
					if (iBallAction > 0)
					{
						iAction = 20;
					}
					else
					{
						iAction = 25;
					}
				}
				else if (iBallAction > 0)
				{
					iAction = 25;
				}
				else
				{
					iAction = 20;
				}
				// iExtraWait is ±4 for iAction 25 and ±6 for iAction 20, negative when team one
				// touched last.
				if (iAction == 25)
				{
					if (iPlayerLastTouchedBall < 11)
					{
						iExtraWait = -4;
					}
					else
					{
						iExtraWait = 4;
					}
				}
				if (iAction == 20)
				{
					if (iPlayerLastTouchedBall < 11)
					{
						iExtraWait = -6;
					}
					else
					{
						iExtraWait = 6;
					}
				}
			}
		}
	}

	public virtual void MakeTor(int ball)
	{
		ResetTackling();
		// The demo notice is shown whenever a goal arrives after one is already on the board,
		// whichever branch below runs.
		if (!MenuGameVars.oTraining && (MenuGameVars.oDemo || MenuGameVars.oPreview) && (Spielstand[0] > 0 || Spielstand[1] > 0))
		{
			string text = null;
			if (MenuGameVars.iLanguage == 0)
			{
				text = "In the Demo only the first goal will count!";
			}
			else
			{
				text = "In der Demo wird nur das erste Tor gezählt!";
			}
			((FirstGameInfo)GameObject.Find("DemoHinweis").GetComponent(typeof(FirstGameInfo))).Init(text, false);
		}
		// A shoot-out goal: the team comes from iActionPlayerExtra, where below 11 means team one.
		// fActionTimer is pushed back by one second.
		if (iAction == 90 && (iZweiteHalbzeitExtraTimePenalty > 7 || MenuGameVars.oTraining))
		{
			if (MenuGameVars.oTraining)
			{
				GetComponent<AudioSource>().PlayOneShot(SoundBallTor);
			}
			else
			{
				GetComponent<AudioSource>().PlayOneShot(SoundTor);
			}
			fActionTimer += 1;
			if (iActionPlayerExtra < 11)
			{
				// Scores are capped at 99. In a demo without oDemoEndFirstGoal, an increment that
				// makes the total more than 1 is undone, so for example 1:0 stays 1:0.
				if (Spielstand[0] < 99)
				{
					Spielstand[0] = Spielstand[0] + 1;
					if (MenuGameVars.oDemo && !MenuGameVars.oDemoEndFirstGoal && Spielstand[0] + Spielstand[1] > 1)
					{
						Spielstand[0] = Spielstand[0] - 1;
					}
				}
				oTeamOneGoal = true;
			}
			else
			{
				if (Spielstand[1] < 99)
				{
					Spielstand[1] = Spielstand[1] + 1;
					if (MenuGameVars.oDemo && !MenuGameVars.oDemoEndFirstGoal && Spielstand[0] + Spielstand[1] > 1)
					{
						Spielstand[1] = Spielstand[1] - 1;
					}
				}
				oTeamOneGoal = false;
			}
			if (!MenuGameVars.oTraining && iZweiteHalbzeitExtraTimePenalty > 7)
			{
				// The value passed to Jubel is at least 100, so it is stored as it is. For
				// example, iActionPlayerExtra 15 gives Jubel(118) and sends player 18 to a random
				// x in -9..9 on the centre line.
				if (iActionPlayerExtra > 11)
				{
					Jubel(133 - iActionPlayerExtra);
					Players[33 - iActionPlayerExtra].GetComponent<Player>().ZielGo = new Vector2(UnityEngine.Random.Range(-9, 10), 0);
				}
				else
				{
					Jubel(111 - iActionPlayerExtra);
					Players[11 - iActionPlayerExtra].GetComponent<Player>().ZielGo = new Vector2(UnityEngine.Random.Range(-9, 10), 0);
				}
			}
			else
			{
				Jubel(1);
			}
		}
		else if (ball != 0 && iAction != 99 && (!regularOver || (regularOver && fExtraTime >= Time.time)))
		{
			CalcOffSide(true);
			fActionTimer = Time.time;
			iAction = 5;
			bSubAction = false;
			if (ballIsAttachedAtPlayer > -1)
			{
				GetComponent<BallPhysics>().MakeBallRoll();
			}
			iPlayerSteuerbar[0] = -1;
			iPlayerSteuerbar[1] = -1;
			MiniResetBall();
			PlayerSteuerbar.GetComponent<Renderer>().enabled = false;
			GivePlayerFeldPos();
			if (!MenuGameVars.oTraining)
			{
				// When oPlayerHome and iPlayerDirectionUp == 1 agree (or both disagree), a
				// positive ball credits Spielstand[0]. Otherwise the sign is reversed, so a
				// negative ball credits Spielstand[0].
				if ((oPlayerHome && iPlayerDirectionUp == 1) || (!oPlayerHome && iPlayerDirectionUp == -1))
				{
					if (ball > 0)
					{
						if (Spielstand[0] < 99)
						{
							Spielstand[0] = Spielstand[0] + 1;
							if (MenuGameVars.oDemo && !MenuGameVars.oDemoEndFirstGoal && Spielstand[0] + Spielstand[1] > 1)
							{
								Spielstand[0] = Spielstand[0] - 1;
							}
						}
						oTeamOneGoal = true;
					}
					else
					{
						if (Spielstand[1] < 99)
						{
							Spielstand[1] = Spielstand[1] + 1;
							if (MenuGameVars.oDemo && !MenuGameVars.oDemoEndFirstGoal && Spielstand[0] + Spielstand[1] > 1)
							{
								Spielstand[1] = Spielstand[1] - 1;
							}
						}
						oTeamOneGoal = false;
					}
				}
				else if (ball < 0)
				{
					if (Spielstand[0] < 99)
					{
						Spielstand[0] = Spielstand[0] + 1;
						if (MenuGameVars.oDemo && !MenuGameVars.oDemoEndFirstGoal && Spielstand[0] + Spielstand[1] > 1)
						{
							Spielstand[0] = Spielstand[0] - 1;
						}
					}
					oTeamOneGoal = true;
				}
				else
				{
					if (Spielstand[1] < 99)
					{
						Spielstand[1] = Spielstand[1] + 1;
						if (MenuGameVars.oDemo && !MenuGameVars.oDemoEndFirstGoal && Spielstand[0] + Spielstand[1] > 1)
						{
							Spielstand[1] = Spielstand[1] - 1;
						}
					}
					oTeamOneGoal = false;
				}
				GetComponent<AudioSource>().PlayOneShot(SoundTor);
				// For the goal display, oTeamOneGoal is inverted when oPlayerHome is false. This
				// happens after the score has been updated.
				if (!oPlayerHome)
				{
					oTeamOneGoal = !oTeamOneGoal;
				}
				GetComponent<GUIInfo>().StartSlidingInfo();
				GetComponent<GOAL>().StartShow(oTeamOneGoal);
			}
			else
			{
				GetComponent<AudioSource>().PlayOneShot(SoundBallTor);
			}
		}
		// The score text is refreshed on every call, even when no goal was counted.
		GUIs[0].text = Spielstand[0] + ":" + Spielstand[1];
	}

	/// <summary>
	/// Clears flight state after the ball touches something: the shot flags, the smoke, the landing
	/// marker and the pass receiver. Unlike MiniResetBall it also clears oHardShot and leaves
	/// oAllowFlanke as it is.
	/// </summary>
	public virtual void BallHitSomething()
	{
		oBallShotNotDopsed = false;
		oEasyGoalIsFlying = false;
		if (iGoalShotForDucking != 0)
		{
			ParticleBallSmoke.emit = false;
			iGoalShotForDucking = 0;
		}
		BallAuftreffPunkt.GetComponent<Renderer>().enabled = false;
		iPassInLauf = -1;
		oHardShot = false;
	}

	/// <summary>
	/// Clears the same flight state as BallHitSomething before a restart, but it clears
	/// oAllowFlanke instead of oHardShot.
	/// </summary>
	public virtual void MiniResetBall()
	{
		oBallShotNotDopsed = false;
		oEasyGoalIsFlying = false;
		if (iGoalShotForDucking != 0)
		{
			ParticleBallSmoke.emit = false;
			iGoalShotForDucking = 0;
		}
		BallAuftreffPunkt.GetComponent<Renderer>().enabled = false;
		iPassInLauf = -1;
		oAllowFlanke = false;
	}
}
