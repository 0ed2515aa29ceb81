/*
 * Runs one footballer each frame, either as goalkeeper (whichJob 0) or as field player. Update
 * first picks an animation clip, then turns and moves the player toward ZielGo or by joystick.
 * Much of the state lives in the static Game class and is read per player index: who is
 * controlled, who holds the ball, the action code, tackle timers and the celebration flag.
 * ThrowIn, GraetscheFall and GoalieThrow are small state machines that step through their values
 * over several frames, and Update derives isAvailable from them. ResetPlayer sets clip speeds and
 * scale and clears cards, Eliminate parks or hides a player, and Reanimate shows it again.
 */
using UnityEngine;

[System.Serializable]
public class Player : MonoBehaviour {
	public int index;
	
	public Transform Fuss;
	public Transform Kopf;
	public Transform Direction;
	public Transform ZielShoot;
	
	/// <summary>
	/// Target on the ground plane: x is world x and y is world z. Behaviour code turns and walks
	/// toward it until it is within 0.02 units.
	/// </summary>
	public Vector2 ZielGo;
	public float speedRot = 10;
	public float speedRotGoalie = 10;
	public bool foundNearlyPosition;
	public bool foundPosition;
	public bool foundRotation;
	/// <summary>
	/// Random value in 0.5..0.9 added to the run2 clip speed in ResetPlayer, so players with equal
	/// laufStaerke still run at slightly different clip speeds.
	/// </summary>
	private float fAntiGleichschritt;
	/// <summary>
	/// Time.time deadline for the current phase of the GraetscheFall sequence. Each phase pushes it
	/// forward.
	/// </summary>
	private float fGraetscheFallAni;
	/// <summary>
	/// Time.time after which a ThrowIn value of 2 drops back to 0.
	/// </summary>
	private float fThrowInAni;
	
	public GameObject AnimModel;
	public GameObject RenderModel;
	public GameObject Shadow;
	public GameObject RenderHair;
	
	public int PosNumber;
	
	public bool hasYellow;
	public bool hasRed;
	
	public int ThrowIn;
	/// <summary>
	/// Current forward speed. Movement multiplies it by Game.timeDeltaTime, and the animation
	/// methods compare it with laufStaerke/1.5 to choose between idle and running.
	/// </summary>
	private float tempSpeed;
	public int GraetscheFall;
	
	public int whichJob = -1;
	
	public GameObject AbseitsObj;
	public GameObject GelbObj;
	public Material[] YellowRed;
	/// <summary>
	/// Last shown state of the offside marker, yellow card and red card. CheckBehavior touches
	/// renderers only when one of these differs from the live value.
	/// </summary>
	private bool[] AbseitsGelb = new bool[3];
	
	public int schussStaerke = 0;
	public int tacklingStaerke = 0;
	public int laufStaerke = 0;
	
	/// <summary>
	/// Ground distance to ZielGo, set by the behaviour methods. Update runs animation before
	/// behaviour, so the animation methods read last frame's value.
	/// </summary>
	private float distance;
	private Quaternion rotation;
	/// <summary>
	/// Speed-cap reduction that applies only while this player holds the ball, set in Update to
	/// laufStaerke/5.
	/// </summary>
	private float fSlowDown;
	/// <summary>
	/// Code of the clip last started. Comparing against it stops a crossfade from restarting every
	/// frame. ResetPlayer sets it to -1 so the next check starts a clip.
	/// </summary>
	private int aniBewegen = -1;
	/// <summary>
	/// Position at the start of this frame's Update, before any movement.
	/// </summary>
	public Vector3 PositionBAK;
	
	/// <summary>
	/// Sideways dive state: 0 means none, and -1 or 1 is the side. InitThrow sets it and
	/// CheckAnimationGoalie clears it.
	/// </summary>
	public int GoalieThrow;
	public float tempTimer;
	
	public bool isAvailable;
	
