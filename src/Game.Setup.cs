/*
 * Sets up and runs the fixed parts of a football match on the Game component. InstantiatePlayers
 * creates the player objects once. PrepareGame then reads the menu settings in MenuGameVars, works
 * out difficulty, speed, goalkeeper and tactic values for both teams, places every player and
 * initialises the GUIInfo, Hints and GOAL components. LateUpdate runs each frame and keeps the
 * selection and ball markers on their players. CheckGameEnds reports its decision only by setting
 * iAction and bSubAction, and arrays indexed 0 and 1 hold values for the two teams.
 */
using System;

public partial class Game : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Unity calls LateUpdate after the frame's Update calls have run, so the markers are placed
	/// from positions already set in that frame.
	/// </summary>
	public virtual void LateUpdate()
	{
		// Outside action 100, ShootPlayer and ZukunftsPosUbertritt are cleared every frame, so
		// they only keep a value while iAction stays 100.
		if (iAction != 100)
		{
			ShootPlayer = -1;
			ZukunftsPosUbertritt = false;
		}
		// An index of -1 means no player. The marker copies only the player's x and z and keeps
		// its own height. Each axis is written back on its own because Transform.position returns
		// a copy of the vector.
		if (iPlayerSteuerbar[0] > -1)
		{
			UnityEngine.Vector3 steuerbarPosX = PlayerSteuerbar.position;
			steuerbarPosX.x = Players[iPlayerSteuerbar[0]].transform.position.x;
			PlayerSteuerbar.position = steuerbarPosX;
			UnityEngine.Vector3 steuerbarPosZ = PlayerSteuerbar.position;
			steuerbarPosZ.z = Players[iPlayerSteuerbar[0]].transform.position.z;
			PlayerSteuerbar.position = steuerbarPosZ;
		}
		if (iPlayerAnspielbar[0] > -1)
		{
			UnityEngine.Vector3 anspielbarPosX = PlayerAnspielbar.position;
			anspielbarPosX.x = Players[iPlayerAnspielbar[0]].transform.position.x;
			PlayerAnspielbar.position = anspielbarPosX;
			UnityEngine.Vector3 anspielbarPosZ = PlayerAnspielbar.position;
			anspielbarPosZ.z = Players[iPlayerAnspielbar[0]].transform.position.z;
			PlayerAnspielbar.position = anspielbarPosZ;
		}
		// The ball marker sits at the foot only while a player holds the ball in action 100 with
		// iBallAction 0. In every other case it is parked at x = -500.
		if (ballIsAttachedAtPlayer > -1 && iAction == 100 && iBallAction == 0)
		{
			// The yaw test is a window of 40 degrees either side of 0 that wraps at 360. A yaw of
			// 350 shows the marker at the foot, while a yaw of 45 hides it.
			if (Players[ballIsAttachedAtPlayer].transform.rotation.eulerAngles.y > 320f || Players[ballIsAttachedAtPlayer].transform.rotation.eulerAngles.y < 40f)
			{
				UnityEngine.Vector3 markerPosX = BallPositionMarker.position;
				markerPosX.x = PlayersFuss[ballIsAttachedAtPlayer].position.x;
				BallPositionMarker.position = markerPosX;
				UnityEngine.Vector3 markerPosZ = BallPositionMarker.position;
				markerPosZ.z = PlayersFuss[ballIsAttachedAtPlayer].position.z;
				BallPositionMarker.position = markerPosZ;
			}
			else
			{
				UnityEngine.Vector3 markerPos = BallPositionMarker.position;
				markerPos.x = -500f;
				BallPositionMarker.position = markerPos;
			}
		}
		else
		{
			UnityEngine.Vector3 markerPos = BallPositionMarker.position;
			markerPos.x = -500f;
			BallPositionMarker.position = markerPos;
		}
		// This runs every frame, whichever marker branch was taken.
		CalcPreviewZielPunktGoal();
		if (MenuGameVars.oMobile)
		{
			CheckSwitchTextureMobile();
		}
	}

	/// <summary>
	/// Must run before PrepareGame, which indexes Players and PlayersFuss up to iPlayersGesamt.
	/// Training uses 12 objects: 11 for the first team and index 11, which PrepareGame counts as
	/// the second team.
	/// </summary>
	public virtual void InstantiatePlayers()
	{
		if (MenuGameVars.oTraining)
		{
			iPlayersGesamt = 12;
		}
		else
		{
			iPlayersGesamt = 22;
		}
		Players = new UnityEngine.GameObject[iPlayersGesamt];
		PlayersFuss = new UnityEngine.Transform[iPlayersGesamt];
		for (int i = 0; i < iPlayersGesamt; i++)
		{
			// Spawned at x = -100 and placed later by PrepareGame. The index gives each Player its
			// slot in these arrays.
			Players[i] = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(PrefabPlayer, new UnityEngine.Vector3(-100f, 0f, 0f), UnityEngine.Quaternion.identity);
			Players[i].GetComponent<Player>().index = i;
			PlayersFuss[i] = Players[i].GetComponent<Player>().Fuss;
		}
	}

	/// <summary>
	/// Resets all match state from the menu choices. Each mode reads its own slot of the
	/// MenuGameVars arrays: slot 0 for training, 2 for tournament and 1 otherwise. oOffside and
	/// oPenalty use slot 1 for tournament and slot 0 otherwise.
	/// </summary>
	public virtual void PrepareGame()
	{
		int index;
		oEasyGoalPossible = false;
		oEasyFlankePossible = false;
		oShowEasyGoal = false;
		oShowFlanke = false;
		oShowEasyGoal = false;
		oShowFlanke = false;
		ShootPos = new UnityEngine.Vector3(-100f, -100f, -100f);
		ShootTime = -1f;
		if (MenuGameVars.oTraining)
		{
			// In training both entries get the same team, taken from iPlayingTeams[0].
			iPlayingTeamsGame[0] = MenuGameVars.iTeamNoGesamt[MenuGameVars.iPlayingTeams[0]];
			iPlayingTeamsGame[1] = MenuGameVars.iTeamNoGesamt[MenuGameVars.iPlayingTeams[0]];
			iPlayDirection = MenuGameVars.iDirection[0];
			oEasyTrikot = MenuGameVars.oSimpleTrikots[0];
			// Adding 3 moves training into the 3..5 band, so only the speed part of the difficulty
			// takes effect; the level is replaced by 2 further down. Example: difficulty 1 gives
			// 4, which is speed factor 1 and then level 2.
			iLevel = MenuGameVars.iDifficulty[0] + 3;
			// Duration 3, 2, 1 and any other value map to Zeitraffer 1, 9, 15 and 22. The info
			// text below shows these as 2x8, 2x5, 2x3 and 2x2 min.
			if (MenuGameVars.iDuration[0] == 3)
			{
				Zeitraffer = 1;
			}
			else if (MenuGameVars.iDuration[0] == 2)
			{
				Zeitraffer = 9;
			}
			else if (MenuGameVars.iDuration[0] == 1)
			{
				Zeitraffer = 15;
			}
			else
			{
				Zeitraffer = 22;
			}
			// Training always plays with oOffsideGame and oPenaltyGame off.
			oOffsideGame = false;
			oPenaltyGame = false;
			// Tactic menu values come in pairs. The tactic is the value divided by 2, and an odd
			// value, or oAlwaysDefTactics, sets oDefend. Example: 5 gives iTacTic 2 with oDefend
			// true. A value outside 0..7 leaves both fields unchanged.
			if (MenuGameVars.iTactics[0] == 0 || MenuGameVars.iTactics[0] == 1)
			{
				iTacTic[0] = 0;
				if (MenuGameVars.iTactics[0] == 0 && !MenuGameVars.oAlwaysDefTactics)
				{
					oDefend[0] = false;
				}
				else
				{
					oDefend[0] = true;
				}
			}
			if (MenuGameVars.iTactics[0] == 2 || MenuGameVars.iTactics[0] == 3)
			{
				iTacTic[0] = 1;
				if (MenuGameVars.iTactics[0] == 2 && !MenuGameVars.oAlwaysDefTactics)
				{
					oDefend[0] = false;
				}
				else
				{
					oDefend[0] = true;
				}
			}
			if (MenuGameVars.iTactics[0] == 4 || MenuGameVars.iTactics[0] == 5)
			{
				iTacTic[0] = 2;
				if (MenuGameVars.iTactics[0] == 4 && !MenuGameVars.oAlwaysDefTactics)
				{
					oDefend[0] = false;
				}
				else
				{
					oDefend[0] = true;
				}
			}
			if (MenuGameVars.iTactics[0] == 6 || MenuGameVars.iTactics[0] == 7)
			{
				iTacTic[0] = 3;
				if (MenuGameVars.iTactics[0] == 6 && !MenuGameVars.oAlwaysDefTactics)
				{
					oDefend[0] = false;
				}
				else
				{
					oDefend[0] = true;
				}
			}
			// Help values combine four flags. Values 1, 2, 5 and 6 allow the easy goal, 3 and
			// above allow the easy flank, 2 and 6 show the easy goal, and 4 and 6 show the flank.
			// Example: 6 sets all four, while 3 only allows the easy flank.
			if (MenuGameVars.iHelp[0] == 1 || MenuGameVars.iHelp[0] == 2 || MenuGameVars.iHelp[0] == 5 || MenuGameVars.iHelp[0] == 6)
			{
				oEasyGoalPossible = true;
			}
			if (MenuGameVars.iHelp[0] > 2)
			{
				oEasyFlankePossible = true;
			}
			if (MenuGameVars.iHelp[0] == 2 || MenuGameVars.iHelp[0] == 6)
			{
				oShowEasyGoal = true;
			}
			if (MenuGameVars.iHelp[0] == 4 || MenuGameVars.iHelp[0] == 6)
			{
				oShowFlanke = true;
			}
		}
		else if (MenuGameVars.oTurnier)
		{
			// The tournament looks up its teams in iTeamNoTurnier through iPlayingTeams entries 3
			// and 4; the other modes use iTeamNoGesamt.
			iPlayingTeamsGame[0] = MenuGameVars.iTeamNoTurnier[MenuGameVars.iPlayingTeams[3]];
			iPlayingTeamsGame[1] = MenuGameVars.iTeamNoTurnier[MenuGameVars.iPlayingTeams[4]];
			iPlayDirection = MenuGameVars.iDirection[2];
			oEasyTrikot = MenuGameVars.oSimpleTrikots[2];
			iLevel = MenuGameVars.iDifficulty[2];
			if (MenuGameVars.iDuration[2] == 3)
			{
				Zeitraffer = 1;
			}
			else if (MenuGameVars.iDuration[2] == 2)
			{
				Zeitraffer = 9;
			}
			else if (MenuGameVars.iDuration[2] == 1)
			{
				Zeitraffer = 15;
			}
			else
			{
				Zeitraffer = 22;
			}
			oOffsideGame = MenuGameVars.oOffside[1];
			oPenaltyGame = MenuGameVars.oPenalty[1];
			if (MenuGameVars.iTactics[2] == 0 || MenuGameVars.iTactics[2] == 1)
			{
				iTacTic[0] = 0;
				if (MenuGameVars.iTactics[2] == 0 && !MenuGameVars.oAlwaysDefTactics)
				{
					oDefend[0] = false;
				}
				else
				{
					oDefend[0] = true;
				}
			}
			if (MenuGameVars.iTactics[2] == 2 || MenuGameVars.iTactics[2] == 3)
			{
				iTacTic[0] = 1;
				if (MenuGameVars.iTactics[2] == 2 && !MenuGameVars.oAlwaysDefTactics)
				{
					oDefend[0] = false;
				}
				else
				{
					oDefend[0] = true;
				}
			}
			if (MenuGameVars.iTactics[2] == 4 || MenuGameVars.iTactics[2] == 5)
			{
				iTacTic[0] = 2;
				if (MenuGameVars.iTactics[2] == 4 && !MenuGameVars.oAlwaysDefTactics)
				{
					oDefend[0] = false;
				}
				else
				{
					oDefend[0] = true;
				}
			}
			if (MenuGameVars.iTactics[2] == 6 || MenuGameVars.iTactics[2] == 7)
			{
				iTacTic[0] = 3;
				if (MenuGameVars.iTactics[2] == 6 && !MenuGameVars.oAlwaysDefTactics)
				{
					oDefend[0] = false;
				}
				else
				{
					oDefend[0] = true;
				}
			}
			if (MenuGameVars.iHelp[2] == 1 || MenuGameVars.iHelp[2] == 2 || MenuGameVars.iHelp[2] == 5 || MenuGameVars.iHelp[2] == 6)
			{
				oEasyGoalPossible = true;
			}
			if (MenuGameVars.iHelp[2] > 2)
			{
				oEasyFlankePossible = true;
			}
			if (MenuGameVars.iHelp[2] == 2 || MenuGameVars.iHelp[2] == 6)
			{
				oShowEasyGoal = true;
			}
			if (MenuGameVars.iHelp[2] == 4 || MenuGameVars.iHelp[2] == 6)
			{
				oShowFlanke = true;
			}
		}
		else
		{
			// Outside training and tournament, the teams come from iPlayingTeams entries 1 and 2.
			iPlayingTeamsGame[0] = MenuGameVars.iTeamNoGesamt[MenuGameVars.iPlayingTeams[1]];
			iPlayingTeamsGame[1] = MenuGameVars.iTeamNoGesamt[MenuGameVars.iPlayingTeams[2]];
			iPlayDirection = MenuGameVars.iDirection[1];
			oEasyTrikot = MenuGameVars.oSimpleTrikots[1];
			iLevel = MenuGameVars.iDifficulty[1];
			if (MenuGameVars.iDuration[1] == 3)
			{
				Zeitraffer = 1;
			}
			else if (MenuGameVars.iDuration[1] == 2)
			{
				Zeitraffer = 9;
			}
			else if (MenuGameVars.iDuration[1] == 1)
			{
				Zeitraffer = 15;
			}
			else
			{
				Zeitraffer = 22;
			}
			oOffsideGame = MenuGameVars.oOffside[0];
			oPenaltyGame = MenuGameVars.oPenalty[0];
			if (MenuGameVars.iTactics[1] == 0 || MenuGameVars.iTactics[1] == 1)
			{
				iTacTic[0] = 0;
				if (MenuGameVars.iTactics[1] == 0 && !MenuGameVars.oAlwaysDefTactics)
				{
					oDefend[0] = false;
				}
				else
				{
					oDefend[0] = true;
				}
			}
			if (MenuGameVars.iTactics[1] == 2 || MenuGameVars.iTactics[1] == 3)
			{
				iTacTic[0] = 1;
				if (MenuGameVars.iTactics[1] == 2 && !MenuGameVars.oAlwaysDefTactics)
				{
					oDefend[0] = false;
				}
				else
				{
					oDefend[0] = true;
				}
			}
			if (MenuGameVars.iTactics[1] == 4 || MenuGameVars.iTactics[1] == 5)
			{
				iTacTic[0] = 2;
				if (MenuGameVars.iTactics[1] == 4 && !MenuGameVars.oAlwaysDefTactics)
				{
					oDefend[0] = false;
				}
				else
				{
					oDefend[0] = true;
				}
			}
			if (MenuGameVars.iTactics[1] == 6 || MenuGameVars.iTactics[1] == 7)
			{
				iTacTic[0] = 3;
				if (MenuGameVars.iTactics[1] == 6 && !MenuGameVars.oAlwaysDefTactics)
				{
					oDefend[0] = false;
				}
				else
				{
					oDefend[0] = true;
				}
			}
			if (MenuGameVars.iHelp[1] == 1 || MenuGameVars.iHelp[1] == 2 || MenuGameVars.iHelp[1] == 5 || MenuGameVars.iHelp[1] == 6)
			{
				oEasyGoalPossible = true;
			}
			if (MenuGameVars.iHelp[1] > 2)
			{
				oEasyFlankePossible = true;
			}
			if (MenuGameVars.iHelp[1] == 2 || MenuGameVars.iHelp[1] == 6)
			{
				oShowEasyGoal = true;
			}
			if (MenuGameVars.iHelp[1] == 4 || MenuGameVars.iHelp[1] == 6)
			{
				oShowFlanke = true;
			}
		}
		// At this point iLevel holds speed and difficulty in one number: the remainder after
		// dividing by 3 is the speed factor, and the quotient is the level. Example: 7 gives speed
		// 1 and, after the division below, level 2.
		if (iLevel == 0 || iLevel == 3 || iLevel == 6)
		{
			iSpeedFactor = 0;
		}
		else if (iLevel == 1 || iLevel == 4 || iLevel == 7)
		{
			iSpeedFactor = 1;
		}
		else
		{
			iSpeedFactor = 2;
		}
		if (iSpeedFactor < 2)
		{
			iGoalieSpeed = 10f;
		}
		else
		{
			iGoalieSpeed = 14f;
		}
		// iLevel / 3 is already integer division, so Floor leaves the value unchanged; values 0..8
		// become levels 0..2.
		iLevel = (int)UnityEngine.Mathf.Floor(iLevel / 3);
		if (MenuGameVars.oTraining)
		{
			iLevel = 2;
		}
		// The tackle pause falls with level: 0.55, 0.35 and 0.15 for levels 0, 1 and 2.
		fTacklePause = 0.55f - iLevel * 0.2f;
		// On the hardest level outside training, the goal shot preview renderer is switched off.
		if (iLevel == 2 && !MenuGameVars.oTraining)
		{
			PreviewGoalShot.GetComponent<UnityEngine.Renderer>().enabled = false;
		}
		// Levels 0, 1 and 2 give 8, 6 and 4 here, and 2.84, 4.84 and 6.84 for fAbstandGefahr.
		OppGoalZielXBereich = 8 - iLevel * 2;
		fAbstandGefahr = iLevel * 2 + 2.84f;
		// The values at index 0 are fixed. Only those at index 1 grow with level; for example, the
		// hand range is 2.4, 2.5 and 2.6.
		fGoalieRangeBody[0] = 1f;
		fGoalieRangeHand[0] = 2.5f;
		fGoalieRangeFoot[0] = 1.75f;
		fGoalieRangeFootElfer[0] = 0.75f;
		fHaltbar[0] = 1.1f;
		fGoalieRangeBody[1] = 1f;
		fGoalieRangeHand[1] = 2.4f + iLevel * 0.1f;
		fGoalieRangeFoot[1] = 1.65f + iLevel * 0.1f;
		fGoalieRangeFootElfer[1] = 0.65f + iLevel * 0.1f;
		// fHaltbar[1] steps through 0.5, 1.1 and 1.4 for levels 0, 1 and 2, while fHaltbar[0]
		// stays at 1.1.
		if (iLevel == 0)
		{
			fHaltbar[1] = 0.5f;
		}
		else if (iLevel == 1)
		{
			fHaltbar[1] = 1.1f;
		}
		else
		{
			fHaltbar[1] = 1.4f;
		}
		// Random.Range with ints excludes the upper bound, so index is 0, 1 or 2. Each branch
		// below maps it onto the three tactics other than iTacTic[0], so the second team never
		// gets the first team's tactic. Example: iTacTic[0] = 1 and index 1 give 2.
		index = UnityEngine.Random.Range(0, 3);
		if (iTacTic[0] == 0)
		{
			iTacTic[1] = index + 1;
		}
		if (iTacTic[0] == 1)
		{
			if (index == 0)
			{
				iTacTic[1] = 0;
			}
			if (index == 1)
			{
				iTacTic[1] = 2;
			}
			if (index == 2)
			{
				iTacTic[1] = 3;
			}
		}
		if (iTacTic[0] == 2)
		{
			if (index == 0)
			{
				iTacTic[1] = 0;
			}
			if (index == 1)
			{
				iTacTic[1] = 1;
			}
			if (index == 2)
			{
				iTacTic[1] = 3;
			}
		}
		if (iTacTic[0] == 3)
		{
			iTacTic[1] = index;
		}
		// Range(0, 4) < 2 gives a 50 percent chance that oDefend[1] is false, unless
		// oAlwaysDefTactics forces it true.
		if (UnityEngine.Random.Range(0, 4) < 2 && !MenuGameVars.oAlwaysDefTactics)
		{
			oDefend[1] = false;
		}
		else
		{
			oDefend[1] = true;
		}
		iMoveToBall[0] = -1;
		iMoveToBall[1] = -1;
		iMoveToBallDefender[0] = -1;
		iMoveToBallDefender[1] = -1;
		iTacklingPlayer = -1;
		fNextTackling = -1f;
		iActionPlayerExtra = 0;
		reactionTimeTEMP[0] = 0;
		reactionTimeTEMP[1] = 0;
		iActionPlayerVerfolgungTackling[0] = 0;
		iActionPlayerVerfolgungTackling[1] = 0;
		iTeamJubel = 0;
		fExtraTime = 0f;
		SpielzeitStart = -.5f;
		// Tournament KO position 15 switches the ball to the final texture.
		if (MenuGameVars.oTurnier && MenuGameVars.TurnierKOPosition == 15)
		{
			BallRenderer.material.mainTexture = BallTexturFinal;
		}
		// Tournament KO games get iDrawTemp 3 and group games get 0; other modes take the menu's
		// iDraw.
		if (MenuGameVars.oTurnier)
		{
			if (MenuGameVars.TurnierKOPosition > -1)
			{
				iDrawTemp = 3;
			}
			else
			{
				iDrawTemp = 0;
			}
		}
		else
		{
			iDrawTemp = MenuGameVars.iDraw;
		}
		iZweiteHalbzeitExtraTimePenalty = 0;
		// The offsets are multiples of 152: tactics 0 to 3 give 0, 152, 304 and 456.
		iTacTicOffset[0] = 152 * iTacTic[0];
		iTacTicOffset[1] = 152 * iTacTic[1];
		iGoalShotForDucking = 0;
		oHardShot = false;
		iAction = 0;
		bSubAction = false;
		AbschussPosition.position = new UnityEngine.Vector3(0f, 0f, 0f);
		oIsPlayer = true;
		oPlayerHome = true;
		// Training always sets oAnstossTeamEins; in other modes it is a 50 percent draw.
		if (UnityEngine.Random.Range(0, 100) < 50 || MenuGameVars.oTraining)
		{
			oAnstossTeamEins = true;
		}
		else
		{
			oAnstossTeamEins = false;
		}
		// iPlayDirection 0 and 1 fix iPlayerDirectionUp at 1 and -1; any other value draws it at
		// random.
		if (iPlayDirection == 0)
		{
			iPlayerDirectionUp = 1;
		}
		else if (iPlayDirection == 1)
		{
			iPlayerDirectionUp = -1;
		}
		else if (UnityEngine.Random.Range(0, 100) < 50)
		{
			iPlayerDirectionUp = -1;
		}
		else
		{
			iPlayerDirectionUp = 1;
		}
		if (oAnstossTeamEins)
		{
			iExtraWait = 7;
		}
		else
		{
			iExtraWait = -7;
		}
		Spielstand[0] = 0;
		Spielstand[1] = 0;
		iPlayerSteuerbar[0] = -1;
		iPlayerSteuerbar[1] = -1;
		iPlayerAnspielbar[0] = -1;
		iPlayerAnspielbar[1] = -1;
		oTacklingImGange[0] = false;
		oTacklingImGange[1] = false;
		int teamIndex;
		int side;
		index = 0;
		// Indices 0..10 are the first team on side -1, and 11 onward are the second team on side
		// 1. teamIndex counts from 0 within each team.
		while (index < iPlayersGesamt)
		{
			if (index < 11)
			{
				teamIndex = index;
				side = -1;
			}
			else
			{
				teamIndex = index - 11;
				side = 1;
			}
			iTacklingPlayerBallAbgenommen[index] = 0;
			Players[index].GetComponent<Player>().Reanimate();
			// Players line up along x, 3 apart, from -70 for teamIndex 0 to -40 for teamIndex 10,
			// at z = ±1 depending on side and direction. Example: index 13 is teamIndex 2, so x =
			// -40 - 8 * 3 = -64.
			Players[index].transform.position = new UnityEngine.Vector3(-40 - (10 - teamIndex) * 3, 0f, side * iPlayerDirectionUp);
			Players[index].transform.LookAt(new UnityEngine.Vector3(0f, 0f, 0f));
			oPlayerInAbseits[index] = false;
			// ZielGo is set to the current x and z, so each player's target starts where the
			// player stands.
			Players[index].GetComponent<Player>().ZielGo = new UnityEngine.Vector2(Players[index].transform.position.x, Players[index].transform.position.z);
			index++;
		}
		// These calls come after the loop and the settings above. RecalculateSkill needs
		// iPlayingTeamsGame, which is set at the start of this method.
		RecalculateSkill();
		SetupTeams();
		MakeTrikos();
		MakeTor(0);
		CalcOffSide(true);
		GetComponent<GUIInfo>().Init();
		GetComponent<Hints>().Init();
		GetComponent<GOAL>().Init();
		index = 0;
		while (index < 2)
		{
			// A stronger team reacts faster. Example: strength 6 gives (18 - 6) / 120.
			reactionTime[index] = 18 - iTeamStaerke[index];
			reactionTime[index] = reactionTime[index] / 120;
			index++;
		}
		// text starts as null. C# treats null as empty when concatenating strings, so the += lines
		// work even when no demo line was set. iLanguage 0 picks English, and any other value
		// picks German.
		string text = null;
		if (MenuGameVars.oTraining)
		{
			if (MenuGameVars.iLanguage == 0)
			{
				text = "Speed: ";
				if (iSpeedFactor == 0)
				{
					text += "slow\n";
				}
				else if (iSpeedFactor == 1)
				{
					text += "normal\n";
				}
				else
				{
					text += "fast\n";
				}
				// With oTrainingElfmeter, the help line is left out and two line breaks are put in
				// front of the text instead.
				if (!MenuGameVars.oTrainingElfmeter)
				{
					text += "Help: ";
					if (oEasyFlankePossible)
					{
						if (oEasyGoalPossible)
						{
							text += "easy goal & easy flank\n";
						}
						else
						{
							text += "easy flank\n";
						}
					}
					else if (oEasyGoalPossible)
					{
						text += "easy goal\n";
					}
					else
					{
						text += "off\n";
					}
				}
				else
				{
					text = "\n\n" + text;
				}
			}
			else
			{
				text = "Geschwindigkeit: ";
				if (iSpeedFactor == 0)
				{
					text += "langsam\n";
				}
				else if (iSpeedFactor == 1)
				{
					text += "normal\n";
				}
				else
				{
					text += "schnell\n";
				}
				if (!MenuGameVars.oTrainingElfmeter)
				{
					text += "Hilfe: ";
					if (oEasyFlankePossible)
					{
						if (oEasyGoalPossible)
						{
							text += "leichtes Tor & leichte Flanke\n";
						}
						else
						{
							text += "leichtes Flanke\n";
						}
					}
					else if (oEasyGoalPossible)
					{
						text += "leichtes Tor\n";
					}
					else
					{
						text += "aus\n";
					}
				}
				else
				{
					text = "\n\n" + text;
				}
			}
		}
		else if (MenuGameVars.iLanguage == 0)
		{
			// Demo and preview games start the text with a note whose wording depends on
			// oDemoEndFirstGoal.
			if (MenuGameVars.oDemo || MenuGameVars.oPreview)
			{
				if (MenuGameVars.oDemoEndFirstGoal)
				{
					text = "In the Demo the game ends at the first goal!\n\n";
				}
				else
				{
					text = "\nIn the Demo only the first goal will count!\n\n";
				}
			}
			text += "Difficulty: ";
			if (iLevel == 0)
			{
				text += "easy\n";
			}
			if (iLevel == 1)
			{
				text += "normal\n";
			}
			if (iLevel == 2)
			{
				text += "hard\n";
			}
			text += "Speed: ";
			if (iSpeedFactor == 0)
			{
				text += "slow\n";
			}
			else if (iSpeedFactor == 1)
			{
				text += "normal\n";
			}
			else
			{
				text += "fast\n";
			}
			text += "Duration: ";
			// Only the four Zeitraffer values set above have a label.
			if (Zeitraffer == 1)
			{
				text += "2x8 min\n";
			}
			if (Zeitraffer == 9)
			{
				text += "2x5 min\n";
			}
			if (Zeitraffer == 15)
			{
				text += "2x3 min\n";
			}
			if (Zeitraffer == 22)
			{
				text += "2x2 min\n";
			}
			text += "Help: ";
			if (oEasyFlankePossible)
			{
				if (oEasyGoalPossible)
				{
					text += "easy goal & easy flank\n";
				}
				else
				{
					text += "easy flank\n";
				}
			}
			else if (oEasyGoalPossible)
			{
				text += "easy goal\n";
			}
			else
			{
				text += "off\n";
			}
		}
		else
		{
			if (MenuGameVars.oDemo || MenuGameVars.oPreview)
			{
				if (MenuGameVars.oDemoEndFirstGoal)
				{
					text = "\nIn der Demo endet das Spiel beim ersten Tor!\n\n";
				}
				else
				{
					text = "\nIn der Demo wird nur das erste Tor gezählt!\n\n";
				}
			}
			text += "Schwierigkeit: ";
			if (iLevel == 0)
			{
				text += "leicht\n";
			}
			if (iLevel == 1)
			{
				text += "normal\n";
			}
			if (iLevel == 2)
			{
				text += "schwer\n";
			}
			text += "Geschwindigkeit: ";
			if (iSpeedFactor == 0)
			{
				text += "langsam\n";
			}
			else if (iSpeedFactor == 1)
			{
				text += "normal\n";
			}
			else
			{
				text += "schnell\n";
			}
			text += "Spielzeit: ";
			if (Zeitraffer == 1)
			{
				text += "2x8 min\n";
			}
			if (Zeitraffer == 9)
			{
				text += "2x5 min\n";
			}
			if (Zeitraffer == 15)
			{
				text += "2x3 min\n";
			}
			if (Zeitraffer == 22)
			{
				text += "2x2 min\n";
			}
			text += "Hilfe: ";
			if (oEasyFlankePossible)
			{
				if (oEasyGoalPossible)
				{
					text += "leichtes Tor & leichte Flanke\n";
				}
				else
				{
					text += "leichtes Flanke\n";
				}
			}
			else if (oEasyGoalPossible)
			{
				text += "leichtes Tor\n";
			}
			else
			{
				text += "aus\n";
			}
		}
		// The FirstGameInfo on the DemoHinweis object receives the text in every mode; the flag is
		// false only for demo or preview games.
		if (MenuGameVars.oDemo || MenuGameVars.oPreview)
		{
			((FirstGameInfo)UnityEngine.GameObject.Find("DemoHinweis").GetComponent(typeof(FirstGameInfo))).Init(text, false);
		}
		else
		{
			((FirstGameInfo)UnityEngine.GameObject.Find("DemoHinweis").GetComponent(typeof(FirstGameInfo))).Init(text, true);
		}
	}

	/// <summary>
	/// Returns a horizontal offset for a kick by player who. Indices below 11 use the first team's
	/// strength, and all others use the second team's.
	/// </summary>
	public virtual float CalcElferKick(int who)
	{
		float result = 0f;
		int roll;
		if (who < 11)
		{
			who = 0;
		}
		else
		{
			who = 1;
		}
		// A stronger team widens the roll range, which makes the 50 low rolls that give the wide
		// values rarer. Example: strength 0 gives a range of 200 and a 25 percent chance; strength
		// 3 gives 500 and 10 percent.
		roll = UnityEngine.Random.Range(0, iTeamStaerke[who] * 100 + 200);
		if (roll < 15)
		{
			result = 1.5f;
		}
		else if (roll < 30)
		{
			result = -1.5f;
		}
		else if (roll < 40)
		{
			result = 1.25f;
		}
		else if (roll < 50)
		{
			result = -1.25f;
		}
		else
		{
			// Range(-1, 2) yields -1, 0 or 1, so the common result is -0.8, 0 or 0.8.
			result = UnityEngine.Random.Range(-1, 2) * 0.8f;
		}
		// The factor is scaled by vGoalInnen.x, so 1.5 means one and a half times that value.
		result *= vGoalInnen.x;
		return result;
	}

	/// <summary>
	/// Decides from the score difference and iElfmeterAblauf whether the match is over. If it is,
	/// iAction becomes 4 and bSubAction is cleared; otherwise iAction becomes 30. In training,
	/// gameEnds is never set.
	/// </summary>
	public virtual void CheckGameEnds()
	{
		bool gameEnds = false;
		int difference = UnityEngine.Mathf.Abs(Spielstand[0] - Spielstand[1]);
		if (!MenuGameVars.oTraining)
		{
			// Below 10, the lead needed shrinks as iElfmeterAblauf grows: more than 2 at 6 and 7,
			// and more than 1 at 8 and 9. From 10 on, any lead ends the game at an even value, so
			// 12 with a one-goal lead ends it but 11 does not.
			if (iElfmeterAblauf < 10)
			{
				if (iElfmeterAblauf == 7 && difference > 2)
				{
					gameEnds = true;
				}
				if (iElfmeterAblauf == 9 && difference > 1)
				{
					gameEnds = true;
				}
				if (iElfmeterAblauf == 6 && difference > 2)
				{
					gameEnds = true;
				}
				if (iElfmeterAblauf == 8 && difference > 1)
				{
					gameEnds = true;
				}
				if (iElfmeterAblauf == 10 && difference > 0)
				{
					gameEnds = true;
				}
			}
			else if (UnityEngine.Mathf.FloorToInt(iElfmeterAblauf / 2) * 2 == iElfmeterAblauf && difference > 0)
			{
				gameEnds = true;
			}
			// A demo with oDemoEndFirstGoal ends as soon as either side leads.
			if (MenuGameVars.oDemoEndFirstGoal && MenuGameVars.oDemo && difference > 0)
			{
				gameEnds = true;
			}
		}
		if (gameEnds)
		{
			iAction = 4;
			bSubAction = false;
		}
		else
		{
			iAction = 30;
		}
	}

	/// <summary>
	/// For each team, adds the menu strength plus a random value from -100 to 100 onto
	/// TeamStarkInGame. Nothing here resets that field, so each call adds to what is already
	/// stored. The result is raised to 40 if it falls below.
	/// </summary>
	public virtual void RecalculateSkill()
	{
		for (int i = 0; i < 2; i++)
		{
			TeamStarkInGame[i] += MenuGameVars.TeamStark[iPlayingTeamsGame[i]] + UnityEngine.Random.Range(-100, 101);
			if (TeamStarkInGame[i] < 40)
			{
				TeamStarkInGame[i] = 40;
			}
		}
	}
}
