using UnityEngine;


[System.Serializable]
public class JoystickTouchpadOwn : MonoBehaviour {
	
	/// <summary>
	/// The default screen calc x//  y.
	/// 
	/// </summary>
public
	  int DefaultScreenCalcX;
	public int DefaultScreenCalcY;
	//To calculate the surface of the touchpad or of the buttons
	/// <summary>
	/// Signals if touchpadmode (isthis true), or "joystick-mode", and if joystick.
	public
	bool touchPad;
	/// is fixed is set to true, then the joystick will stay here. AreaIfNotFixed and ButtonArea will be invaild.
	/// is not fixed is set to false, than the joystick will jump with the touch position left bottom around. The variables JoystickAreaIfNotFixed and JoystickButtonArea are valid and needed.
	/// </summary>
	public
	bool isFixed;
	/// <summary>
	/// JoystickAreaIfNotFixed is the area of the touchpad, the first finger can touch that will activate the joystick
	public
	Vector4 JoystickAreaIfNotFixed;
	/// <summary>
	/// only for joystick. JoystickButtonArea is the area of the joysticbutton on the screen. Unneeded if touchpad.
	public
	Vector4 JoystickButtonArea;
	/// <summary>
	/// JoystickPic is the GUI-Texture for the Joystick. It gets flipped when it should.
	public
	 GUITexture JoystickPic;
	/// <summary>
	/// Ways4//  and 8 are special Ways for the StickDegrees. They only occur if both are false- then from 0°-359° a integer will be as value.
	public
	bool Ways4;
	public bool Ways8;
	/// <summary>
	/// deadeye is the radius of the joysticks dead eye to ignore to guarantee that a joysick in no-touch position is actually no touch position
	/// It must be lower than the thing JoystickSettings shows as sensitivity. If not, the player would need too much turn to really change his look.
	/// deadEyeFactor gives a percantage radius of the JoystickPic's half with, so it would be 50% would be the border of the pic itself, if JoystickSettings sensitivity would be below each to make it possible to 
	/// really translate a radius beavor this is reached, this dead radius is intrododuced
	/// </summary>
	public float deadEyeFactor = 0.25f;
	/// <summary>
	/// allow flip is true, if the stick and FireButtons can be flipped.
	public
	bool allowFlip;
	/// <summary>
	/// orient.
	/// </summary>
	public
	GUITexture OrientButton;
	/// <summary>
	/// orient button radius.
	/// </summary>
	public
	int OrientButtonRadius = 40;
	/// <summary>
	/// firebuttons.
	/// </summary>
	public
	GUITexture[] FireButton;
	/// <summary>
	/// firebutton radius.
	/// </summary>
	public
	 int[] FireButtonRadius;
	/// <summary>
	/// blind firebuttons. FireButtonBlind gets 4 Points for the rectangular fire buttons.
	/// </summary>
	public
	Vector4[] FireButtonBlind;
	/// <summary>
	/// FireButtonBlindAlsoFlipSides is only availible in flipped mode. If so, then the buttons switch sides in flipped mode.
	public
	 bool[] FireButtonBlindAlsoFlipSides;
	/// <summary>
	/// The switch texture enable signals if there are textures that differ with picture to show, ony works with fire buttons
	public
	 bool switchTextureEnabled;
	/// <summary>
	/// The switch texture pic is the picture to use after switching.
	public
	Texture[] FireButtonSwitchTexture;
	/// Marker if touched on the firebutton
	private bool[] FireButtonTEMPTouched;
	/// Marker if touched on the firebutton
	private bool[] FireButtonBlindTEMPTouched;
	/// how much firebuttons there are
	private int amountOfFireButtons;
	/// /// how much firebuttons there are
	private int amountOfFireButtonsBlind;
	/// Last textureswitch received
	private int switchTextureTo = -1;
	/// Min and Max Vectors for Stick Area
	private int StickAreaMinX;
	private int StickAreaMinY;
	private int StickAreaMaxX;
	private int StickAreaMaxY;
	/// Min and Max Vectors for Stick Button Area
	private int StickButtonAreaMinX;
	private int StickButtonAreaMinY;
	private int StickButtonAreaMaxX;
	private int StickButtonAreaMaxY;
	private int fingersOnPad;
	/// Size of the Joystick, if it has actually have to be, because the joystick is assigned by the pic diverse from that version
	private Vector2 JoySize;
	/// Half Size of the Joystick, if it has actually have to be, because the joystick is assigned by the pic diverse from that version
	private Vector2 JoySizeHalf;
	/// Just two floats, so no need to aquire new when time is needed. GC! Safes calculations.
	private float JoyDegs;
	/// if the joystick area has been touched by someone. If joystick area has been touched it can be deactivated any time, so
	/// we have to look extra if someone touches the joystick's area.... Via Booleans.
	private bool JoystickAreaTouched;
	/// Deadeye radius is JoySizeHalf.x*deadEyeFactor, that means it uses horzontal values, not vertical
	/// It is the radius for the joystick to stay at the deadzone
	private float deadEyeRadius = 0.1f;
	/// if there is an orient button, if not, hasOrientButton = false
	private bool hasOrientButton;
	/// <summary>
	/// needed variables and lists!
	/// </summary>
	private Vector2 OrientZeroPos;
	private Vector2 OriButSize;
	private Vector2 OriButSizeHalf;
	private Vector2 OriButPos;
	private Vector2[] FireButtonPos;
	private Vector2 JoyPos;
	//THE MOST IMPORTANT VARIABLES: FACTORS FOR TRANSLATING VALUES  REGARDING THE DEFAULT SCREEN
	private Vector2 ScreenFactor;
	private int tempArea;
	private bool JoystickLeft;
	private float JoystickSize;

