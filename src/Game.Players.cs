/*
 * Runs the players' side of a football match: which player the user steers (home slots 1 to 10, in
 * iPlayerSteuerbar[0]) and which away player (slots 12 to 21, in iPlayerSteuerbar[1]) is nearest
 * the ball, tackles and slide fouls, the shot marker and aftertouch, pass targets and kickoff
 * positions. Possession is held in ballIsAttachedAtPlayer, an index into Players or -1 for none.
 * Tackle outcomes share one cooldown time, fNextTackling. A slide starts by setting GraetscheFall
 * to 1, and CalcPlayerTackleBall then turns it into a foul when the slider reaches the ball
 * carrier. Shot marking sets iGoalShotForDucking, which CalcAfterTouch reads afterwards.
 */
using UnityEngine;

public partial class Game : MonoBehaviour {

/// <summary>
/// Starts a slide for the home player under control. iPlayerSteuerbar[0] must be a valid index
/// here, so it cannot be -1.
/// </summary>
public virtual void  CalcMakeGraetsche (){
	
	// GraetscheFall 1 is the state the foul loop in CalcPlayerTackleBall looks for.
	Players[iPlayerSteuerbar[0]].GetComponent<Player>().GraetscheFall = 1;
	Players[iPlayerSteuerbar[0]].GetComponent<Player>().ZielGo = new Vector2(Players[iPlayerSteuerbar[0]].GetComponent<Player>().Direction.transform.position.x, Players[iPlayerSteuerbar[0]].GetComponent<Player>().Direction.transform.position.z);
	Players[iPlayerSteuerbar[0]].GetComponent<Player>().isAvailable = false;
	// Frees control. isAvailable is now false, so CalcPlayerSteuerbar will not hand control back
	// to the sliding player.
	iPlayerSteuerbar[0] = -1;
	GetComponent<AudioSource>().PlayOneShot(SoundBall);
	}
/// <summary>
/// Shows or hides the goal shot target marker. The marker is hidden by moving it to y=-5 while
/// keeping its x and z.
/// </summary>
public virtual void  CalcPreviewZielPunktGoal (){
	
	if (iAction==100 && Mathf.Abs(iBallAction)<10){

		// The shot may be aimed only if a goal x has been set (a value below -998 blocks it), no
		// fire button is held, and a home player 1 to 10 holds the ball facing the end the ball is
		// in.
		bool ballIsKickable = true;
		if (fShootballGoalieX<-998) ballIsKickable = false;
		if (FireButtonHoldTime[1]>0.0001f || FireButtonHoldTime[0]>0.0001f) ballIsKickable=false;
		if (ballIsAttachedAtPlayer==-1 || ballIsAttachedAtPlayer>10) ballIsKickable = false; 
		else if (BallPos.z > 0)
		{
	 		// With the ball in the +z half, the holder must face within 90° of yaw 0. For example,
	 		// yaw 45 passes and yaw 180 fails. In the -z half, yaw must be between 90 and 270
	 		// inclusive.
	 		if (Players[ballIsAttachedAtPlayer].transform.rotation.eulerAngles.y > 90 && Players[ballIsAttachedAtPlayer].transform.rotation.eulerAngles.y < 270) ballIsKickable = false; 
		}
		else if (Players[ballIsAttachedAtPlayer].transform.rotation.eulerAngles.y < 90 || Players[ballIsAttachedAtPlayer].transform.rotation.eulerAngles.y > 270) ballIsKickable = false; 

		if (!ballIsKickable)
		{
	 		PreviewGoalShot.transform.position = new Vector3(PreviewGoalShot.transform.position.x, -5, PreviewGoalShot.transform.position.z);
		}
	 	else if (oAllowFlanke){
			// In cross mode the marker sits on x=0 at ±vFlanke, on the side of the ball's half.
			if (BallPos.z > 0) PreviewGoalShot.transform.position = new Vector3(0, 0.025f, vFlanke);
			else PreviewGoalShot.transform.position = new Vector3(0, 0.025f, -vFlanke);
		}
		else {
			// Otherwise the marker sits at the goal x, one third of fGoalieTorabstand in from the
			// end line vAus.y, mirrored for the -z half.
			if (BallPos.z > 0) PreviewGoalShot.transform.position = new Vector3(fShootballGoalieX, 0.025f, vAus.y-fGoalieTorabstand/3);
			else PreviewGoalShot.transform.position = new Vector3(fShootballGoalieX, 0.025f, -vAus.y+fGoalieTorabstand/3);
		} 		
	}
	else PreviewGoalShot.transform.position = new Vector3( PreviewGoalShot.transform.position.x, -5, PreviewGoalShot.transform.position.z);
		
	}

/// <summary>
/// Clears all tackle state. Setting fNextTackling to -1 lets the next tackle check in
/// CalcPlayerTackleBall pass at once.
/// </summary>
public virtual void ResetTackling(){
	int i;
	oTacklingImGange[0]=false;
	oTacklingImGange[1]=false;
	// Per-player times before which that player may not tackle again, one entry for each of the 22
	// slots.
	for(i=0;i<22;i++) iTacklingPlayerBallAbgenommen[i] = 0 ;
	for(i=0;i<2;i++) iActionPlayerVerfolgungTackling[i] = 0 ;
	iTacklingPlayer = -1 ;
	fNextTackling = -1f;
}

/// <summary>
/// Runs each frame in three steps: an away tackle on the ball carrier, a home tackle on an away
/// carrier, then slide fouls. The two oTacklingImGange flags are cleared first, so they only show
/// contact made during this call.
/// </summary>
public virtual void CalcPlayerTackleBall(){
	float BallDist;
	oTacklingImGange[0]=false;
	oTacklingImGange[1]=false;
	// Away tackle: needs an away tackler (index above 11) whose lockout time in
	// iTacklingPlayerBallAbgenommen has passed.
	if (iTacklingPlayer>11 && iTacklingPlayerBallAbgenommen[iTacklingPlayer]<Time.time){
		BallDist = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), new Vector2(Players[iTacklingPlayer].transform.position.x, Players[iTacklingPlayer].transform.position.z));
		// Within 3 units both players get Behinderung, the carrier 2 and the tackler 1.5, and the
		// contact flag for side 1 is set.
		if (BallDist<3){
			Players[ballIsAttachedAtPlayer].GetComponent<Player>().Behinderung(2);
			Players[iTacklingPlayer].GetComponent<Player>().Behinderung(1.5f);
			oTacklingImGange[1]=true;
		} 	
	 	if (iActionPlayerVerfolgungTackling[1]==0 && iTacklingPlayer>11 && reactionTimeTEMP[1]==0 && BallDist<GetBallDistTackle){
			if (reactionTimeTEMP[1]==0 && fNextTackling<Time.time){	 	
			 	// Tackle roll. The tackler wins if a random value in [0, carrier strength +
			 	// tackler strength) falls below the tackler's strength, so the chance is
			 	// tackler/(carrier+tackler). For example, 60 against 40 gives the tackler 40%.
			 	if (Random.Range(0,Players[ballIsAttachedAtPlayer].GetComponent<Player>().tacklingStaerke+Players[iTacklingPlayer].GetComponent<Player>().tacklingStaerke)<Players[iTacklingPlayer].GetComponent<Player>().tacklingStaerke){
			 		Players[ballIsAttachedAtPlayer].GetComponent<Player>().WasTackled();
			 		// Possession moves to the tackler and the ball is attached to that player's
			 		// Fuss. The pending fire input is cleared so it does not trigger an action for
			 		// the new holder.
			 		ballIsAttachedAtPlayer = iTacklingPlayer; 
			 		iPlayerLastTouchedBall = ballIsAttachedAtPlayer; 	
						GetComponent<BallPhysics>().AttacheBall(Players[ballIsAttachedAtPlayer].GetComponent<Player>().Fuss);
			 		BallAuftreffPunkt.GetComponent<Renderer>().enabled=false;		 		
			 		FireButtonHoldTime[0]=0;
			 		FireButtonHoldTime[1]=0;	
			 		iTacklingPlayer = -1;
			 		// A won tackle sets a 0.745 s cooldown and a failed one 0.545 s. The cooldown
			 		// is shared by both sides.
			 		fNextTackling=Time.time+0.745f;			 		
			 	}
				else{
					fNextTackling=Time.time+0.545f;
				}		 	
			} 
			else if (BallDist<5 && iLevel>0 && iPlayerSteuerbar[1]==iTacklingPlayer && ballIsAttachedAtPlayer<11 && ballIsAttachedAtPlayer>-1 && Random.Range(0,Mathf.Floor(Mathf.Abs(vStrafRaum.y+3-fDistToGoal)*100+10))<5 ){	
				// Turns the slider toward the ball and then starts the same slide state as
				// CalcMakeGraetsche, here for side 1.
				Players[iPlayerSteuerbar[1]].transform.LookAt(new Vector3(BallPos.x,0,BallPos.z));
				Players[iPlayerSteuerbar[1]].GetComponent<Player>().GraetscheFall = 1;
				Players[iPlayerSteuerbar[1]].GetComponent<Player>().ZielGo = new Vector2(Players[iPlayerSteuerbar[1]].GetComponent<Player>().Direction.transform.position.x, Players[iPlayerSteuerbar[1]].GetComponent<Player>().Direction.transform.position.z);		
				Players[iPlayerSteuerbar[1]].GetComponent<Player>().isAvailable = false;
				iPlayerSteuerbar[1] = -1;
				iTacklingPlayer = -1;
				GetComponent<AudioSource>().PlayOneShot(SoundBall);
			}
		}
	}
	// Home tackle: the home player under control (index above 0) against an away carrier (index
	// above 11). It uses the same roll and cooldowns, with heavier Behinderung values of 3 and
	// 2.5.
	if (iPlayerSteuerbar[0]>0 && ballIsAttachedAtPlayer>11 && iTacklingPlayerBallAbgenommen[iPlayerSteuerbar[0]]<Time.time){
		BallDist = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), new Vector2(Players[iPlayerSteuerbar[0]].transform.position.x, Players[iPlayerSteuerbar[0]].transform.position.z));
		if (BallDist<3){
			Players[ballIsAttachedAtPlayer].GetComponent<Player>().Behinderung(3);
			Players[iPlayerSteuerbar[0]].GetComponent<Player>().Behinderung(2.5f);
			oTacklingImGange[0]=true;
		} 	
		if (iActionPlayerVerfolgungTackling[0]==0 && BallDist<GetBallDistTackle && reactionTimeTEMP[0]==0 && fNextTackling<Time.time){
		 	if (Random.Range(0,Players[ballIsAttachedAtPlayer].GetComponent<Player>().tacklingStaerke+Players[iPlayerSteuerbar[0]].GetComponent<Player>().tacklingStaerke)<Players[iPlayerSteuerbar[0]].GetComponent<Player>().tacklingStaerke){
		 		Players[ballIsAttachedAtPlayer].GetComponent<Player>().WasTackled();
		 		ballIsAttachedAtPlayer = iPlayerSteuerbar[0]; 
		 		iPlayerLastTouchedBall = ballIsAttachedAtPlayer; 	
				GetComponent<BallPhysics>().AttacheBall(Players[ballIsAttachedAtPlayer].GetComponent<Player>().Fuss);
				fNextTackling=Time.time+0.745f;				 		
		 	}
			else{
				fNextTackling=Time.time+0.545f;
			}		 	
		} 
	}		
	// Slide fouls. Carriers at index 0 or 11 are never checked.
	if (ballIsAttachedAtPlayer>-1 && ballIsAttachedAtPlayer!=0 && ballIsAttachedAtPlayer!=11){
		int iMin, i; 
		float rotation;
		float foulDistance;
		// Indices 0..10 are the home side, so only away sliders (12..21) are checked against
		// them, and the other way round.
		if (ballIsAttachedAtPlayer<11){
			iMin=12;
			foulDistance=1.5f;
		}
		else{
			iMin=1;
			foulDistance=1.995f;
		}
		for (i=iMin;i<iMin+10;i++){
			// Once a foul sets ballIsAttachedAtPlayer to -1, the check on it stops any further
			// slider in this loop from causing a second foul.
			if (Players[i].GetComponent<Player>().GraetscheFall==1 && ballIsAttachedAtPlayer>-1){
				BallDist = Vector2.Distance(new Vector2(Players[ballIsAttachedAtPlayer].transform.position.x, Players[ballIsAttachedAtPlayer].transform.position.z), new Vector2(Players[i].transform.position.x, Players[i].transform.position.z));
				// A slider closer than foulDistance to the carrier commits a foul.
				if (BallDist<foulDistance){
					// Signed angle from the carrier's yaw to the slider's yaw, in the range -180
					// to 180, passed on to MakeFoul.
					rotation = Mathf.DeltaAngle(Players[ballIsAttachedAtPlayer].transform.eulerAngles.y,Players[i].transform.eulerAngles.y);
					// The fouled carrier enters GraetscheFall -1, loses user control if the user
					// held it, and is sent to its own foot position. The ball is then made to roll
					// free before the foul is recorded.
					Players[ballIsAttachedAtPlayer].GetComponent<Player>().GraetscheFall = -1;
					if (iPlayerSteuerbar[0]==ballIsAttachedAtPlayer) iPlayerSteuerbar[0]=-1;
					Players[ballIsAttachedAtPlayer].GetComponent<Player>().ZielGo = new Vector2(Players[ballIsAttachedAtPlayer].GetComponent<Player>().Fuss.transform.position.x, Players[ballIsAttachedAtPlayer].GetComponent<Player>().Fuss.transform.position.z);		
					GetComponent<BallPhysics>().MakeBallRoll();
        				MakeFoul(i,ballIsAttachedAtPlayer,rotation);
					ballIsAttachedAtPlayer = -1;
				}
			}
		}
	}
}

