/*
 * Turns keyboard, joystick or mouse input into Game.JoystickDegrees each frame, as a heading with
 * 0 up and 90 right. It gives -1 when the joystick is centred or, with noDirectionIsZero, when no
 * key is held, and it keeps Game's fire-button arrays. Awake sizes those arrays for one-button
 * mode (four blind buttons, no regular ones) or two-button mode (three blind, two regular). Start
 * removes the object on mobile and otherwise enables keyboard or joystick from
 * MenuGameVars.iKeyMouseJoy. CheckKeys and CheckButtons fill per-frame temporary flags and merge
 * them into the Game arrays with the same hold-time rule.
 */
using UnityEngine;

[System.Serializable]
public class JoystickTastaturMausOwn : MonoBehaviour
{
	
    public bool Keyboard;
    public bool Ways4;
    public bool Ways8;
    public bool WaysX;
    public int xSpeed=200;
    public bool Mouse;
    public int MouseSpeed=4;
    public bool Joystick=true;
    public bool JoystickAlsoKeys;
    public bool noDirectionIsZero;
    /// <summary>
    /// Up, right, down, left, from arrows or WASD; allocated only by Start on desktop.
    /// </summary>
    bool[] pressed;
    /// <summary>
    /// Current heading in degrees. The turning modes wrap it into 0 to 360 by one turn per frame,
    /// and -1 means no direction.
    /// </summary>
    float waysXPos = 0;
    bool[] FireButtonBlindTEMPTouched;
    bool[] FireButtonTEMPTouched;
    int amountOfFireButtonsBlind=0;
    int amountOfFireButtons=0;

    public void Awake ()
	{
		if (MenuGameVars.oOneButton) {
			amountOfFireButtonsBlind=4;
			amountOfFireButtons=0;
		} else {
			amountOfFireButtonsBlind=3;
			amountOfFireButtons=2;
		}
		if (amountOfFireButtonsBlind > 0) {
			Game.FireButtonBlindHoldTime = new float[amountOfFireButtonsBlind];
			Game.FireButtonBlindTouched = new bool[amountOfFireButtonsBlind];
			FireButtonBlindTEMPTouched = new bool[amountOfFireButtonsBlind];
		}
		if (amountOfFireButtons > 0) {
			Game.FireButtonHoldTime = new float[amountOfFireButtons];
			Game.FireButtonTouched = new bool[amountOfFireButtons];
			FireButtonTEMPTouched = new bool[amountOfFireButtons];
		}
    }

	public void Start ()
	{
		// SetActive(false) stops Update at once, because Destroy only takes effect at the end of
		// the frame.
		if (MenuGameVars.oMobile) {
			gameObject.SetActive (false);
			Destroy (gameObject);
		} else {
			Keyboard = false;
			Mouse = false;
			Joystick = false;
			if (MenuGameVars.iKeyMouseJoy == 0)
				Keyboard = true;
			else
				Joystick = true;

			pressed = new bool[4];
		}
	}

	public void Update ()
	{
		if (Keyboard) {
			// The four checks run in turn and later ones override: up+left gives 315, down+left
			// gives 225, and up+down ends at 180. With no key held, the last heading stays.
			if (Ways8) {
				CheckKeys ();
				if (pressed [0])
					if (pressed [1])
						waysXPos = 45;
					else if (pressed [3])
						waysXPos = 315;
					else
						waysXPos = 0;
				else if (pressed [1])
					if (pressed [2])
						waysXPos = 135;
					else if (pressed [0])
						waysXPos = 45;
					else
						waysXPos = 90;
				if (pressed [2])
					if (pressed [3])
						waysXPos = 225;
					else if (pressed [1])
						waysXPos = 135;
					else
						waysXPos = 180;
				if (pressed [3])
					if (pressed [0])
						waysXPos = 315;
					else if (pressed [2])
						waysXPos = 225;
					else
						waysXPos = 270;
			} else if (Ways4) {
				CheckKeys ();
				if (pressed [0])
					waysXPos = 0;
				else if (pressed [1])
					waysXPos = 90;
				else if (pressed [2])
					waysXPos = 180;
				else if (pressed [3])
					waysXPos = 270;
			} else if (WaysX) {
				CheckKeys ();
				if (pressed [0] || pressed [1]) {
					waysXPos += Time.deltaTime * xSpeed;
					if (waysXPos > 360)
						waysXPos -= 360;
				}
				if (pressed [2] || pressed [3]) {
					waysXPos -= Time.deltaTime * xSpeed;
					if (waysXPos < 0)
						waysXPos += 360;
				}
			}
			if (noDirectionIsZero && !pressed [0] && !pressed [1] && !pressed [2] && !pressed [3])
				waysXPos = -1;
		} else if (Joystick) {
			Vector2 axes = new Vector2 ();
			axes.x = Input.GetAxis ("Horizontal");
			axes.y = Input.GetAxis ("Vertical");
			CheckButtons ();
			if (axes.x != 0 || axes.y != 0) {
				// Atan2 with x first measures from up towards right: (1,0) gives 90, (0,-1) gives
				// 180, and (-1,0) gives -90, which is shifted to 270.
				waysXPos = Mathf.Atan2 (axes.x, axes.y) * Mathf.Rad2Deg;
				if (waysXPos < 0)
					waysXPos += 360;
			} else
				waysXPos = -1;
		} else if (Mouse) {
			waysXPos += Input.GetAxis ("Mouse X") * MouseSpeed;
			if (waysXPos > 360)
				waysXPos -= 360;
			if (waysXPos < 0)
				waysXPos += 360;
		}
		// Rounded to whole degrees; -1 passes through unchanged.
		Game.JoystickDegrees = Mathf.RoundToInt (waysXPos);
	}