	/// <summary>
	/// Awake this instance.
	/// </summary>
	public void Awake () {
		
		//Desktop code below
		if (MenuGameVars.oMobile == false) {
			
			// On desktop the object is deactivated at once, so Start and Update never run before
			// Destroy takes effect.
			gameObject.SetActive(false);
			Destroy(gameObject);
			
		} else {
			DefaultScreenCalcX = MenuGameVars.DefaultScreenX;
			DefaultScreenCalcY = MenuGameVars.DefaultScreenY;
			
			//Calculate ScreenFactors!
			ScreenFactor.x = Screen.width;
			// Screen size divided by the default layout size. Example: 1920 / 960 gives 2 on x.
			ScreenFactor.x /=  DefaultScreenCalcX;
		
			ScreenFactor.y = Screen.height;
			
			ScreenFactor.y /=  DefaultScreenCalcY;
			
			Ways8=false;
			
			Ways4=false;
			
			//Get "CONTROLS" - joystick only gets one position, touchpad allows top right/bottom right
				
			
			//Joytick / Mouse / Keys
			if(MenuGameVars.iKeyMouseJoy==0){ 
				JoystickLeft=false;
				JoystickSize=0.65f;
				
			} else if(MenuGameVars.iKeyMouseJoy==1){ 
				JoystickLeft=true;
				JoystickSize=0.65f;
			} else if(MenuGameVars.iKeyMouseJoy==2){ 
				JoystickLeft=false;
				JoystickSize=1;
			} else { 
				JoystickLeft=true;
				JoystickSize=1;
			}
			
		}
	}
	
	
	