/// <summary>
/// Picks the home player the user controls, and in matches also the away player nearest the ball.
/// When force is true, a new home player other than the current one is chosen. If none is
/// available, iPlayerSteuerbar[0] stays -1.
/// </summary>
public virtual void CalcPlayerSteuerbar(bool force){
	float kleinsteDistanz = 999.9f;
	float Distanz=0;
	int i;
	if (force){

		int oldPlayer = iPlayerSteuerbar[0];
		iPlayerSteuerbar[0]=-1;
		for (i=1;i<11;i++){
			if (i!=oldPlayer && Players[i].GetComponent<Player>().isAvailable){
				Distanz = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), new Vector2(Players[i].transform.position.x, Players[i].transform.position.z));
				// Players on the side of the ball given by iPlayerDirectionUp (z above the ball
				// when it is positive, below when negative) count double. For example, 8 units on
				// that side scores 16 and loses to 12 units on the other side.
				if ((Players[i].transform.position.z < BallPos.z && iPlayerDirectionUp<0)||(Players[i].transform.position.z > BallPos.z && iPlayerDirectionUp>0)) Distanz*=2;			
				if (Distanz < kleinsteDistanz){
					kleinsteDistanz = Distanz;
					iPlayerSteuerbar[0] = i;
					// The marker renderer is only switched on here and is not switched off when no
					// player is found.
					PlayerSteuerbar.GetComponent<Renderer>().enabled = true;
				}
			}
		}
	}

	else if (ballIsAttachedAtPlayer>0 && ballIsAttachedAtPlayer<11) iPlayerSteuerbar[0] = ballIsAttachedAtPlayer;
	else if (iPlayerSteuerbar[0]==-1){

		for (i=1;i<11;i++){
			if (Players[i].GetComponent<Player>().isAvailable){			
				Distanz = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), new Vector2(Players[i].transform.position.x, Players[i].transform.position.z));
				// Players marked in oPlayerInAbseits are weighted three times as far away, so
				// players onside are chosen first.
				if (oPlayerInAbseits[i]) Distanz*=3;
				else if ((Players[i].transform.position.z < BallPos.z && iPlayerDirectionUp<0)||(Players[i].transform.position.z > BallPos.z && iPlayerDirectionUp>0)) Distanz*=2;
				if (Distanz < kleinsteDistanz){
					kleinsteDistanz = Distanz;
					iPlayerSteuerbar[0] = i;
					PlayerSteuerbar.GetComponent<Renderer>().enabled = true;
				}
			}
		}
	}
	// The away pick looks at every slot from 12 to 21, whether or not the player is available. It
	// is the plain nearest player and is recomputed on every call.
	if (!MenuGameVars.oTraining){
		kleinsteDistanz =999.9f;
		Distanz=0;
		for (i=12;i<22;i++){
			Distanz = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), new Vector2(Players[i].transform.position.x, Players[i].transform.position.z));
			if (Distanz < kleinsteDistanz){
				kleinsteDistanz = Distanz;
				iPlayerSteuerbar[1] = i;
			}
		}
	}
}

