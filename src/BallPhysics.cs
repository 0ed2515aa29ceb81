/*
 * Moves a scripted ball through the match: while a player holds it the launch transform follows
 * that player, a shot sets a target and flies the ball on a sine arc over a sloping base line, and
 * each landing either bounces on with a shorter distance and less speed or ends in a slowing roll.
 * After each frame's move the ball is tested against both goals and the out lines, whose
 * half-extents live in Game and are compared with absolute coordinates, so the pitch is mirrored
 * around the origin. Post and crossbar contacts call PrallBall, outs call CalcBallAusPos, goals
 * call Game.MakeTor. State is shared through static Game fields and this class's statics.
 */
using UnityEngine;

public class BallPhysics : MonoBehaviour {
	public GameObject Shadow;
	public GameObject Ball;
	public Transform BallPosition;
	public Transform BallZielPunkt;
	public Transform Abschussposition;
	public float fHeightFactor = 0.95f;
	public int fBallSpeed= 25;
	public float fBallMaxHeight= 39.5f;
	public Transform AttachedTo;
	public Transform TransformDummy;
	public AudioClip BallDopser;
	public AudioClip SoundChanceVertan;
	/// <summary>
	/// Ball position before the current frame's move; used to require a line crossing over two
	/// frames and to undo a move on impact.
	/// </summary>
	public static Vector3 posBAK;
	/// <summary>
	/// True when the ball's z grew during the last Update.
	/// </summary>
	public static bool BallUp;
	
	private float distance;
	private float radius;
	private float t;
	private float tempY;
	private Vector3 AufdopsPosition;
	/// <summary>
	/// Current speed in units per second; fBallSpeed is only the base that MakeBallSpeed derives it
	/// from.
	/// </summary>
	public static float fBallSpeedTemp;
	private Vector3 tempVec3;
	private Vector3 tempVec3BAK;
	/// <summary>
	/// Height at launch; the arc's base line slopes from it down to ball radius.
	/// </summary>
	private float fAbschussYTemp;
    public static bool inAir;
    public static bool firstDopser;
	private float lineY;
	/// <summary>
	/// Distance covered in the current flight, clamped to distance.
	/// </summary>
	private float fWegstreckeZuruckgelegt;
	private float circ;
	public static bool oBallImTor;

	/// <summary>
	/// Hides the target marker and starts with no ball action pending.
	/// </summary>
	void Start (){
		BallZielPunkt.GetComponent<Renderer>().enabled = false;
		tempY= Game.fBallRadius;
		circ = 2*Mathf.PI;
		Game.iBallAction = 0;
	}
	
	/// <summary>
	/// Clears shot, pass and flight state and puts the ball on the ground at its local origin;
	/// afterwards Update moves Abschussposition onto attacheTo each frame while
	/// Game.ballIsAttachedAtPlayer is above -1.
	/// </summary>
	public void AttacheBall(Transform attacheTo){
		Game.fShootballGoalieX = -999.8f;
		Game.fTorlienienX = -999.8f;
		Game.FireButtonHoldTime[0] = 0; Game.FireButtonHoldTime[1] = 0;
		Game.reactionTimeTEMPOpp=0.0001f;
		Game.ShootPlayer=-1;
		Game.iPassInLauf = -1;
		Game.oHardShot=false;
		radius=0;
		AttachedTo = attacheTo;
		inAir=false;
		oBallImTor=false;
		fBallSpeedTemp=0;
		fWegstreckeZuruckgelegt=0;
		distance=0;
		BallPosition.localPosition = new Vector3(0,0,0);
		BallZielPunkt.position = Abschussposition.position;
		BallPosition.position = new Vector3(BallPosition.position.x, Game.fBallRadius, BallPosition.position.z);
		tempY= BallPosition.position.y;
		posBAK = BallPosition.position;
	}