	/// <summary>
	/// Start this instance.
	/// </summary>
	public void Start () {
		
		
		if (OrientButton)
			hasOrientButton = true;
		else
			hasOrientButton = false;
		
		int i,j;
		
		
		
		amountOfFireButtons = FireButton.Length;
		amountOfFireButtonsBlind = FireButtonBlind.Length;
		
		// In one-button mode round buttons 0 and 1 are hidden, and all configured blind areas are
		// used. Otherwise exactly 3 blind areas are used, so FireButtonBlind needs at least 3
		// entries.
		if(MenuGameVars.oOneButton){
			amountOfFireButtons = 0;
			FireButton[0].enabled=false;
			FireButton[1].enabled=false;
			
		} else {
			
			// Index 2 of the blind buttons is the pause tap area; Escape goes through MobileInGameMenuEscapeInGame.
			amountOfFireButtonsBlind = 3;
		
			
		}
		
		/// Dimension Fire Buttons also
		if (amountOfFireButtons >0) {
			Game.FireButtonTouched = new bool[amountOfFireButtons];
			FireButtonTEMPTouched = new bool[amountOfFireButtons];
			FireButtonPos = new Vector2[amountOfFireButtons];
			Game.FireButtonHoldTime = new float[amountOfFireButtons];
		}
		
		/// Dimension Fire Buttons Blind also
		
		if (amountOfFireButtonsBlind >0) {
			Game.FireButtonBlindTouched = new bool[amountOfFireButtonsBlind];
			FireButtonBlindTEMPTouched = new bool[amountOfFireButtonsBlind];
			Game.FireButtonBlindHoldTime = new float[amountOfFireButtonsBlind];
		}
		
		
		
		/// Set Everything relating to joystick or arrows - everything called "JoystickPic"
		
		Rect joyInset;
		Rect orientInset;
		Rect fireInset;
		
		// All sizes scale by the larger of the two screen factors, so the round buttons stay
		// round. JoystickSize (0.65 or 1) shrinks them further.
		if (ScreenFactor.x>=ScreenFactor.y) {
			joyInset = JoystickPic.pixelInset;
			joyInset.width *= (ScreenFactor.x*JoystickSize);
			joyInset.height *= (ScreenFactor.x*JoystickSize);
			// Items in the right half of the default layout are anchored to the right screen edge.
			// Their distance from that edge is scaled instead of their x. Example: default width
			// 800, x = 700, factor 1.5, size 1 gives Screen.width - 150.
			if (joyInset.x > DefaultScreenCalcX/2)
				joyInset.x = Screen.width - (DefaultScreenCalcX - joyInset.x)* ScreenFactor.x * JoystickSize;
			else
				joyInset.x *= (ScreenFactor.x*JoystickSize);
			
			
			joyInset.y *= (ScreenFactor.x*JoystickSize);
			JoystickPic.pixelInset = joyInset;
			
			if (hasOrientButton) {
				orientInset = OrientButton.pixelInset;
				orientInset.width *= (ScreenFactor.x*JoystickSize);
				orientInset.height *= (ScreenFactor.x*JoystickSize);
				OrientButton.pixelInset = orientInset;
			}
			// OrientButtonRadius and FireButtonRadius are scaled in place. Start must therefore
			// run only once, or the radii grow again.
			OrientButtonRadius = Mathf.RoundToInt(OrientButtonRadius*(ScreenFactor.x*JoystickSize));
			
		
			if (amountOfFireButtons >0) {
				for ( j =0; j<amountOfFireButtons;j++) {
					// Only this branch applies the switch texture at start.
					if(switchTextureEnabled)
						FireButton[j].texture = (FireButtonSwitchTexture[j]);
					fireInset = FireButton[j].pixelInset;
					fireInset.width *= (ScreenFactor.x*JoystickSize);
					fireInset.height *= (ScreenFactor.x*JoystickSize);
					if (fireInset.x > DefaultScreenCalcX/2)
						fireInset.x = Screen.width - (DefaultScreenCalcX - fireInset.x)* ScreenFactor.x * JoystickSize;
					else
						fireInset.x *= (ScreenFactor.x*JoystickSize);
					fireInset.y *= (ScreenFactor.x*JoystickSize);
					FireButton[j].pixelInset = fireInset;
					
					/// Mark FireButtonRadius as changed
					FireButtonRadius[j] = Mathf.RoundToInt(FireButtonRadius[j]*(ScreenFactor.x*JoystickSize));
					Game.FireButtonTouched[j] = false;
				}
			}
		} else {
			joyInset = JoystickPic.pixelInset;
			joyInset.width *= (ScreenFactor.y*JoystickSize);
			joyInset.height *= (ScreenFactor.y*JoystickSize);
			if (joyInset.x > DefaultScreenCalcX/2)
				joyInset.x = Screen.width - (DefaultScreenCalcX - joyInset.x)* ScreenFactor.y * JoystickSize;
			else
				joyInset.x *= (ScreenFactor.y*JoystickSize);
			joyInset.y *=  (ScreenFactor.y*JoystickSize);
			JoystickPic.pixelInset = joyInset;
			
			
			if (hasOrientButton) {
				orientInset = OrientButton.pixelInset;
				orientInset.width *= (ScreenFactor.y*JoystickSize);
				orientInset.height *= (ScreenFactor.y*JoystickSize);
				OrientButton.pixelInset = orientInset;
			}
			OrientButtonRadius = Mathf.RoundToInt(OrientButtonRadius*(ScreenFactor.y*JoystickSize));
			
		
			if (amountOfFireButtons >0) {
				
				
				for ( j =0; j<amountOfFireButtons;j++) {
					
					fireInset = FireButton[j].pixelInset;
					fireInset.width *= (ScreenFactor.y*JoystickSize);
					fireInset.height *= (ScreenFactor.y*JoystickSize);
					if (fireInset.x > DefaultScreenCalcX/2)
						fireInset.x = Screen.width - (DefaultScreenCalcX - fireInset.x)* ScreenFactor.y * JoystickSize;
					else
					fireInset.x *= (ScreenFactor.y*JoystickSize);
					fireInset.y *= (ScreenFactor.y*JoystickSize);
					FireButton[j].pixelInset = fireInset;
					/// Mark FireButtonRadius as changed
					FireButtonRadius[j] = Mathf.RoundToInt(FireButtonRadius[j]*(ScreenFactor.y*JoystickSize));
				}
			}
		}
		
		
		
		///Get Hardcoded values, so that filling Stick Areas and FireButtonBlind Areas is possible!!!
		/// PART 1: FIXED JOYSTICK AREA, BUTTON AREA
		
		

		StickAreaMinX = (int)(JoystickAreaIfNotFixed.x*ScreenFactor.x);
		StickAreaMinY = (int)(JoystickAreaIfNotFixed.y*ScreenFactor.y);
		StickAreaMaxX = (int)(JoystickAreaIfNotFixed.z*ScreenFactor.x);
		StickAreaMaxY = (int)(JoystickAreaIfNotFixed.w*ScreenFactor.y);
		
		StickButtonAreaMinX = (int)(JoystickButtonArea.x*ScreenFactor.x);
		StickButtonAreaMinY = (int)(JoystickButtonArea.y*ScreenFactor.y);
		StickButtonAreaMaxX = (int)(JoystickButtonArea.z*ScreenFactor.x);
		StickButtonAreaMaxY = (int)(JoystickButtonArea.w*ScreenFactor.y);
		
		///PART 2: Blind Fire Buttons
		
			
		if (amountOfFireButtonsBlind >0) {
			for ( j =0; j<amountOfFireButtonsBlind;j++) {
				
				FireButtonBlind[j].x = (FireButtonBlind[j].x)*ScreenFactor.x;
				FireButtonBlind[j].y = (FireButtonBlind[j].y)*ScreenFactor.y;
				FireButtonBlind[j].z = (FireButtonBlind[j].z)*ScreenFactor.x;
				FireButtonBlind[j].w = (FireButtonBlind[j].w)*ScreenFactor.y;
				Game.FireButtonBlindTouched[j] = false;
				
			}
		}
		
		/// PART 3 HARDCODED AXIS-DEPENDED POSITIONS
		
		
		if (allowFlip && !JoystickLeft) {
			FlipStick();
		}
		
		if (amountOfFireButtons >0) {
			for ( i =0; i<amountOfFireButtons;i++) {
				//Warning: Everything Here depends on the axis! Call in start after setting"allowFlip"
				
				FireButtonPos[i].x = FireButton[i].pixelInset.x + FireButton[i].pixelInset.width/2;
				FireButtonPos[i].y = FireButton[i].pixelInset.y + FireButton[i].pixelInset.height/2;
				
			}
		}
		
		///Set the sizes of the Joystick (= half size), after setting the widths
		JoySize.x = JoystickPic.pixelInset.width;
		JoySize.y = JoystickPic.pixelInset.height;
		
		JoySizeHalf.x = JoystickPic.pixelInset.width/2;
		JoySizeHalf.y = JoystickPic.pixelInset.height/2;
		
		JoyPos.x = JoystickPic.pixelInset.x + JoySizeHalf.x;
		JoyPos.y = JoystickPic.pixelInset.y + JoySizeHalf.y;
		
		if (hasOrientButton) {
			OriButSize.x = OrientButton.pixelInset.width;
			OriButSize.y = OrientButton.pixelInset.height;
			//OriginalZeroPos is center
			
			//to make the Button be in the center of the stick first subtract half its size.
			
			
			OriButPos.x = OrientButton.pixelInset.x	;
			OriButPos.y = OrientButton.pixelInset.y;

				OriButSizeHalf.x = OrientButton.pixelInset.width/2;
			OriButSizeHalf.y = OrientButton.pixelInset.height/2;
			
			ResetOrientButton();
		}
		
		// deadEyeRadius is rounded to whole pixels. Example: half width 80 with factor 0.25 gives
		// 20.
		deadEyeRadius = Mathf.RoundToInt(JoySizeHalf.x*deadEyeFactor);
	}
	
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	public void Update () {
		
		/// <SWITCH SHIP, IF IT SHOULD BE ENABLED>
		
		
		if(switchTextureEnabled && Game.iSwitchTextureMobile!=switchTextureTo){
			SwitchTextureNow();
		}
		
		
		
		
		tempArea = 0;
		
		
		
		int tempDegs = Game.JoystickDegrees;
		
		///if touchpad, get all 10 available fingers else get the mouse down event
		int i;
		
		/// Set flags "untouched" first + reset count of fingers to zero
		fingersOnPad = 0;
		// JoystickDegrees is reset to -1 before touches are read, and tempDegs keeps last frame's
		// value. The alpha check below compares the two to spot the change from idle to steering.
		Game.JoystickDegrees = -1;
		
		if (amountOfFireButtons >0) {
			for ( i =0; i<amountOfFireButtons;i++) {
				FireButtonTEMPTouched[i] = false;
			}
		}
		
		if (amountOfFireButtonsBlind >0) {
			for ( i =0; i<amountOfFireButtonsBlind;i++) {
				FireButtonBlindTEMPTouched[i] = false;
			}
		}

		if (touchPad) {
			foreach (Touch touch in Input.touches) {
				if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled) {
					fingersOnPad++;
					tempArea = CheckJoystickArea(touch.position);
					//JoystickAreaTouched is used for less than 0
					if (isFixed==false ) { 
						// In non-fixed mode, the first touch inside the big area (code 2) moves
						// the stick under that finger. JoystickAreaTouched stays true until a
						// frame reads -1, so later fingers in the area do not move the stick
						// again.
						if (JoystickAreaTouched==false && tempArea == 2) {
							JoystickAreaTouched = true;
							CheckNewJoyPos(touch.position);
						}
					} else {
						// A fixed stick treats every touch as a stick touch. A finger far from the
						// stick still sets a direction, and the -1 guard in CheckJoyTouch decides
						// what is written.
						tempArea=1;
						JoystickAreaTouched=true;
					}

					if(tempArea != 0 && JoystickAreaTouched)
						CheckJoyTouch(touch.position);

					if (amountOfFireButtons >0)
						CheckFireButtons(touch.position);
					if (amountOfFireButtonsBlind >0)
						CheckFireButtonsBlind(touch.position);
					
				}
			}
		} else {
			if(Input.GetButton("Fire1")) {
				fingersOnPad++;
				
				tempArea = CheckJoystickArea(Input.mousePosition);
				if (isFixed==false) {
					if (JoystickAreaTouched==false && tempArea == 2) {
						JoystickAreaTouched = true;
						CheckNewJoyPos(Input.mousePosition);
					}
				} else {
					tempArea=1;
					JoystickAreaTouched=true;
				}
				
				if(tempArea != 0 && JoystickAreaTouched)
					CheckJoyTouch(Input.mousePosition);
				if (amountOfFireButtons >0)
					CheckFireButtons(Input.mousePosition);
				if (amountOfFireButtonsBlind >0)
					CheckFireButtonsBlind(Input.mousePosition);
			}
		}
		