	/// <summary>
	/// A dive plays torw_links or torw_rechts and ends 0.9 s after InitThrow (tempTimer is 0.55 s
	/// ahead, plus 0.35 here). oGoalieAufmerksam is read before CheckBehaviorGoalie recomputes it,
	/// so it holds last frame's value.
	/// </summary>
	public void CheckAnimationGoalie() {
		if (GoalieThrow != 0) {
			if (aniBewegen != 9 && GoalieThrow == -1) {
				AnimModel.GetComponent<Animation>().CrossFade("torw_links");
				aniBewegen = 9;
			}
			
			if (aniBewegen != 10 && GoalieThrow == 1) {
				AnimModel.GetComponent<Animation>().CrossFade("torw_rechts");
				aniBewegen = 10;
			}
			
			if (tempTimer+0.35f < Time.time) GoalieThrow = 0;
		} else
		if (Game.iPlayerSteuerbar[0] != index) { 
			// Idle needs both a slow speed and a near target. For example, with laufStaerke 15
			// that means tempSpeed below 10 and distance below 2.
			if (tempSpeed < laufStaerke/1.5f && distance < 2) {
				if(aniBewegen != -2) AnimModel.GetComponent<Animation>().CrossFade("idle");
				aniBewegen = 2;
			} else {
				if(oGoalieAufmerksam) {
					if(aniBewegen != -11) AnimModel.GetComponent<Animation>().CrossFade("torw_walk");
					aniBewegen = 11;
				} else if(aniBewegen != -5) AnimModel.GetComponent<Animation>().CrossFade("run2");
				aniBewegen = 5;
			}
		}
	}
	
	
	/// <summary>
	/// Priority chain where the first matching case wins: throw-in, fall or slide, tackle pause,
	/// controlled player, celebration, standing near target, pass receiver, and otherwise run2.
	/// </summary>
	public void CheckAnimation() {
	
		if (ThrowIn != 0) {
			// ThrowIn -1 starts einwurf1, stamps Game.EinwurfTimer and moves to 1. This method
			// leaves 1 as it is, and ResetPlayer sets it back to 0. ThrowIn -2 starts einwurf2 and
			// moves to 2, which lasts 0.5 s.
			if (ThrowIn == -1) 
			if (aniBewegen != 4) {
				AnimModel.GetComponent<Animation>().Play("einwurf1");
				Game.EinwurfTimer = Time.time;
				aniBewegen = 4;
				ThrowIn = 1;
			}
			if (ThrowIn == -2) 
			if (aniBewegen != 12) {
				AnimModel.GetComponent<Animation>().Play("einwurf2");
				fThrowInAni = Time.time+0.5f;
				aniBewegen = 12;
				ThrowIn = 2;
			}
			if (ThrowIn == 2 && fThrowInAni < Time.time) ThrowIn = 0;
		} else 
		
		// GRAETSCHE / FALL
		if (GraetscheFall != 0) {
			// -1 plays fall for 0.75 s and 1 plays graetsche for 0.55 s. After that a get-up clip
			// runs for 0.95 s with GraetscheFall at 2, so neither start branch fires again. Then
			// idle follows and the state returns to 0.
			if (GraetscheFall == -1 && aniBewegen != 0) {
				AnimModel.GetComponent<Animation>().CrossFade("fall");
				fGraetscheFallAni = Time.time+0.75f;
				aniBewegen = 0;
			}
			if (GraetscheFall == 1 && aniBewegen != 13) {
				AnimModel.GetComponent<Animation>().CrossFade("graetsche");
				fGraetscheFallAni = Time.time+0.55f;
				aniBewegen = 13;
			}
			
			if (fGraetscheFallAni <= Time.time && aniBewegen != 6) {
				if (GraetscheFall < 0) {
					AnimModel.GetComponent<Animation>().CrossFade("standup");
				} else {
					// After a slide the target becomes the current spot, so once the player is up
					// the behaviour code does not run back to the old target.
					ZielGo = new Vector2(transform.position.x, transform.position.z);
					AnimModel.GetComponent<Animation>().CrossFade("graetschehoch");
				}
				fGraetscheFallAni = Time.time+0.95f;
				aniBewegen = 6;
				GraetscheFall = 2;
			}
			
			if (fGraetscheFallAni <= Time.time && aniBewegen == 6) {
				AnimModel.GetComponent<Animation>().CrossFade("idle");
				aniBewegen = 2;
				GraetscheFall = 0;
			}
		} else
		
		// Tackling 
		if (Game.iTacklingPlayerBallAbgenommen[index] > Time.time) {
			// iTacklingPlayerBallAbgenommen holds the time until which this player stands still.
			// WasTackled pushes it forward.
			if (aniBewegen != 2) AnimModel.GetComponent<Animation>().CrossFade("idle");
			aniBewegen = 2;
		} else
		if (Game.iPlayerSteuerbar[0] == index) { 
			// The controlled player stands idle when slow and either has no joystick input (a
			// negative angle) or is slowing to shoot, or when iExtraWait is positive.
			if (tempSpeed < laufStaerke/1.5f && (Game.JoystickDegrees < 0 || Game.oSlowDownToShoot) || Game.iExtraWait > 0) {
				if(aniBewegen != 2) AnimModel.GetComponent<Animation>().CrossFade("idle");
				aniBewegen = 2;
			} else {
				if(aniBewegen != 5) AnimModel.GetComponent<Animation>().CrossFade("run2");
				aniBewegen = 5;
			}
			
		} else
		// JUBEL
		if ( (index > 11 && Game.iTeamJubel == 2) || (index < 11 && Game.iTeamJubel == 1) || Game.iTeamJubel == index+100) { 
			// Team test by index: above 11 for value 2, below 11 for value 1, or a single player
			// when the value equals index+100.
			if (aniBewegen != 3) AnimModel.GetComponent<Animation>().CrossFade("jubel");
			aniBewegen = 3;
		} else
		if (tempSpeed < laufStaerke/1.5f && distance < 2) { 
			AnimModel.GetComponent<Animation>().CrossFade("idle");
			if(aniBewegen != 2) aniBewegen = 2;
		} else
		if (Game.iPassInLauf == index) {
			if (aniBewegen != 1) AnimModel.GetComponent<Animation>().CrossFade("run1");
			aniBewegen = 1;
		} else {
			if(aniBewegen != 5) AnimModel.GetComponent<Animation>().CrossFade("run2");
			aniBewegen = 5;
		}
	}
	