/// <summary>
/// Decides whether a shot is marked as a goal shot. Home shots go through MarkShotAndAfterTouch(1)
/// and away shots through MarkShotAndAfterTouch(-1), which sets iGoalShotForDucking to that value.
/// </summary>
public virtual void CheckGoalShotForDucking (bool ownTeam){
	if (ownTeam){		
		if (oAllowEasyGoal){
			// Easy-goal mode marks every home shot and turns on the clamp of the landing marker in
			// CalcAfterTouch.
			MarkShotAndAfterTouch(1);
			oEasyGoalIsFlying=true;
		}
		else if (
			(iPlayerDirectionUp==1 && (Players[ballIsAttachedAtPlayer].transform.rotation.eulerAngles.y>314 || Players[ballIsAttachedAtPlayer].transform.rotation.eulerAngles.y<46))
			|| (iPlayerDirectionUp==-1 && Players[ballIsAttachedAtPlayer].transform.rotation.eulerAngles.y>134 && Players[ballIsAttachedAtPlayer].transform.rotation.eulerAngles.y<226)
		) 	MarkShotAndAfterTouch(1);
	}
	else{
		// Marks an away shot when the holder faces the home goal; which euler band counts is set
		// by iPlayerDirectionUp.
		if ((iPlayerDirectionUp!=-1 || (Players[ballIsAttachedAtPlayer].transform.rotation.eulerAngles.y>314 || Players[ballIsAttachedAtPlayer].transform.rotation.eulerAngles.y<46) )
		 && (iPlayerDirectionUp!=1 || (Players[ballIsAttachedAtPlayer].transform.rotation.eulerAngles.y>134 && Players[ballIsAttachedAtPlayer].transform.rotation.eulerAngles.y<226))){	
			// For away shots the holder must face the opposite yaw band to the one used for home
			// shots under the same iPlayerDirectionUp.
			MarkShotAndAfterTouch(-1);
		}
	}
}