		/// If no Joystick Area Touched, then: Hello hello hello, brandnew own joystick-first coded allround joystick - handler! ^ - ^
		
		
		if (JoystickAreaTouched == false)
			Game.JoystickDegrees = -1;
		
		// Alpha changes only when the stick reads negative (-1 released, -2 dead eye) or has just
		// left a negative value. Steady steering in a real direction keeps the current alpha, so
		// the texture is not set again each frame.
		if ((tempDegs < 0 && Game.JoystickDegrees > -1) || Game.JoystickDegrees <0 ) {
			Color joyColor = GetComponent<GUITexture>().color;
			if(Game.JoystickDegrees == -1) {
				/// Released: brighten and free the joystick area
				joyColor.a = 0.5f;
				GetComponent<GUITexture>().color = joyColor;
				JoystickAreaTouched=false;
			} else {
				/// Dim joystick
				joyColor.a = 0.2f;
				GetComponent<GUITexture>().color = joyColor;
			}
		}
		
		/// Orient Button:
		if(hasOrientButton) {
			
			if (Game.JoystickDegrees <0) {
				
				OriButPos.x = 0;
				OriButPos.y = 0;
				
			} else {
				
				// Degrees to radians (pi/180). Sin gives x and Cos gives y, to match the
				// clockwise-from-up angle in CheckJoyTouch.
				float orientAngle = Mathf.Deg2Rad * Game.JoystickDegrees;
				OriButPos.x = Mathf.Sin(orientAngle)*OrientButtonRadius;
				OriButPos.y = Mathf.Cos(orientAngle)*OrientButtonRadius;
			}
			
			Rect orientInset = OrientButton.pixelInset;
			orientInset.x = OrientZeroPos.x + OriButPos.x;
			OrientButton.pixelInset = orientInset;
			orientInset = OrientButton.pixelInset;
			orientInset.y = OrientZeroPos.y + OriButPos.y;
			OrientButton.pixelInset = orientInset;
			
		}