	void Update (){
		if(Game.ballIsAttachedAtPlayer>-1){
			oBallImTor=false;
			// A held ball sinks back to ground height at 15 units per second instead of snapping,
			// e.g. 0.3 above ground takes 0.02 s.
			if(tempY>Game.fBallRadius){
				tempY-=Game.timeDeltaTime*15;
				if(tempY<Game.fBallRadius){tempY=Game.fBallRadius;}
			}
			posBAK = BallPosition.position;
			Abschussposition.position = AttachedTo.position;
		}else{
			posBAK = BallPosition.position;
			if(inAir){
				// For a pass the target follows the receiver's foot every frame.
				if(Game.iPassInLauf>-1){BallZielPunkt.position = new Vector3(Game.PlayersFuss[Game.iPassInLauf].transform.position.x, 0.025f, Game.PlayersFuss[Game.iPassInLauf].transform.position.z);}
				t += Game.timeDeltaTime;
				fWegstreckeZuruckgelegt+= fBallSpeedTemp * Game.timeDeltaTime;
				if(fWegstreckeZuruckgelegt>distance){
					fWegstreckeZuruckgelegt = distance;
				}
				if(fAbschussYTemp>Game.fBallRadius){
					// Base line falls linearly from launch height to ball radius over the flight,
					// e.g. launch 2, radius 0.2, distance 20 and 10 covered gives 1.1.
					lineY = fAbschussYTemp - ((fAbschussYTemp-Game.fBallRadius)/distance*fWegstreckeZuruckgelegt);
				}else{
					lineY = Game.fBallRadius;
				}
				// As t*speed is about the distance covered, the sine argument runs from 0 to π
				// over the flight, so the arc peaks halfway at radius*fHeightFactor above the base
				// line; e.g. distance 20, speed 25, factor 0.95 peaks 9.5 up at t=0.4 s. Past π
				// the sine turns negative and drives tempY below ball radius, which ends the
				// flight.
				tempY = Mathf.Sin(t / distance * Mathf.PI * fBallSpeedTemp) * radius * fHeightFactor + lineY;
				if (tempY > fBallMaxHeight - Game.fBallRadius){
					tempY = fBallMaxHeight - Game.fBallRadius;
				}
				BallPosition.Translate(0,0, fBallSpeedTemp * Game.timeDeltaTime);
				if(tempY<Game.fBallRadius){
					// Landings at speed 5 or more, or 2 or more with a height factor above 1.5,
					// bounce; slower ones stop flying and roll.
					if( (fBallSpeedTemp>=5f) ||(((fBallSpeedTemp>=2f)&&(fHeightFactor>1.5f))) ){
						Abschussposition.position = BallPosition.position;
						Abschussposition.position = new Vector3(Abschussposition.position.x, Game.fBallRadius, Abschussposition.position.z);
						BallPosition.localPosition = new Vector3(0,0,0);
						fAbschussYTemp = Game.fBallRadius;
						BallZielPunkt.position = new Vector3(Abschussposition.position.x,0.025f,Abschussposition.position.z);
						// The next bounce lands a third of the previous distance further along the
						// target marker's forward axis, at two thirds of the speed; e.g. distance
						// 30 at speed 25 becomes 10 at about 16.7. Setting firstDopser stops the
						// per-frame re-aiming for bounces.
						BallZielPunkt.Translate(0,0,(distance/3));
						distance = Vector2.Distance(new Vector2(BallZielPunkt.position.x,BallZielPunkt.position.z) ,new Vector2(Abschussposition.position.x,Abschussposition.position.z));
						radius = distance/2;
						tempY = Game.fBallRadius;
						t=0;
						fWegstreckeZuruckgelegt=0;
						fBallSpeedTemp = fBallSpeedTemp/1.5f;
						firstDopser = true;
						Game.ShootPlayer=-1;
						GetComponent<Game>().BallHitSomething();
					}else{
					    tempY = Game.fBallRadius;
						Abschussposition.position = BallPosition.position;
						Abschussposition.position = new Vector3(Abschussposition.position.x, Game.fBallRadius, Abschussposition.position.z);
						BallPosition.localPosition = new Vector3(0,0,0);
						inAir=false;
						GetComponent<Game>().BallHitSomething();
					}
				}else{
					// Before the first landing, distance and aim are recomputed each frame from
					// the horizontal gap between launch point and target, so a moving pass target
					// bends the flight.
					if(firstDopser==false){
						distance = Vector2.Distance(new Vector2(BallZielPunkt.position.x,BallZielPunkt.position.z) ,new Vector2(Abschussposition.position.x,Abschussposition.position.z));
						radius = distance/2;
						Abschussposition.LookAt(BallZielPunkt,Vector3.up);
					}
				}
			}else{
				Game.iPassInLauf = -1;
				tempY = Game.fBallRadius;
				// Rolling slows by 0.8 units per second each second; e.g. from 10 it stops after
				// about 12.5 s.
				if(fBallSpeedTemp>0.05f){
					fBallSpeedTemp -= Game.timeDeltaTime / 1.25f;
					Abschussposition.Translate(0,0, fBallSpeedTemp * Game.timeDeltaTime);
				}else{
					fBallSpeedTemp =0;
				}
			}
		}
		BallPosition.position = new Vector3(BallPosition.position.x, tempY, BallPosition.position.z);
		// Absolute values fold both goals and both sides onto one quadrant, so each check below
		// holds for either end of the pitch.
		tempVec3 = new Vector3(Mathf.Abs(BallPosition.position.x),Mathf.Abs(BallPosition.position.y),Mathf.Abs(BallPosition.position.z));
		tempVec3BAK = new Vector3(Mathf.Abs(posBAK.x),Mathf.Abs(posBAK.y),Mathf.Abs(posBAK.z));
		
		//Torvorgang
		if(!(tempVec3.z>Game.vGoalAussen.z||tempVec3.z<Game.vAus.y-Game.fBallRadius||tempVec3.x>Game.vGoalAussen.x||tempVec3.y>Game.vGoalAussen.y)){
			oBallImTor=true;
			if(tempVec3.z<Game.vAus.y){//außerhalb vom Tor
				if(BallPosition.position.z>=0){BallPosition.position = new Vector3(BallPosition.position.x, BallPosition.position.y, Game.vAus.y);}else{BallPosition.position = new Vector3(BallPosition.position.x, BallPosition.position.y, -Game.vAus.y);}
				// Previous frame outside the post's x while below the bar means the ball came from
				// the side: pin x to the post and bounce with x mirrored.
				if(tempVec3BAK.x>Game.vGoalAussen.x && tempVec3BAK.y<Game.vGoalAussen.y){//kullte pfosten
					if(BallPosition.position.x>=0){BallPosition.position = new Vector3(Game.vGoalAussen.x, BallPosition.position.y, BallPosition.position.z);}else{BallPosition.position = new Vector3(-Game.vGoalAussen.x, BallPosition.position.y, BallPosition.position.z);}
					PrallBall(0.5f, 1);
				}else{//nur Torgebiet
				// In the band before the line, reaching the inner post width at low height or the
				// inner height bounces back with z mirrored; the high case uses height factor
				// 1.05.
				if(tempVec3.x>=Game.vGoalInnen.x && tempVec3.y<=Game.vGoalInnen.y){PrallBall(0.5f, 0);}else if(tempVec3.y>=Game.vGoalInnen.y){PrallBall(1.05f, 0);}
				}
			}else{//im Tor
				if(tempVec3BAK.x>Game.vGoalAussen.x && tempVec3BAK.y<Game.vGoalAussen.y){//kullte pfosten
					if(BallPosition.position.x>=0){BallPosition.position = new Vector3(Game.vGoalAussen.x, BallPosition.position.y, BallPosition.position.z);}else{BallPosition.position = new Vector3(-Game.vGoalAussen.x, BallPosition.position.y, BallPosition.position.z);}
					PrallBall(0.5f, 1);
				}else if(tempVec3BAK.y>Game.vGoalAussen.y){//lattenschuss
					BallPosition.position = new Vector3(BallPosition.position.x, Game.vGoalAussen.y, BallPosition.position.z);
					PrallBall(0.5f, 2);
				}
			}
		}
		//ball Out??
		if(Game.iBallAction==0 && Mathf.Abs(Game.iBallAction)<10){
			if(tempVec3.x>Game.vAus.x && tempVec3BAK.x>=Game.vAus.x ){
				if(BallPosition.position.x>=0){Game.iBallAction=10;}else{Game.iBallAction=-10;}
				CalcBallAusPos();
			}else if(tempVec3.z>=Game.vAus.y && tempVec3BAK.z>=Game.vAus.y){//goal/Ecke ??
				if(oBallImTor){
					// Goal code is ±30 by which end; MakeTor receives it.
					if(BallPosition.position.z>=0){Game.iBallAction=30;}else{Game.iBallAction=-30;}
					GetComponent<Game>().MakeTor(Game.iBallAction);
				}else{
					// Byline without goal: 21 on positive x, 20 on negative, negated at the
					// negative z end.
					if(BallPosition.position.x>=0){Game.iBallAction=21;}else{Game.iBallAction=20;}
					if(BallPosition.position.z<0){Game.iBallAction=-Game.iBallAction;}
					CalcBallAusPos();
				}
			}
		}
		
		//soft correction if ball is in goal
		if(oBallImTor){
			if(BallPosition.position.x<0){
				if(BallPosition.position.x<-Game.vGoalInnen.x){BallPosition.position = new Vector3(-Game.vGoalInnen.x, BallPosition.position.y, BallPosition.position.z);}
			}else if(BallPosition.position.x>Game.vGoalInnen.x){
				BallPosition.position = new Vector3(Game.vGoalInnen.x, BallPosition.position.y, BallPosition.position.z);
			}
			if(BallPosition.position.y<0){
				if(BallPosition.position.y<-Game.vGoalInnen.y){BallPosition.position = new Vector3(BallPosition.position.x, -Game.vGoalInnen.y, BallPosition.position.z);}
			}else if(BallPosition.position.y>Game.vGoalInnen.y){
				BallPosition.position = new Vector3(BallPosition.position.x, Game.vGoalInnen.y, BallPosition.position.z);
			}
			if(BallPosition.position.z<0){
				if(BallPosition.position.z<-Game.vGoalInnen.z){BallPosition.position = new Vector3(BallPosition.position.x, BallPosition.position.y, -Game.vGoalInnen.z);}
			}else if(BallPosition.position.z>Game.vGoalInnen.z){
				BallPosition.position = new Vector3(BallPosition.position.x, BallPosition.position.y, Game.vGoalInnen.z);
			}
		}

		// Throw-in wind-up drawn on the visual ball only: over 0.3 s it rises 10.5 per second
		// above the holder, and after 0.18 s moves from 1.44 ahead back by 12 per second, so at
		// 0.3 s it sits 3.15 up directly over the player. BallPosition is not moved.
		if(Mathf.Abs(Game.iExtraWait) == 1 && Game.EinwurfTimer>0){
			float t = Time.time-Game.EinwurfTimer;
			if(t>0.3f){t=0.3f;}
			float backTime = 0;
			if(t>0.18f){backTime = t-0.18f;}else{backTime = 0;}
			TransformDummy.position = Game.Players[Game.ballIsAttachedAtPlayer].transform.position;
			TransformDummy.rotation = Game.Players[Game.ballIsAttachedAtPlayer].transform.rotation;
			TransformDummy.Translate(0,10.5f*t, 1.44f-(backTime*12f));
			Ball.transform.position = TransformDummy.position;
		}else{
			Ball.transform.position = BallPosition.position;
		}
		Shadow.transform.position = new Vector3(BallPosition.position.x, 0.05f, BallPosition.position.z);

		Game.BallPos = BallPosition.position;
		if(posBAK.z<BallPosition.position.z){
			BallUp = true;
		}else{
			BallUp = false;
		}
		
		// Visual ball grows by 1/12 per unit of height above 1 on top of twice the radius; the
		// shadow is 1.5 times that and fades with alpha 0.5/factor kept within 0.1 to 0.5, e.g.
		// shadow factor 2 gives 0.25.
		float factor = (Game.fBallRadius*2+((Ball.transform.position.y-1)/12));
		Ball.transform.localScale = new Vector3(factor,factor,factor);
		factor *=1.5f;
		Shadow.transform.localScale = new Vector3(factor,factor,factor);
		float shadowAlpha = 0.5f/factor;
		if(shadowAlpha>0.5f){shadowAlpha=0.5f;}
		if(shadowAlpha<0.1f){shadowAlpha=0.1f;}
		Color shadowColor = Shadow.GetComponent<Renderer>().material.color;
		shadowColor.a = shadowAlpha;
		Shadow.GetComponent<Renderer>().material.color = shadowColor;
	}
	