/// <summary>
/// Penalty aftertouch. A stick angle between 45° and 135° moves the landing marker one way and an
/// angle between 225° and 315° moves it the other way. The goalie deviation is reset to 0 each
/// call.
/// </summary>
public virtual void CalcAfterTouchElfer(){
	float fShootBallAfterTouch = 0;
	fAbweichungGoalieXAfterTouch = 0;
	if (JoystickDegrees>44 && JoystickDegrees<136) fShootBallAfterTouch = 15.1f;
	else if (JoystickDegrees>224 && JoystickDegrees<316) fShootBallAfterTouch = -15.1f;
	
 	if(Mathf.Abs(fShootBallAfterTouch) > 0.5f){	 
		Quaternion rotation = BallAuftreffPunkt.rotation;
		// Copies only the raw quaternion y component from AbschussPosition before translating
		// along the marker's local x.
		rotation.y = AbschussPosition.rotation.y;
		BallAuftreffPunkt.rotation = rotation;	
		// The step is speed × iPlayerDirectionUp × timeDeltaTime. For example, 15.1 × 1 × 0.02
		// moves the marker 0.302 units.
		BallAuftreffPunkt.Translate(fShootBallAfterTouch*iPlayerDirectionUp*timeDeltaTime,0,0);
	}
}