		/// FireButton: Now there are holding times also, but every fire button begins as 0, not from values other than 0. This is to be considered
		/// in this code.
		if (amountOfFireButtons >0) {
			for ( i =0; i<amountOfFireButtons;i++) {

			
				if (FireButtonTEMPTouched[i]==true && Game.FireButtonTouched[i]==true) {
					
					Game.FireButtonHoldTime[i] += Time.deltaTime;
					
					
				} else if (FireButtonTEMPTouched[i]==true && Game.FireButtonTouched[i]==false) {
					///Begin of holding
					
					
					Game.FireButtonHoldTime[i] = 0;
					Color fireColor = FireButton[i].color;
					fireColor.a = 0.2f;
					FireButton[i].color = fireColor;
					
					
				} else if(FireButtonTEMPTouched[i]==false && Game.FireButtonTouched[i]==true) {
					
						
					// On release the hold time flips to its negative absolute value, so the game
					// can read the last hold length for one frame. Example: held 0.8 s, the value
					// becomes -0.8. The next press resets it to 0 before it counts up again.
					Game.FireButtonHoldTime[i] = -Mathf.Abs(Game.FireButtonHoldTime[i]);
					Color fireColor = FireButton[i].color;
					fireColor.a = 0.5f;
					FireButton[i].color = fireColor;
					
					
				} 
				
				Game.FireButtonTouched[i]=FireButtonTEMPTouched[i];
			}
		}