	/// <summary>
	/// Reads the direction keys and the fire keys into the temporary flags. Blind slots are 0
	/// teams, 1 zoom, 2 escape and, in one-button mode, 3 pass; regular slots are 0 pass and 1
	/// shot.
	/// </summary>
	public void CheckKeys ()
	{
		int i;
		if (Input.GetKey ("up") || Input.GetKey ("w"))
			pressed [0] = true;
		else
			pressed [0] = false;
		if (Input.GetKey ("right") || Input.GetKey ("d"))
			pressed [1] = true;
		else
			pressed [1] = false;
		if (Input.GetKey ("down") || Input.GetKey ("s"))
			pressed [2] = true;
		else
			pressed [2] = false;
		if (Input.GetKey ("left") || Input.GetKey ("a"))
			pressed [3] = true;
		else
			pressed [3] = false;
	
		if (amountOfFireButtonsBlind > 0) {
			for (i = 0; i < amountOfFireButtonsBlind; i++)
				FireButtonBlindTEMPTouched [i] = false;
		}
		if (amountOfFireButtons > 0) {
			for (i = 0; i < amountOfFireButtons; i++)
				FireButtonTEMPTouched [i] = false;
		}
	
		if (Input.GetKey (MenuGameVars.ButtonTeams))
			FireButtonBlindTEMPTouched [0] = true;
		if (Input.GetKey (MenuGameVars.ButtonZoom))
			FireButtonBlindTEMPTouched [1] = true;

		// While paused, a held escape key's hold time is set to 0.5 before the merge. On later
		// frames it therefore reads 0.5 plus the frame time, while the press frame still resets it
		// to 0.
		if (Input.GetKey (MenuGameVars.ButtonEscape)) {
			if (Game.oPause)
				Game.FireButtonBlindHoldTime [2] = 0.5f;
			FireButtonBlindTEMPTouched [2] = true;
		}
		if (MenuGameVars.oOneButton) {
			if (Input.GetKey (MenuGameVars.ButtonPass))
				FireButtonBlindTEMPTouched [3] = true;
		} else {
			if (Input.GetKey (MenuGameVars.ButtonPass))
				FireButtonTEMPTouched [0] = true;
			if (Input.GetKey (MenuGameVars.ButtonSchuss))
				FireButtonTEMPTouched [1] = true;
		}
	
		// Merge rule: a held button adds the frame time, a new press starts at 0, and a release
		// stores the held time negated. For example, a button held three frames of 0.02 s reads 0,
		// 0.02, 0.04, then -0.04 until the next press.
		if (amountOfFireButtonsBlind > 0) {
			for (i = 0; i < amountOfFireButtonsBlind; i++) {
				if (FireButtonBlindTEMPTouched [i] && Game.FireButtonBlindTouched [i])
					Game.FireButtonBlindHoldTime [i] += Time.deltaTime;
				else if (FireButtonBlindTEMPTouched [i] && !Game.FireButtonBlindTouched [i])
					Game.FireButtonBlindHoldTime [i] = 0;
				else if (!FireButtonBlindTEMPTouched [i] && Game.FireButtonBlindTouched [i])
					Game.FireButtonBlindHoldTime [i] = -Mathf.Abs (Game.FireButtonBlindHoldTime [i]);
				Game.FireButtonBlindTouched [i] = FireButtonBlindTEMPTouched [i];
			}
		}
		if (amountOfFireButtons > 0) {
			for (i = 0; i < amountOfFireButtons; i++) {
				if (FireButtonTEMPTouched [i] && Game.FireButtonTouched [i])
					Game.FireButtonHoldTime [i] += Time.deltaTime;
				else if (FireButtonTEMPTouched [i] && !Game.FireButtonTouched [i])
					Game.FireButtonHoldTime [i] = 0;
				else if (!FireButtonTEMPTouched [i] && Game.FireButtonTouched [i])
					Game.FireButtonHoldTime [i] = -Mathf.Abs (Game.FireButtonHoldTime [i]);
				Game.FireButtonTouched [i] = FireButtonTEMPTouched [i];
			}
		}
	}