/// <summary>
/// Aftertouch for hard home shots (iGoalShotForDucking 1). The first stick direction chosen fixes
/// the sign of fAbweichungGoalieXAfterTouch. After that, the opposite direction yields only ±0.1,
/// which is below the 0.5 move threshold, so the marker cannot be steered back.
/// </summary>
public virtual void CalcAfterTouch(){

	float fShootBallAfterTouch = 0;
	
	if (iGoalShotForDucking==1 && oHardShot){	
		fShootBallAfterTouch = 0;
		if (JoystickDegrees>44 && JoystickDegrees<136) {
			if (fAbweichungGoalieXAfterTouch<0) fShootBallAfterTouch = -0.1f; // richtiges Vorzeichen für den Goalie, der wegen der Richtung trotzdem nach links zielt
			else {fShootBallAfterTouch = 10.1f;
				// Deviation grows as the shot is taken nearer the halfway line. For example, with
				// vAus.y 50 and ShootPos.z 33, the value is (50-33)/8.5 = 2.
				fAbweichungGoalieXAfterTouch = (vAus.y-Mathf.Abs(ShootPos.z))/8.5f;
			}
		}
		else if (JoystickDegrees>224 && JoystickDegrees<316){
			if (fAbweichungGoalieXAfterTouch>0) fShootBallAfterTouch = 0.1f; // richtiges Vorzeichen für den Goalie, der wegen der Richtung trotzdem nach links zielt
			else {fShootBallAfterTouch = -10.1f;
				fAbweichungGoalieXAfterTouch = (Mathf.Abs(ShootPos.z)-vAus.y)/8.5f;
			}
		}
		else if (fAbweichungGoalieXAfterTouch!=0){
			if (fAbweichungGoalieXAfterTouch<0) fShootBallAfterTouch = -0.1f; // richtiges Vorzeichen für den Goalie, der wegen der Richtung trotzdem nach links zielt
			else fShootBallAfterTouch = 0.1f;
		}
	}
	else fAbweichungGoalieXAfterTouch = 0;
	
 	if(Mathf.Abs(fShootBallAfterTouch) > 0.5f){	 
		Quaternion rotation = BallAuftreffPunkt.rotation;
		rotation.y = AbschussPosition.rotation.y;
		BallAuftreffPunkt.rotation = rotation;	
		BallAuftreffPunkt.Translate(fShootBallAfterTouch*iPlayerDirectionUp*timeDeltaTime,0,0);
	}
	// In easy-goal mode the marker's x is clamped to ±vGoalInnen.x.
	if (oEasyGoalIsFlying){
		if (BallAuftreffPunkt.position.x <= -vGoalInnen.x) BallAuftreffPunkt.position = new Vector3(-vGoalInnen.x,BallAuftreffPunkt.position.y,BallAuftreffPunkt.position.z);
		else if (BallAuftreffPunkt.position.x >= vGoalInnen.x) BallAuftreffPunkt.position = new Vector3(vGoalInnen.x,BallAuftreffPunkt.position.y,BallAuftreffPunkt.position.z);	
	}
}