	//Prall bei Pfosten, latte und in tor
	public void PrallBall(float hf, int xyz){
		bool extraStop = true;
		oBallImTor=false;
		Game.fShootballGoalieX = -999.8f;
		Game.fTorlienienX = -999.8f;
		GetComponent<Game>().CalcOffSide(true);
		BallPosition.position = posBAK;
		tempVec3 = tempVec3BAK;
		if(hf>0){fHeightFactor = hf;}
		if(posBAK.y<Game.fBallRadius){posBAK.y = Game.fBallRadius;}
		
		// Ball held by a player: knocked 0.55 behind the holder's facing on a nearly flat arc and
		// released.
		if(Game.ballIsAttachedAtPlayer>-1){
			distance = 0.55f;
			fHeightFactor = 0.00001f;
			float heading = 180 + Game.Players[Game.ballIsAttachedAtPlayer].transform.rotation.eulerAngles.y;
			Quaternion eulerRot = BallZielPunkt.rotation;
			Vector3 anglesToVec = eulerRot.eulerAngles;
			anglesToVec.y = heading;
			eulerRot.eulerAngles = anglesToVec;
			BallZielPunkt.rotation = eulerRot;
			fBallSpeedTemp = 0;
			Game.ShootPlayer=-1;
			Game.ShootTime=Time.time;
			Game.ShootPos = BallPosition.position;
			Game.ballIsAttachedAtPlayer=-1;
		}else if(!inAir){
			ResetBall(posBAK,false, true);
			extraStop=false;
		}else{
			if(xyz==0){//AusLatte oder beid pfosten innen
				// Rebound distance scales with incoming speed, e.g. 25 gives 1.625 here, 1.125 at
				// the post, 7.5 off the bar. Heading h becomes 540-h or 180-h, which flips the z
				// direction and keeps x: 30 turns to 150.
				distance = fBallSpeedTemp*0.065f;
				float heading = Abschussposition.rotation.eulerAngles.y;
				if(heading>=180){
					heading = 360 - (heading-180);
					Quaternion eulerRot = BallZielPunkt.rotation;
					Vector3 anglesToVec = eulerRot.eulerAngles;
					anglesToVec.y = heading;
					eulerRot.eulerAngles = anglesToVec;
					BallZielPunkt.rotation = eulerRot;
				}else{
					heading = 180-heading;
					Quaternion eulerRot = BallZielPunkt.rotation;
					Vector3 anglesToVec = eulerRot.eulerAngles;
					anglesToVec.y = heading;
					eulerRot.eulerAngles = anglesToVec;
					BallZielPunkt.rotation = eulerRot;
				}
				if(fBallSpeedTemp>5f){
					GetComponent<AudioSource>().PlayOneShot(BallDopser);
				}
				if(!MenuGameVars.oTraining){
					GetComponent<AudioSource>().PlayOneShot(SoundChanceVertan);
				}
			}else if(xyz==1){//am pfosten
				distance = fBallSpeedTemp*0.045f;
				// 360-h flips the x direction and keeps z: 30 turns to 330.
				float heading = 360-Abschussposition.rotation.eulerAngles.y;
				Quaternion eulerRot = BallZielPunkt.rotation;
				Vector3 anglesToVec = eulerRot.eulerAngles;
				anglesToVec.y = heading;
				eulerRot.eulerAngles = anglesToVec;
				BallZielPunkt.rotation = eulerRot;
			}else if(xyz==2){//an der latte
				distance = fBallSpeedTemp*0.3f;
			}
		}
		// Relaunch from posBAK toward a point distance ahead along the target's new rotation;
		// MakeBallSpeed rebuilds speed from the base fBallSpeed and the height factor, not from
		// the incoming speed.
		if(extraStop){
			radius = distance/2;
			BallPosition.localPosition = new Vector3(0,0,0);
			BallZielPunkt.position = posBAK;
			BallZielPunkt.Translate(0,0,distance);
			Abschussposition.position = posBAK;
			Abschussposition.LookAt(BallZielPunkt,Vector3.up);
			fAbschussYTemp = BallPosition.position.y;
			if(fAbschussYTemp<Game.fBallRadius){fAbschussYTemp = Game.fBallRadius;}
			MakeBallSpeed();
			t=0;
			fWegstreckeZuruckgelegt=0;
			inAir=true;
			firstDopser=false;
			Game.iPassInLauf = -1;
			GetComponent<Game>().BallHitSomething();
		}
	}