	/// <summary>
	/// Joystick version of CheckKeys. Fire1 to Fire3 map to pass, teams and zoom in one-button
	/// mode, and Fire1 to Fire4 map to pass, shot, zoom and teams in two-button mode. The teams,
	/// zoom and escape keys are still read.
	/// </summary>
	public void CheckButtons ()
	{
		int i;
	
		if (amountOfFireButtonsBlind > 0) {
			for (i = 0; i < amountOfFireButtonsBlind; i++)
				FireButtonBlindTEMPTouched [i] = false;
		}
		if (amountOfFireButtons > 0) {
			for (i = 0; i < amountOfFireButtons; i++)
				FireButtonTEMPTouched [i] = false;
		}
	
		if (MenuGameVars.oOneButton) {
			if (Input.GetButton ("Fire1"))
				FireButtonBlindTEMPTouched [3] = true;
			if (Input.GetButton ("Fire2"))
				FireButtonBlindTEMPTouched [0] = true;
			if (Input.GetButton ("Fire3"))
				FireButtonBlindTEMPTouched [1] = true;
		} else {
			if (Input.GetButton ("Fire1"))
				FireButtonTEMPTouched [0] = true;
			if (Input.GetButton ("Fire2"))
				FireButtonTEMPTouched [1] = true;
			if (Input.GetButton ("Fire3"))
				FireButtonBlindTEMPTouched [1] = true;
			if (Input.GetButton ("Fire4"))
				FireButtonBlindTEMPTouched [0] = true;
			// Lets the keyboard pass and shot keys act alongside the joystick.
			if (JoystickAlsoKeys) {
				if (Input.GetKey (MenuGameVars.ButtonPass))
					FireButtonTEMPTouched [0] = true;
				if (Input.GetKey (MenuGameVars.ButtonSchuss))
					FireButtonTEMPTouched [1] = true;
			}
		}
	
		if (Input.GetKey (MenuGameVars.ButtonTeams))
			FireButtonBlindTEMPTouched [0] = true;
		if (Input.GetKey (MenuGameVars.ButtonZoom))
			FireButtonBlindTEMPTouched [1] = true;
		if (Input.GetKey (MenuGameVars.ButtonEscape)) {
			if (Game.oPause)
				Game.FireButtonBlindHoldTime [2] = 0.5f;
			FireButtonBlindTEMPTouched [2] = true;
		}
	
		// Same merge rule as in CheckKeys.
		if (amountOfFireButtonsBlind > 0) {
			for (i = 0; i < amountOfFireButtonsBlind; i++) {
				if (FireButtonBlindTEMPTouched [i] && Game.FireButtonBlindTouched [i])
					Game.FireButtonBlindHoldTime [i] += Time.deltaTime;
				else if (FireButtonBlindTEMPTouched [i] && !Game.FireButtonBlindTouched [i])
					Game.FireButtonBlindHoldTime [i] = 0;
				else if (!FireButtonBlindTEMPTouched [i] && Game.FireButtonBlindTouched [i])
					Game.FireButtonBlindHoldTime [i] = -Mathf.Abs (Game.FireButtonBlindHoldTime [i]);
				Game.FireButtonBlindTouched [i] = FireButtonBlindTEMPTouched [i];
			}
		}
		if (amountOfFireButtons > 0) {
			for (i = 0; i < amountOfFireButtons; i++) {
				if (FireButtonTEMPTouched [i] && Game.FireButtonTouched [i])
					Game.FireButtonHoldTime [i] += Time.deltaTime;
				else if (FireButtonTEMPTouched [i] && !Game.FireButtonTouched [i])
					Game.FireButtonHoldTime [i] = 0;
				else if (!FireButtonTEMPTouched [i] && Game.FireButtonTouched [i])
					Game.FireButtonHoldTime [i] = -Mathf.Abs (Game.FireButtonHoldTime [i]);
				Game.FireButtonTouched [i] = FireButtonTEMPTouched [i];
			}
		}
	}
}