/// <summary>
/// A team value of 0 only plays the small particle and leaves iGoalShotForDucking unchanged. Any
/// other value also plays the full effect and sound and stores the team in iGoalShotForDucking.
/// </summary>
public virtual void MarkShotAndAfterTouch(int whichTeam){
	if (whichTeam == 0){
		ParticleAfterTouchMini.transform.position = new Vector3(BallPos.x,0.025f, BallPos.z);
		// Stopping the particle first lets it restart from the new position if it is already
		// playing.
		if (ParticleAfterTouchMini.isPlaying) ParticleAfterTouchMini.Stop(true);
		ParticleAfterTouchMini.Play(true);
	}
	else{
		ParticleAfterTouch.transform.position = new Vector3(BallPos.x,0.025f, BallPos.z);
		if (ParticleAfterTouch.isPlaying) ParticleAfterTouch.Stop(true);
		ParticleAfterTouch.Play(true);
		ParticleBallSmoke.emit = true;
		iGoalShotForDucking = whichTeam;
		GetComponent<AudioSource>().PlayOneShot(SoundAfterTouch);
	}
}

/// <summary>
/// Returns the angle of the vector (u, v) in degrees in the range [0, 360). For example, (0, 1)
/// gives 90, (-1, -1) gives 45+180 = 225, (1, -1) gives -45+360 = 315, and (0, 0) gives 0.
/// </summary>
public virtual float GetAngleDeg(float u, float v){
	float ret1;
	float length = Mathf.Sqrt(u*u + v*v);
		if (length != 0){
			u *= 1/length;
			v *= 1/length;
		}
		if (u == 0 && v > 0) ret1 = 90;
		else if (u == 0 && v < 0) ret1 = 270;
		else if (u == 0 && v == 0) ret1 = 0;
		else ret1 = Mathf.Rad2Deg*Mathf.Atan(v/u);
		if (u < 0) ret1 += 180;
		if (u > 0 && v < 0) ret1 += 360;
		return ret1;
}

/// <summary>
/// Clears both pass targets. The arguments are not used.
/// </summary>
public virtual void  CalcPlayerAnspielbarEcke (bool firstTeam, float maxDistance, float winkel){
	iPlayerAnspielbar[0] = -1;
	iPlayerAnspielbar[1] = -1;
}