	//Ballschuss einleiten
	//hf=heightfactor, ziel=zielpunkt, vf=Pass-Empfänger (-1 = keiner), ballspd=Festlegung spd
	public void ShootBall(float hf, Vector3 ziel, int vf, int ballspd){
		BallZielPunkt.position = new Vector3(ziel.x, 0.025f, ziel.z);
		Game.ShootPlayer=Game.ballIsAttachedAtPlayer;
		Game.ShootTime=Time.time;
		Game.ShootPos = BallPosition.position;
		Game.iPassInLauf = vf;
		Game.oHardShot = false;
		oBallImTor=false;
		if(ballspd>0){fBallSpeed=ballspd;}
		if(Game.ballIsAttachedAtPlayer>=0){
			BallPosition.position = new Vector3(BallPosition.position.x, Game.fBallRadius, BallPosition.position.z);
			fAbschussYTemp = BallPosition.position.y;
			fHeightFactor = hf;
			if((fHeightFactor>0.01f)&&(Game.ballIsAttachedAtPlayer<11)){Game.oBallShotNotDopsed=true;			}
		}else{
			BallPosition.position = new Vector3(BallPosition.position.x, Game.BallPos.y, BallPosition.position.z);
			fAbschussYTemp = BallPosition.position.y;
		}
		if(fAbschussYTemp<Game.fBallRadius){fAbschussYTemp = Game.fBallRadius;}
		BallPosition.localPosition = new Vector3(0,0,0);
		Abschussposition.position = BallPosition.position;
		Abschussposition.LookAt(BallZielPunkt,Vector3.up);
		distance = Vector2.Distance(new Vector2(BallZielPunkt.position.x,BallZielPunkt.position.z) ,new Vector2(Abschussposition.position.x,Abschussposition.position.z));
		radius = distance/2;
		MakeBallSpeed();	
		t=0;
		lineY=0;
		fWegstreckeZuruckgelegt=0;
		inAir=true;
		firstDopser=false;
		Game.ballIsAttachedAtPlayer=-1;
	}
	