		if (amountOfFireButtonsBlind >0) {
			for ( i =0; i<amountOfFireButtonsBlind;i++) {
				
				
				if (FireButtonBlindTEMPTouched[i]==true && Game.FireButtonBlindTouched[i]==true) {
					
					Game.FireButtonBlindHoldTime[i] += Time.deltaTime;
					
					
				} else if (FireButtonBlindTEMPTouched[i]==true && Game.FireButtonBlindTouched[i]==false) {
					///Begin of holding
					
					Game.FireButtonBlindHoldTime[i] = 0;
					
					
				} else if(FireButtonBlindTEMPTouched[i]==false && Game.FireButtonBlindTouched[i]==true) {
					
					
					Game.FireButtonBlindHoldTime[i] = -Mathf.Abs(Game.FireButtonBlindHoldTime[i]);
					
					
				} 
				
				Game.FireButtonBlindTouched[i]=FireButtonBlindTEMPTouched[i];
			}
		}
		
	}
	
	/// <summary>
	/// Returns 2 inside the area that places the stick, 1 inside the stick button area, 0
	/// elsewhere. The big area is checked first, so where the two overlap the result is 2. Bounds
	/// are inclusive.
	/// </summary>
	public int CheckJoystickArea(Vector2 pos) {
		
		
		int returnInt=0;
		
		///Big Max Min Areas check
		if (!(pos.y < StickAreaMinY || pos.y > StickAreaMaxY || pos.x < StickAreaMinX || pos.x > StickAreaMaxX))
			returnInt = 2;
		else if	(!(pos.y < StickButtonAreaMinY || pos.y > StickButtonAreaMaxY || pos.x < StickButtonAreaMinX || pos.x > StickButtonAreaMaxX))
			returnInt = 1;
		
		return returnInt;
	}
	
	public void CheckNewJoyPos(Vector2 pos) {
		//JoySize
		var centre = pos;
		// Clamp the centre so the whole stick picture stays on screen. Example: with JoySizeHalf.x
		// = 60, a touch at x = 10 puts the centre at 60.
		if (centre.x < JoySizeHalf.x)
			centre.x = JoySizeHalf.x;
		if (centre.y < JoySizeHalf.y)
			centre.y = JoySizeHalf.y;
		if (centre.x > Screen.width - JoySizeHalf.x)
			centre.x = Screen.width - JoySizeHalf.x;
		if (centre.y > Screen.height - JoySizeHalf.y)
			centre.y = Screen.height - JoySizeHalf.y;
		
		Rect joyInset = JoystickPic.pixelInset;
		joyInset.x = centre.x - JoySizeHalf.x;
		JoystickPic.pixelInset = joyInset;
		joyInset = JoystickPic.pixelInset;
		joyInset.y = centre.y -JoySizeHalf.y;
		JoystickPic.pixelInset = joyInset;
		JoyPos.x = centre.x;
		JoyPos.y = centre.y;
		
		
		if (hasOrientButton)
			ResetOrientButton ();
		
	}
	
	
	public void CheckJoyTouch(Vector2 pos) {
		int retInt=-1;
		
		pos -= JoyPos;
		
		// The dead eye is a square of side 2*deadEyeRadius, not a circle. deadEyeRadius comes from
		// the horizontal half width only.
		if (Mathf.Abs(pos.x) <= deadEyeRadius && Mathf.Abs(pos.y) <= deadEyeRadius) {
			retInt = -2;
		} else {
			retInt = -1;
			
			//With the direction, then clockwise
			JoyDegs = Vector2.Angle(new Vector2(0.0F, 10.0F), pos);
			if (pos.x < 0)JoyDegs = 360-JoyDegs;
			
			
			//How to adjust here! Just some floats to check here.
			if (Ways8) { //Degree between 20 to 67,5/to 112,5/....
				// Eight sectors of 45° each, centred on the result. 337.5..22.5 wraps around to 0.
				if (JoyDegs >= 337.5f || JoyDegs < 22.5f)
					retInt = 0;
				else if (JoyDegs >= 22.5f && JoyDegs < 67.5f)
					retInt = 45;
				else if (JoyDegs >= 67.5f && JoyDegs < 112.5f)
					retInt = 90;
				else if (JoyDegs >= 112.5f && JoyDegs < 157.5f)
					retInt = 135;
				else if (JoyDegs >= 157.5f && JoyDegs < 202.5f)
					retInt = 180;
				else if (JoyDegs >= 202.5f && JoyDegs < 247.5f)
					retInt = 225;
				else if (JoyDegs >= 247.5f && JoyDegs < 292.5f)
					retInt = 270;
				else
					retInt = 315;
			} else if (Ways4) { // Degree between 45 to 135/....
				if (JoyDegs >= 315 || JoyDegs < 45)
					retInt = 0;
				else if (JoyDegs >= 45 && JoyDegs < 135)
					retInt = 90;
				else if (JoyDegs >= 135 && JoyDegs < 225)
					retInt = 180;
				else
					retInt = 270;
			} else {
				// Without Ways4 or Ways8 the rounded angle can be 360 when JoyDegs is above 359.5.
				retInt = Mathf.RoundToInt(JoyDegs);
			}
		}
		
		
		///Set except -1, cause -1 prevents from getting a false zero trigger, if we touch another point in a "isfixed"-case
		if (retInt != -1 ) {
			
			// -2 (touch inside the dead eye) is written only over -1. Once a direction has been
			// set this frame, a later finger in the dead eye cannot overwrite it.
			if (retInt == -2 && Game.JoystickDegrees == -1) {
				
				Game.JoystickDegrees = -2;
				
			} else if (retInt != -2) {
				Game.JoystickDegrees = retInt;
			}
		}
		
	}
	
	/// Flip the stick and all the buttons! Does all the flipping, we dont have to do anything here!
	/// Can be used on touchpad, buttons if activated all while steering!
	
	public void FlipStick() {
		
		int i,j;
		
		
		/// 1. Joystick
		float flippedX = Screen.width - JoystickPic.pixelInset.width - JoystickPic.pixelInset.x;
		
		Rect flipInset = JoystickPic.pixelInset;
		flipInset.x = flippedX;
		JoystickPic.pixelInset = flipInset;
		
		
		/// Joystick Areas also
		i = StickAreaMinX;
		
		
		// Mirror an x range: the new min is width - old max and the new max is width - old min, so
		// min stays at or below max.
		StickAreaMinX = Screen.width - StickAreaMaxX;
		StickAreaMaxX = Screen.width - i;
		
		i = StickButtonAreaMinX;
		StickButtonAreaMinX = Screen.width - StickButtonAreaMaxX;
		StickButtonAreaMaxX = Screen.width - i;
		
		///Fire Buttons!
		///
		
		if (amountOfFireButtons >0) {
			for ( i =0; i<amountOfFireButtons;i++) {
				flippedX = Screen.width - FireButton[i].pixelInset.width - FireButton[i].pixelInset.x;
				flipInset = FireButton[i].pixelInset;
				flipInset.x = flippedX;
				FireButton[i].pixelInset = flipInset;
			}
		}
		
		///FireButtonsBlind!
		if (amountOfFireButtonsBlind >0) {
			for ( i =0; i<amountOfFireButtonsBlind;i++) {
				// A blind area moves only when its FireButtonBlindAlsoFlipSides entry is set. That
				// array must be as long as the blind areas in use.
				if (FireButtonBlindAlsoFlipSides[i]) {
					j = (int)FireButtonBlind[i].x;
					FireButtonBlind[i].x = Screen.width - FireButtonBlind[i].z;
					FireButtonBlind[i].z = Screen.width - j;
				}
			}
		}
		
	}
	
	public void CheckFireButtons(Vector2 pos) {
		int i;
		
		Vector2 tempVector;
		tempVector = new Vector2();
		for ( i =0; i<amountOfFireButtons;i++) {
			
			tempVector = (pos - FireButtonPos[i]);
			
			if(Mathf.Sqrt(tempVector.x*tempVector.x + tempVector.y*tempVector.y)< FireButtonRadius[i] )
				FireButtonTEMPTouched[i] = true;
		}
		
	}
	
	public void CheckFireButtonsBlind(Vector2 pos) {
		int i;
		
		
		
		for ( i =0; i<amountOfFireButtonsBlind;i++) {
			
			if (!(pos.x < FireButtonBlind[i].x || pos.y < FireButtonBlind[i].y || pos.x > FireButtonBlind[i].z || pos.y > FireButtonBlind[i].w))
				FireButtonBlindTEMPTouched[i] = true;
		}
		
	}
	
	public void ResetOrientButton() {
		// OrientZeroPos is the orient button's lower-left corner when it is centred on the stick.
		// Update adds the sin/cos offset to this corner.
		OrientZeroPos.x = JoystickPic.pixelInset.x + JoySizeHalf.x - OriButSizeHalf.x;
		OrientZeroPos.y = JoystickPic.pixelInset.y + JoySizeHalf.y - OriButSizeHalf.y;
		
		Rect orientInset = OrientButton.pixelInset;
		orientInset.x = OrientZeroPos.x ;
		OrientButton.pixelInset = orientInset;
		orientInset = OrientButton.pixelInset;
		orientInset.y = OrientZeroPos.y ;
		OrientButton.pixelInset = orientInset;
		
		OriButPos.x = 0;
		OriButPos.y = 0;
	}
	
	public void EnableDisable(bool what) {
		
		JoystickPic.GetComponent<GUITexture>().enabled = what;
		
		if(hasOrientButton)
			OrientButton.GetComponent<GUITexture>().enabled = what;	
		
		for (int i = 0; i< amountOfFireButtons; i++)
			FireButton[i].GetComponent<GUITexture>().enabled = what;
		
		this.enabled = what;
	}
	
	public void SwitchTextureNow() {
		int i;
		// Negative values leave the textures unchanged. switchTextureTo is then not updated, so
		// Update calls this again every frame.
		if(Game.iSwitchTextureMobile >-1) {
			switchTextureTo = Game.iSwitchTextureMobile;
			for (i = 0; i< amountOfFireButtons; i++) {
				// The texture index works as switch * amountOfFireButtons + button + iLanguage *
				// 4, so FireButtonSwitchTexture must hold an entry for every combination. Example:
				// 2 buttons, switch 1, language 1, button 0 gives index 6.
				FireButton[i].texture = FireButtonSwitchTexture[switchTextureTo*amountOfFireButtons+i+MenuGameVars.iLanguage*4];
			}
		}
	}
	
}