/// <summary>
/// Chooses a pass target for the current holder. The target is a teammate within maxDistance of the
/// ball and within ±winkel degrees of the holder's facing. Each candidate scores its distance plus
/// 1.5 × the angle, and the lowest score wins. For example, 10 units at 20° scores 40 and loses to
/// 25 units at 0°.
/// </summary>
public virtual void  CalcPlayerAnspielbar (bool firstTeam, float maxDistance, float winkel){
   	float kleinsteDistanz = 999.9f;
	float Distanz=0;
	float winkelLive;
	int iPlayer = -1;
	int i;
	if(firstTeam){
	    	if (iPlayerSteuerbar[0] > -1 && iPlayerSteuerbar[0]==ballIsAttachedAtPlayer){
	    		 for (i=1;i<11;i++){
	    			if (Players[i].GetComponent<Player>().isAvailable){
		    		// GetAngleDeg gets (dz, dx), so the angle is measured from +z toward +x like
		    		// the Unity yaw. The two wraps bring it into the range (-180, 180]. For
		    		// example, yaw 10 with a mate at 0° gives 350, which wraps to -10.
		    		winkelLive = 360+GetAngleDeg(Players[i].transform.position.z-Players[iPlayerSteuerbar[0]].transform.position.z,Players[i].transform.position.x-Players[iPlayerSteuerbar[0]].transform.position.x)-Players[iPlayerSteuerbar[0]].transform.eulerAngles.y;
			    	if (winkelLive>360) winkelLive-=360;
			    	if (winkelLive>180) winkelLive-=360;
			    	if (Mathf.Abs(winkelLive)<=winkel){
						Distanz = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), new Vector2(Players[i].transform.position.x, Players[i].transform.position.z));
						if (Distanz < maxDistance){	
							Distanz+=Mathf.Abs(winkelLive)*1.5f;						
							// The holder and players marked offside are never chosen.
							if (i!=iPlayerSteuerbar[0] && !oPlayerInAbseits[i] && Distanz < kleinsteDistanz){
								kleinsteDistanz = Distanz;
								iPlayer = i;
							}
						}
			    	}
		   	}
	   	}
		iPlayerAnspielbar[0] = iPlayer;
		if (iPlayer>0) PlayerAnspielbar.GetComponent<Renderer>().enabled = true;
		else PlayerAnspielbar.GetComponent<Renderer>().enabled = false;	
	    	}
	    	else {
	    		iPlayerAnspielbar[0] = -1;
	    		PlayerAnspielbar.GetComponent<Renderer>().enabled = false;
	    	}
	}
	else if(!MenuGameVars.oTraining){
	    	// The away side works the same way but has no marker renderer, and it runs only
	    	// outside training.
	    	if (iPlayerSteuerbar[1] > 0 && iPlayerSteuerbar[1]==ballIsAttachedAtPlayer){
	    		 kleinsteDistanz =999.9f;
				 Distanz=0;
				 iPlayer = -1;
	    		 for (i=12;i<22;i++){
	    			if (Players[i].GetComponent<Player>().isAvailable){
		    		winkelLive = 360+GetAngleDeg(Players[i].transform.position.z-Players[iPlayerSteuerbar[1]].transform.position.z,Players[i].transform.position.x-Players[iPlayerSteuerbar[1]].transform.position.x)-Players[iPlayerSteuerbar[1]].transform.eulerAngles.y;
			    	if (winkelLive>360) winkelLive-=360;
			    	if (winkelLive>180) winkelLive-=360;
			    	if (Mathf.Abs(winkelLive)<=winkel){
						Distanz = Vector2.Distance(new Vector2(BallPos.x, BallPos.z), new Vector2(Players[i].transform.position.x, Players[i].transform.position.z));
						if (Distanz < maxDistance){	
							Distanz+=Mathf.Abs(winkelLive)*1.5f;						
							if (i!=iPlayerSteuerbar[1] && !oPlayerInAbseits[i] && Distanz < kleinsteDistanz){
								kleinsteDistanz = Distanz;
								iPlayer = i;
							}
						}
			    	}
		   	}
	   	}
		iPlayerAnspielbar[1] = iPlayer;	
	    	}
	    	else iPlayerAnspielbar[1] = -1;
	}
}

/// <summary>
/// Sends every available player toward (-50, 0).
/// </summary>
public virtual void  LeaveField (){
	for (int i=0; i<iPlayersGesamt; i++){
		if (Players[i].GetComponent<Player>().isAvailable)
			Players[i].GetComponent<Player>().ZielGo = new Vector2 (-50,0);
	}
}