	//MakeBallRoll
	public void MakeBallRoll(){
		Abschussposition.position = new Vector3(Abschussposition.position.x, Game.fBallRadius, Abschussposition.position.z);
		fAbschussYTemp = Game.fBallRadius;
		Game.fShootballGoalieX = -999.8f;
		Game.fTorlienienX = -999.8f;
		BallZielPunkt.rotation = Game.Players[Game.ballIsAttachedAtPlayer].transform.rotation;
		BallZielPunkt.position = new Vector3(Abschussposition.position.x,0.025f,Abschussposition.position.z);
		BallZielPunkt.Translate(0,0,3);
		tempY = Game.fBallRadius;
		ShootBall(0.0001f, BallZielPunkt.position, -1, 10);
		Game.ShootTime = Time.time-0.5f;
		inAir=false;
		Game.ballIsAttachedAtPlayer = -1;
		Game.iPlayerSteuerbar[0]=-1; Game.iPlayerSteuerbar[1]=-1;
	}
	
	//MakeBallSpeed
	public void MakeBallSpeed(){
		// Height factor bands set speed from the base, e.g. base 25: factor 1 or more or below
		// 0.01 gives 14.3, up to 0.16 gives 37.5, up to 0.26 gives 31.25, anything else 25.
		if((fHeightFactor>=1f)||(fHeightFactor<0.01f)){
			fBallSpeedTemp =  fBallSpeed/1.75f;
		}else if(fHeightFactor<=0.16f){
			fBallSpeedTemp =  fBallSpeed*1.5f;
		}else if(fHeightFactor<=0.26f){
			fBallSpeedTemp =  fBallSpeed*1.25f;
		}else{
			fBallSpeedTemp =  fBallSpeed;
		}
	}
	