	public void ResetPlayer() {
		// Setting the tackle timer to now ends any pause at once.
		Game.iTacklingPlayerBallAbgenommen[index] = Time.time;
		fAntiGleichschritt = Random.Range(.5f, .9f);
		aniBewegen = -1;
		
		// Example: laufStaerke 15 and fPlayerSize 2.3 give 0.18, doubled to 0.36. An offset of 0.7
		// then makes run2 1.06, and run1 1.06/1.75 ≈ 0.61.
		float speed = laufStaerke*0.012f;
		if (Game.fPlayerSize < 2.1f) speed *= 3; else
		if (Game.fPlayerSize < 2.5f) speed *= 2;
		
		AnimModel.GetComponent<Animation>()["run2"].speed = speed;
		AnimModel.GetComponent<Animation>()["torw_links"].speed = 1.5f;
		AnimModel.GetComponent<Animation>()["torw_rechts"].speed = 1.5f;
		
		AnimModel.GetComponent<Animation>()["run2"].speed = AnimModel.GetComponent<Animation>()["run2"].speed + fAntiGleichschritt;
		AnimModel.GetComponent<Animation>()["run1"].speed = AnimModel.GetComponent<Animation>()["run2"].speed/1.75f;
		AbseitsGelb[0] = false;
		AbseitsGelb[1] = false;
		AbseitsGelb[2] = false;
		
		hasYellow = false;
		hasRed = false;
		GraetscheFall = 0;
		fGraetscheFallAni = 0;
		ThrowIn = 0;
		fThrowInAni = 0;
		
		AbseitsObj.GetComponent<Renderer>().enabled = false;
		GelbObj.GetComponent<Renderer>().enabled = false;
		// Width and depth follow fPlayerSize while height stays 1.85. The shadow is 1.25 times
		// wider.
		AnimModel.transform.localScale = new Vector3(Game.fPlayerSize, 1.85f, Game.fPlayerSize);
		Shadow.transform.localScale = new Vector3(Game.fPlayerSize*1.25f, 1, Game.fPlayerSize*1.25f);
	}
	
	
	/// <summary>
	/// Ignored while a dive is running. The goalie snaps to yaw 0 or 180 depending on which half of
	/// the field it is on.
	/// </summary>
	public void InitThrow(int direction) {
		if (GoalieThrow == 0) {
			tempTimer = Time.time+0.55f;
			// Moves iTempCounter off 2, the value CheckBehaviorGoalie needs before it calls this
			// method.
			Game.iTempCounter = 3;
			// Yaw 0 and 180 have opposite local x axes, so negating direction on the negative-z
			// half makes the same input slide the goalie toward the same world x side.
			if (transform.position.z < 0) {
				rotation.eulerAngles = new Vector3(rotation.eulerAngles.x, 0, rotation.eulerAngles.z);
				transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, 0, transform.rotation.eulerAngles.z);
				GoalieThrow = -direction;		
			} else {
				rotation.eulerAngles = new Vector3(rotation.eulerAngles.x, 180, rotation.eulerAngles.z);
				transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, 180, transform.rotation.eulerAngles.z);
				GoalieThrow = direction;
			}
		}
	}
	
	// Update is called once per frame
	public void Update () {
		// fSlowDown is refreshed every frame, before the behaviour code applies it to the speed
		// caps.
		if (Game.ballIsAttachedAtPlayer == index) fSlowDown = laufStaerke/5f; else fSlowDown = 0;
		PositionBAK = transform.position;
		
		if (whichJob == 0) {
			CheckAnimationGoalie();
			CheckBehaviorGoalie();
		} else {
			CheckAnimation();
			CheckBehavior();
		}
		// A player is unavailable while sent off, during a throw-in, or while falling or sliding.
		if (!hasRed && (ThrowIn == 0) && (GraetscheFall == 0)) isAvailable = true; else isAvailable = false;
	}
	
	bool o;
	/// <summary>
	/// Joystick angle after clamping to the arc the current mode allows.
	/// </summary>
	float fAimAngle;
	bool oGoalieAufmerksam;
	/// <summary>
	/// Four exclusive cases: dive in progress, controlled goalie, goalie holding the ball but not
	/// yet turned, and otherwise walking to ZielGo. oGoalieAufmerksam is cleared first and set
	/// again only by the walking case.
	/// </summary>
	public void CheckBehaviorGoalie() {
		oGoalieAufmerksam = false;
		
		if (GoalieThrow != 0) {
			// The goalie slides along local x during the first 0.55 s. ZielGo follows it so the
			// walking case does not pull the goalie back afterward.
			if (tempTimer > Time.time && index != Game.ballIsAttachedAtPlayer) {
				transform.Translate(GoalieThrow * Game.timeDeltaTime * Game.iGoalieSpeed, 0, 0); 
				ZielGo = new Vector2(transform.position.x, transform.position.z);
			}
		} else
		if (Game.iPlayerSteuerbar[0] == index) {
			// Joystick 225..315 dives with 1 and 45..135 with -1. Other angles do not dive.
			if (Game.iExtraWait == -5 && Game.iTempCounter == 2) {
				if (Game.JoystickDegrees > 225 && Game.JoystickDegrees < 315) InitThrow(1);
				if (Game.JoystickDegrees > 45 && Game.JoystickDegrees < 135) InitThrow(-1);
			} 
			if (Game.iExtraWait == 4 && Game.JoystickDegrees > -0.001f) { 
				fAimAngle = Game.JoystickDegrees;
				// With the ball at negative z the allowed arc wraps past 0 (300..360 and 0..60):
				// 250 becomes 300 and 100 becomes 60. At positive z it is 120..240.
				if (Game.BallPos.z < 0) {
					if (fAimAngle < 300 && fAimAngle > 180) fAimAngle = 300;	
					if (fAimAngle > 60 && fAimAngle <= 180) fAimAngle = 60;
				} else {
					if (fAimAngle < 120) fAimAngle = 120;
					if (fAimAngle > 240) fAimAngle = 240;
				}
			
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, fAimAngle, 0), Time.deltaTime*speedRotGoalie);
			} 
			if (Game.iExtraWait == 3 && Game.JoystickDegrees > -0.001f) { 
				fAimAngle = Game.JoystickDegrees;
				if (Game.BallPos.z < 0) {
					if (fAimAngle < 300 && fAimAngle > 180) fAimAngle = 300;	
					if (fAimAngle > 60 && fAimAngle <= 180) fAimAngle = 60;
				} else {
					if (fAimAngle < 120) fAimAngle = 120;
					if (fAimAngle > 240) fAimAngle = 240;
				}
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, fAimAngle, 0), Time.deltaTime*speedRotGoalie);
			} 					
			if (Game.iAction == 86 && Game.iExtraWait == 0 && GraetscheFall == 0) {
				// The look vector's z term is the negated position times 100, so the goalie faces
				// along z toward the other half. At (5, 0, -40) the vector (5, 0, 4000) is only
				// about 0.07° off +z.
				rotation = Quaternion.LookRotation(new Vector3(transform.position.x, 0, -transform.position.z*100));
				transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime*speedRotGoalie);
				CheckRotationFound();
			}
			if (Game.iAction == 30 && foundPosition) {
				rotation = Quaternion.LookRotation(new Vector3(Game.BallPos.x, 0, Game.BallPos.z)-transform.position);
				transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime*speedRotGoalie);
				CheckRotationFound();
			} 
		} else
		if (Game.ballIsAttachedAtPlayer == index && !foundRotation) { // und dreht sich noch
			ImmediatelyStop();
			foundPosition = true;
			foundNearlyPosition = true;
			rotation = Quaternion.LookRotation(new Vector3(transform.position.x, 0, -transform.position.z*100));
			transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime*speedRotGoalie);
			CheckRotationFound();
		} else {
			distance = Vector2.Distance(ZielGo, new Vector2(transform.position.x, transform.position.z));
			if (distance > 0.02f) {
				foundPosition = false;
				foundRotation = false;
				if (distance <= 1.5f) foundNearlyPosition = true; else foundNearlyPosition = false;
				if (Game.iAction < 100) {
					rotation = Quaternion.LookRotation(new Vector3(ZielGo.x, 0, ZielGo.y)-transform.position);
					transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime*speedRotGoalie);
					
					// Within 2 units speed scales with distance: at 1 unit it is 8. Farther away
					// it accelerates up to the cap.
					if (distance < 2) tempSpeed = distance/2*16; else
					if (aniBewegen == 3) {
						tempSpeed += laufStaerke*2 * Game.timeDeltaTime;
						if (tempSpeed > laufStaerke - fSlowDown) tempSpeed = laufStaerke - fSlowDown;
					}
					else {
						tempSpeed += 32 * Game.timeDeltaTime;
						if (tempSpeed > 16 - fSlowDown) tempSpeed = 16 - fSlowDown;
					}
				} else {
					// When iAction is 100 or more, the goalie near its goal line and inside the
					// post x counts as attentive. It then keeps facing outward instead of toward
					// the target.
					if (Mathf.Abs(transform.position.z)+0.15f > Game.vAus.y-Game.fGoalieTorabstand && Mathf.Abs(transform.position.x) < Game.vGoalAussen.x) {
						oGoalieAufmerksam = true;
						rotation = Quaternion.LookRotation(new Vector3(transform.position.x, 0, -transform.position.z*100));
					} else {
						rotation = Quaternion.LookRotation(new Vector3(ZielGo.x, 0, ZielGo.y)-transform.position);
					}
					transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime*speedRotGoalie);
					
					if (distance < 2) tempSpeed = distance/2*laufStaerke; else {
						tempSpeed += laufStaerke*2 * Game.timeDeltaTime;
						if (tempSpeed > laufStaerke - fSlowDown) tempSpeed = laufStaerke - fSlowDown;
					}
				
					// While sliding, speed falls in a straight line with the time left. With 0.55
					// s left and laufStaerke 15 it starts at 24.75 and reaches 0.
					if (aniBewegen == 13) tempSpeed = (fGraetscheFallAni - Time.time)*laufStaerke*3;
				}
				
				
				// An attentive goalie steps along world axes without turning (z at tempSpeed/1.9
				// and x at tempSpeed/1.5), and each axis stops exactly at the target. Otherwise it
				// moves forward along its facing, never backward.
				if (oGoalieAufmerksam) {
					Vector3 pos = transform.position;
					if (ZielGo.y < pos.z) {
						pos.z -= Mathf.Abs(tempSpeed/1.9f * Game.timeDeltaTime);
						if (ZielGo.y > pos.z) pos.z = ZielGo.y;
					} else {
						pos.z += Mathf.Abs(tempSpeed/1.9f * Game.timeDeltaTime);
						if (ZielGo.y < pos.z) pos.z = ZielGo.y;
					}
					if (ZielGo.x < pos.x) {
						pos.x -= Mathf.Abs(tempSpeed/1.5f * Game.timeDeltaTime);
						if (ZielGo.x > pos.x) pos.x = ZielGo.x;
					} else {
						pos.x += Mathf.Abs(tempSpeed/1.5f * Game.timeDeltaTime);
						if (ZielGo.x < pos.x) pos.x = ZielGo.x;
					}
					transform.position = pos;
				} else
					transform.Translate(0, 0, Mathf.Abs(tempSpeed * Game.timeDeltaTime));
				} else {
				// Once arrived it stops, faces the ball for some action codes and otherwise faces
				// outward.
				foundNearlyPosition = true;
				foundPosition = true;
				tempSpeed = 0;
				if (Game.iAction > 1) {
					// Code 90 faces the ball only when the goalie is more than 12 units inside the
					// line at vAus.y.
					if (Game.iAction == 30) rotation = Quaternion.LookRotation(new Vector3(Game.BallPos.x, 0, Game.BallPos.z)-transform.position); else
					if (Game.iAction == 90 && Mathf.Abs(transform.position.z) < Game.vAus.y-12) rotation = Quaternion.LookRotation(new Vector3(Game.BallPos.x, 0, Game.BallPos.z)-transform.position); 
						else rotation = Quaternion.LookRotation(new Vector3(transform.position.x, 0, -transform.position.z*100));
				} else 
					rotation = Quaternion.LookRotation(new Vector3(transform.position.x, 0, -transform.position.z*100));
				transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime*speedRotGoalie);
				CheckRotationFound();
			}
		}
	}
	
	/// <summary>
	/// Updates markers first, then runs either joystick control for the controlled player or target
	/// following for the rest.
	/// </summary>
	public void CheckBehavior() {
		if (AbseitsGelb[0] != Game.oPlayerInAbseits[index]) {
			AbseitsGelb[0] = Game.oPlayerInAbseits[index];
			if(AbseitsGelb[0]) AbseitsObj.GetComponent<Renderer>().enabled = true; else AbseitsObj.GetComponent<Renderer>().enabled = false;
		}
		
		if (AbseitsGelb[1] != hasYellow) {
			AbseitsGelb[1] = hasYellow;
			// The material is set on every change before visibility is decided.
			GelbObj.GetComponent<Renderer>().material = YellowRed[0];
			if(AbseitsGelb[1]) GelbObj.GetComponent<Renderer>().enabled = true; else GelbObj.GetComponent<Renderer>().enabled = false;
		}
		
		if (AbseitsGelb[2] != hasRed) {
			AbseitsGelb[2] = hasRed;
			GelbObj.GetComponent<Renderer>().material = YellowRed[1];
			if(AbseitsGelb[2]) GelbObj.GetComponent<Renderer>().enabled = true; else GelbObj.GetComponent<Renderer>().enabled = false;
		}
	
		if (Game.iPlayerSteuerbar[0] == index) {
			// Goaltricks
			if (Game.ballIsAttachedAtPlayer == index) {
				// Goal bearing minus current yaw, kept in -180..180. A player at x 0 facing yaw 0
				// toward a goal at +z gets 360, which is not above 360 but is above 180, giving 0.
				// The value is -999 when the player does not hold the ball.
				Game.fAnglePlayerToGoal = 360f+GetAngleDeg(Game.vAus.y * Game.iPlayerDirectionUp - transform.position.z, -transform.position.x)-transform.eulerAngles.y;
				if (Game.fAnglePlayerToGoal > 360f) Game.fAnglePlayerToGoal -= 360f;
				if (Game.fAnglePlayerToGoal > 180f) Game.fAnglePlayerToGoal -= 360f;
			} else 
				Game.fAnglePlayerToGoal = -999f;
			
			if (Game.iExtraWait == 0) { 
				// AutoDirection
				if (Game.JoystickDegrees >= 0) {
					// A non-negative JoystickDegrees means input. With no input, a player holding
					// the ball turns toward the goal center: within 35° anywhere, or within 65° in
					// field position 10 or 1, depending on the attack direction.
					if (Game.JoystickDegrees != transform.eulerAngles.y)
						transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, Game.JoystickDegrees, 0), Time.deltaTime*speedRot);
				} else
				if (Game.ballIsAttachedAtPlayer == index) 
				if (
					(Mathf.Abs(Game.fAnglePlayerToGoal) < 35f)
				 || ((Mathf.Abs(Game.fAnglePlayerToGoal) < 65f) 
				 && ( (Game.iPlayerDirectionUp < 0 && Game.BallFeldPos == 10) 
				 || (Game.iPlayerDirectionUp > 0 && Game.BallFeldPos == 1))) 
				 ) {
					rotation = Quaternion.LookRotation(new Vector3(0, 0, Game.vAus.y*Game.iPlayerDirectionUp)-transform.position);
					transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime*speedRot);
				} 
			} else
			if (Game.iExtraWait == 1 && Game.JoystickDegrees > -0.001f) { 
				// Ball at negative x limits aim to 10..170, otherwise to 190..350. This mode turns
				// at double speed.
				fAimAngle = Game.JoystickDegrees;
				if (Game.BallPos.x < 0) {
					if (fAimAngle < 10) fAimAngle = 10;	
					if (fAimAngle > 170) fAimAngle = 170;
				} else {
					if (fAimAngle < 190) fAimAngle = 190;
					if (fAimAngle > 350) fAimAngle = 350;
				}
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, fAimAngle, 0), Time.deltaTime*speedRot*2);
			} else
			
			if (Game.iExtraWait == 2 && Game.JoystickDegrees > -0.001f) { 
				// This mode aims freely with no clamp.
				fAimAngle = Game.JoystickDegrees;
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, fAimAngle, 0), Time.deltaTime*speedRot);
			} else 
			
			if (Game.iExtraWait == 5 && Game.JoystickDegrees > -0.001f) { 
				// Ball at positive z allows 345..360 and 0..15, otherwise 165..195.
				fAimAngle = Game.JoystickDegrees;
				if (Game.BallPos.z > 0) {
					if (fAimAngle < 345 && fAimAngle > 180) fAimAngle = 345;	
					if (fAimAngle > 15 && fAimAngle <= 180) fAimAngle = 15;
				} else {
					if (fAimAngle < 165) fAimAngle = 165;
					if (fAimAngle > 195) fAimAngle = 195;
				}
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, fAimAngle, 0), Time.deltaTime*speedRot*2);
			} else 
			if (Game.iExtraWait == 6 && Game.JoystickDegrees > -0.001f) { 
				fAimAngle = Game.JoystickDegrees;
				int minAngle = 0;
				int maxAngle = 0;
				// Each quadrant of the ball position allows a 70-degree arc pointing inward. If a
				// ball coordinate is exactly 0, minAngle and maxAngle stay 0 and every angle is clamped to 0.
				if (Game.BallPos.x > 0 && Game.BallPos.z > 0) {
					minAngle = 190;
					maxAngle = 260;
				} else 
				if (Game.BallPos.x < 0 && Game.BallPos.z > 0) {
					minAngle = 100;
					maxAngle = 170;
				} else 
				if (Game.BallPos.x > 0 && Game.BallPos.z < 0) {
					minAngle = 280;
					maxAngle = 350;
				} else 
				if (Game.BallPos.x < 0 && Game.BallPos.z < 0) {
					minAngle = 10;
					maxAngle = 80;
				}
				if (fAimAngle > maxAngle) fAimAngle = maxAngle;	
				if (fAimAngle < minAngle) fAimAngle = minAngle;
				
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, fAimAngle, 0), Time.deltaTime*speedRot*2);
			}
			
			// Movement
			if (Game.JoystickDegrees >= 0) {
				// Speed rises by 2×laufStaerke per second up to laufStaerke minus fSlowDown. For
				// example, laufStaerke 15 with the ball gives a cap of 12, reached from standstill
				// in 0.4 s.
				if (Game.ballIsAttachedAtPlayer != index || (Game.ballIsAttachedAtPlayer == index && !Game.oSlowDownToShoot && Game.iExtraWait==0)) {
					tempSpeed += laufStaerke*2  * Game.timeDeltaTime;
					if (tempSpeed > laufStaerke - fSlowDown) tempSpeed = laufStaerke - fSlowDown;
				} else {
					// Braking is twice as fast unless slowing to shoot, and speed never goes below
					// 0.
					if (Game.oSlowDownToShoot) tempSpeed -= laufStaerke*2  * Game.timeDeltaTime;
					else tempSpeed -= laufStaerke*4  * Game.timeDeltaTime;
					if (tempSpeed < 0) tempSpeed = 0;
				}
			} else {
				if (Game.oSlowDownToShoot) tempSpeed -= laufStaerke*2  * Game.timeDeltaTime;
				else tempSpeed -= laufStaerke*4  * Game.timeDeltaTime;
				if (tempSpeed < 0) tempSpeed = 0;
			}
			
			// Movement halts only when both a tackle pause is running and iAction is 100.
			if (Game.iTacklingPlayerBallAbgenommen[index] <= Time.time || Game.iAction != 100) {
				transform.Translate(0, 0, Mathf.Abs(tempSpeed * Game.timeDeltaTime));
				CheckOnField();
			} else tempSpeed = 0;
		} else {
			
			distance = Vector2.Distance(ZielGo, new Vector2(transform.position.x, transform.position.z));
			// Non-controlled players walk to ZielGo the same way as the goalie's walking case, but
			// always turn to face the target.
			if (distance > 0.02f) {
				foundPosition = false;
				foundRotation = false;
				
				
				
				if (distance <= 1.5f) foundNearlyPosition = true; else foundNearlyPosition = false;
				rotation = Quaternion.LookRotation(new Vector3(ZielGo.x, 0, ZielGo.y)-transform.position);
				transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime*speedRot);
				
				if(Game.iAction < 100) {
					if (distance < 2) tempSpeed = distance/2*16; else
					if (aniBewegen == 3) {
						tempSpeed += laufStaerke*2 * Game.timeDeltaTime;
						if (tempSpeed > laufStaerke - fSlowDown) tempSpeed = laufStaerke - fSlowDown;
					}
					else {
						tempSpeed += 32 * Game.timeDeltaTime;
						if (tempSpeed > 16 - fSlowDown) tempSpeed = 16 - fSlowDown;
					}
				} else {
					if (distance < 2) tempSpeed = distance/2*laufStaerke; else {
						tempSpeed += laufStaerke*2 * Game.timeDeltaTime;
						// laufStaerke/2 is integer division, so 15 gives a pass-receiver cap of 7
						// before fSlowDown.
						if (Game.iPassInLauf == index) {
							if(tempSpeed >= laufStaerke/2 - fSlowDown) tempSpeed = laufStaerke/2 - fSlowDown;
						} else  {
							if(tempSpeed >= laufStaerke - fSlowDown) tempSpeed = laufStaerke - fSlowDown;
						}
						
					}
		
					if (aniBewegen == 13) tempSpeed = (fGraetscheFallAni - Time.time)*laufStaerke*3;
				}
				
	 			// A tackle pause freezes the player and zeroes its speed.
	 			if (Game.iTacklingPlayerBallAbgenommen[index] <= Time.time) transform.Translate(0, 0, Mathf.Abs(tempSpeed * Game.timeDeltaTime)); else tempSpeed = 0;
			} else {
				foundNearlyPosition = true;
				foundPosition = true;
				tempSpeed = 0;
				// A player falling or sliding keeps its facing.
				if (GraetscheFall == 0) {
					if (Game.iAction > 1) rotation = Quaternion.LookRotation(new Vector3(Game.BallPos.x, 0, Game.BallPos.z)-transform.position); else rotation = Quaternion.LookRotation(new Vector3(transform.position.x, 0, -transform.position.z*100));
					transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime*speedRot);
					CheckRotationFound();
				}
			}
		}
	}
	
	public void CheckOnField() {
		// Clamps to 2 units beyond the bounds in vAus, only while iAction is 100. A sent-off
		// player is parked at -1000 and is skipped.
		if (!hasRed && Game.iAction == 100) {
			Vector3 pos = transform.position;
			if (pos.x > Game.vAus.x + 2) pos.x = Game.vAus.x + 2;
			if (pos.x < -Game.vAus.x -2) pos.x = -Game.vAus.x -2;
			if (pos.z > Game.vAus.y + 2) pos.z = Game.vAus.y + 2;
			if (pos.z < -Game.vAus.y -2) pos.z = -Game.vAus.y -2;
			transform.position = pos;
		}
	}
	
	public void Behinderung(float f) { 	// Wird bei Schuss/Pass vom Gegner aufgerufen
		// Lowers speed but never raises it. With f 2 and laufStaerke 15 the cap is 7.5 minus
		// fSlowDown.
		if (tempSpeed > laufStaerke/f - fSlowDown) tempSpeed = laufStaerke/f - fSlowDown;
	}
	
	public void WasTackled() {
		tempSpeed = 0;
		// Index below 11 pauses for 0.35 s, any other index for Game.fTacklePause.
		if (index<11)Game.iTacklingPlayerBallAbgenommen[index] = Time.time+0.35f; else Game.iTacklingPlayerBallAbgenommen[index] = Time.time+Game.fTacklePause;
	}
	
	public void ImmediatelyStop() {
		// Targeting the current spot makes the next distance check read 0, so the player counts as
		// arrived.
		ZielGo = new Vector2(transform.position.x, transform.position.z);
		tempSpeed = 0;
	}
	
  public void CheckRotationFound() {
  // Compares the yaw of the rotation field with the current yaw, taking the shorter way round: 350
  // against 10 gives 340, turned into 20. The turn counts as found within 3°.
  float fAngleDiff = Mathf.Abs(rotation.eulerAngles.y-transform.rotation.eulerAngles.y);
   if (fAngleDiff >=180) fAngleDiff = 360- fAngleDiff;
   if (fAngleDiff <= 3)
      foundRotation = true;  else 
       foundRotation = false;
  }
  
  	public void Eliminate(bool full) {
  		// Target and position both move to -1000, so target following keeps the player there.
  		ZielGo = new Vector2(-1000, -1000);
		transform.position = new Vector3(ZielGo.x, 0, ZielGo.y);
		// full also marks red, hides the models and disables this component, which stops Update.
		// Without full the player is only moved.
		if (full) {
			hasRed = true;
			GraetscheFall = 0;
			foundNearlyPosition = true;
			foundPosition = true;
			foundRotation = true;
			RenderModel.GetComponent<Renderer>().enabled = false;
			RenderHair.GetComponent<Renderer>().enabled = false;
			enabled = false;
		}
	}
	
	public void Reanimate() {
		hasYellow = false;
		hasRed = false;
		GraetscheFall = 0;
		foundNearlyPosition = false;
		foundPosition = false;
		foundRotation = false;
		RenderModel.GetComponent<Renderer>().enabled = true;
		RenderHair.GetComponent<Renderer>().enabled = true;
		// A fresh target at the current spot stops the player from walking to a stale target.
		ZielGo = new Vector2(transform.position.x, transform.position.z);
		enabled = true;
	}
	
	/// <summary>
	/// Returns the bearing of (u, v) in 0..360, measured from +u toward +v. u -1 and v 1 give
	/// atan(-1) = -45, plus 180 = 135. u 1 and v -1 give -45 + 360 = 315. A zero vector gives 0.
	/// </summary>
	public float GetAngleDeg(float u, float v) {
		// Normalizing keeps the v/u ratio and only matters for the exact zero tests below.
		float fAngleDiff = Mathf.Sqrt(u*u+v*v);
		if (fAngleDiff != 0) {
			u *= 1/fAngleDiff;
			v *= 1/fAngleDiff;
		}
		if (u==0 && v>0) fAngleDiff = 90; else
		if (u==0 && v<0) fAngleDiff = 270; else
		if (u==0 && v==0) fAngleDiff = 0; else
		fAngleDiff = 180/Mathf.PI*Mathf.Atan(v/u);
		if (u<0) fAngleDiff += 180;
		if (u>0 && v<0) fAngleDiff += 360;
		return fAngleDiff;
	} // end GetAngleDeg(u,v)
}