/// <summary>
/// Sets kickoff targets. Slots 0 and 11 go to x=0 near the opposite ends. The outfield players come
/// from Strategy rows 150 or 151 plus each side's iTacTicOffset: the kicking-off side takes row
/// 151. The other side is mirrored by flipping the sign of iPlayerDirectionUp.
/// </summary>
public virtual void GoStartPosition(bool team1){
int i;
	Players[0].GetComponent<Player>().ZielGo = new Vector2
	(
		 0
		,((vAus.y-fGoalieTorabstand)*-iPlayerDirectionUp)
	);
	Players[11].GetComponent<Player>().ZielGo = new Vector2(0,(vAus.y-fGoalieTorabstand)*iPlayerDirectionUp);

	int iTeamShift;
	if (team1) iTeamShift=1;
	else iTeamShift = 0;
	for (i=0;i<10;i++){
		Players[1+i].GetComponent<Player>().ZielGo = new Vector2(Strategy[150+iTeamShift+iTacTicOffset[0],i].x*iPlayerDirectionUp,Strategy[150+iTeamShift+iTacTicOffset[0],i].y*-iPlayerDirectionUp);
		if (!MenuGameVars.oTraining) Players[12+i].GetComponent<Player>().ZielGo = new Vector2(Strategy[151-iTeamShift+iTacTicOffset[1],i].x*-iPlayerDirectionUp,Strategy[151-iTeamShift+iTacTicOffset[1],i].y*iPlayerDirectionUp);
	}
	// Holds the indices of up to two kicking-off players whose targets lie within 5 units of the
	// centre spot. The value -1 means not found, and a third match overwrites the second entry.
	int[] players;
	players= new int[2];
	players[0]=-1;
	players[1]=-1;

	if (team1) iTeamShift=1;
	else iTeamShift = 12;

	for (i=0;i<10;i++){
		if (Vector2.Distance(new Vector2(0,0),new Vector2(Players[i+iTeamShift].GetComponent<Player>().ZielGo.x,Players[i+iTeamShift].GetComponent<Player>().ZielGo.y))<5){
		 if (players[0]==-1) players[0]=i+iTeamShift;
		 else players[1]=i+iTeamShift;
		}
	}
	bool found = false;
	// An unavailable centre player is replaced by the first available teammate not already chosen,
	// which takes over that target.
	if (!Players[players[0]].GetComponent<Player>().isAvailable){
		for (i=0;i<10;i++){
		 if (i+iTeamShift!=players[0] && i+iTeamShift!=players[1] && !found && Players[i+iTeamShift].GetComponent<Player>().isAvailable){
		 	Players[i+iTeamShift].GetComponent<Player>().ZielGo = Players[players[0]].GetComponent<Player>().ZielGo;
		 	found=true;
		 	players[0]=i+iTeamShift;
		 }
		}
	}
	found = false;
	if (!Players[players[1]].GetComponent<Player>().isAvailable){
		for (i=0;i<10;i++){
		 if (i+iTeamShift!=players[0] && i+iTeamShift!=players[1] && !found && Players[i+iTeamShift].GetComponent<Player>().isAvailable){
		 	Players[i+iTeamShift].GetComponent<Player>().ZielGo = Players[players[1]].GetComponent<Player>().ZielGo;
		 	found=true;
		 	players[1]=i+iTeamShift;
		 }
		}
	}
	// Runs last, after all targets are assigned, so whatever Eliminate(false) does to red-carded
	// players is not overwritten by this method.
	ReEliminate();
}

public virtual void ReEliminate(){
	// Calls Eliminate(false) for every player with hasRed.
	for (int i=0;i<iPlayersGesamt;i++) if (Players[i].GetComponent<Player>().hasRed) Players[i].GetComponent<Player>().Eliminate(false);
}

/// <summary>
/// Releases user control when the controlled player is more than 15 units from the ball.
/// CalcPlayerSteuerbar(false) then picks a new player.
/// </summary>
public virtual void CheckSteuerbarPlayerDistanceToBall(){
	if (iPlayerSteuerbar[0]>-1){
		if (Vector2.Distance(new Vector2(BallPos.x,BallPos.z),new Vector2(Players[iPlayerSteuerbar[0]].transform.position.x,Players[iPlayerSteuerbar[0]].transform.position.z))>15) iPlayerSteuerbar[0] = -1;
	} 
}
}