	//CalcBallAusPos
	public void CalcBallAusPos(){
		// Sideline out: restart on the sideline the ball left, at the midpoint z of the last two
		// frames. Otherwise on the goal line at the midpoint x, with a sound outside training when
		// within 1.75 goal half-widths.
		if(Mathf.Abs(Game.iBallAction)==10){
			Game.fBallPosAus = new Vector2(Game.vAus.x, (posBAK.z + BallPosition.position.z)/2);
			if(BallPosition.position.x<0){Game.fBallPosAus.x = -Game.fBallPosAus.x;}
		}else{
			Game.fBallPosAus = new Vector2(((posBAK.x + BallPosition.position.x)/2), Game.vAus.y);
			if(Game.iBallAction<0){Game.fBallPosAus.x = -Game.fBallPosAus.x;}
			if(!MenuGameVars.oTraining && (Mathf.Abs(Game.fBallPosAus.x)<Game.vGoalAussen.x*1.75f)){
				GetComponent<AudioSource>().PlayOneShot(SoundChanceVertan);
			}
		}
		GetComponent<Game>().MakeAusOrEcke();
	}
	
	//ResetBall
	public void ResetBall(Vector3 posit, bool zeroBall, bool removePlayer){
		if(zeroBall){
			Game.iBallAction=0;
			oBallImTor=false;
			inAir=false;
			Game.iPassInLauf = -1;
			Game.oHardShot =false;
			fBallSpeed=0;
		}
		Game.FireButtonHoldTime[0] = 0; Game.FireButtonHoldTime[1] = 0;
		Game.fShootballGoalieX = -999.8f;
		Game.fTorlienienX = -999.8f;
		fBallSpeedTemp=0;
		fWegstreckeZuruckgelegt=0;
		distance=0;
		radius=0;
		firstDopser=true;
		GetComponent<Game>().BallHitSomething();
		Abschussposition.position = posit;
		Abschussposition.position = new Vector3(Abschussposition.position.x, Game.fBallRadius, Abschussposition.position.z);
		BallPosition.localPosition = new Vector3(0,0,0);
		BallPosition.position = posit;
		BallPosition.position = new Vector3(BallPosition.position.x, Game.fBallRadius, BallPosition.position.z);
		if(removePlayer){Game.ballIsAttachedAtPlayer = -1;}
		Game.BallPos = posit;
	}
	
	//Ball Roll -> Kugelrotation
	void LateUpdate (){
		if((Game.ballIsAttachedAtPlayer!=0)&&(Game.ballIsAttachedAtPlayer!=11)){
			tempVec3 = BallPosition.position - posBAK;
			if(inAir){
				tempVec3 = new Vector3(tempVec3.z,0,-tempVec3.x) * (fHeightFactor+0.8f);
				Ball.transform.Rotate(tempVec3/circ*90);
			}else{
				tempVec3 = new Vector3(tempVec3.z,0,-tempVec3.x);
				Ball.transform.Rotate(tempVec3/circ*360);
			}
		}
	}

}
