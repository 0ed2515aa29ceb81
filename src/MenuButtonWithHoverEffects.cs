/*
 * Gives a button its visuals and sounds. The mouse handlers swap ImagePlane materials and shift
 * TextPlane while it is pressed. Releasing while the pointer is still over the button plays the
 * click and sends OnActivate. Start decides whether the button is disabled, and every handler is
 * gated on that. When useTextColFade is positive, Update ping-pongs the text color between textCol
 * and textColFadeTo.
 */
using UnityEngine;

[System.Serializable]
public class MenuButtonWithHoverEffects : MonoBehaviour
{
    public AudioClip hoverSound;

    public AudioClip clickSound;

    public Material matButtonNormal;

    public Material matButtonOver;

    public Material matButtonPressed;

    public Material matButtonDisabled;

    public GameObject ImagePlane;

    public GameObject TextPlane;

    public Vector3 MoveText = new Vector3(0, - 0.5f, 0);

    public Color textCol = Color.white;

    public Color textColA = new Color(0.8f, 1, 0.8f, 1);

    public Color textColDisabled = Color.white;

    public Color textColFadeTo = new Color(0.1f, 1, 0.5f, 1);

    public bool disabled;

    public bool disabledTIP;

    public bool useTextColA;

    public float useTextColFade;

    /// <summary>
    /// The text plane's rest position, captured in Awake. Every handler restores it, and a press
    /// offsets from it.
    /// </summary>
    private Vector3 TextPos;

    /// <summary>
    /// Set on enter or press and cleared on exit or release. OnMouseUp activates only while it is
    /// true.
    /// </summary>
    private bool over;

    /// <summary>
    /// Per-second change of each channel: x, y, z and w map to r, g, b and a.
    /// </summary>
    private Vector4 fadeRate;

    private bool doFade;

    private bool inputEnabled;

    private Color textColTemp = new Color(0, 0, 0, 0);

    /// <summary>
    /// Direction of the fade; false moves toward textColFadeTo.
    /// </summary>
    private bool pingPongUp = true;

    public virtual void Awake()
    {
        // Hover and click sounds call GetComponent<AudioSource>, so the source has to exist before
        // any mouse event arrives.
        gameObject.AddComponent<AudioSource>();
        TextPos = TextPlane.transform.localPosition;
        // Values at or below 0.01 leave the fade off.
        if (useTextColFade > 0.01f)
        {
            doFade = true;
            // Each rate is the distance times useTextColFade, so all channels take
            // 1/useTextColFade seconds. Example: white toward (0.1, 1, 0.5, 1) with useTextColFade
            // 2 gives rates (1.8, 0, 1.0, 0), and each half cycle lasts 0.5 s.
            fadeRate.x = (textCol.r - textColFadeTo.r) * useTextColFade;
            fadeRate.y = (textCol.g - textColFadeTo.g) * useTextColFade;
            fadeRate.z = (textCol.b - textColFadeTo.b) * useTextColFade;
            fadeRate.w = (textCol.a - textColFadeTo.a) * useTextColFade;
            textColTemp = textCol;
            // The fade starts at textCol and moves down toward textColFadeTo.
            pingPongUp = false;
        }
        else
            doFade = false;
    }

    public virtual void Update()
    {
        if (doFade)
        {
            int ready = 0;
            // Runs every frame while fading. This overrides the color Start set, including
            // textColA and textColDisabled. The color from the previous step is shown before this
            // frame's step.
            TextPlane.GetComponent<Renderer>().material.color = textColTemp;
            if (pingPongUp)
            {
                textColTemp.r = textColTemp.r + fadeRate.x * Time.deltaTime;
                textColTemp.g = textColTemp.g + fadeRate.y * Time.deltaTime;
                textColTemp.b = textColTemp.b + fadeRate.z * Time.deltaTime;
                textColTemp.a = textColTemp.a + fadeRate.w * Time.deltaTime;
                // Each channel is clamped at its target and counted. A channel with a zero rate
                // already sits at its target and counts at once.
                if (textColTemp.r >= textCol.r)
                {
                    textColTemp.r = textCol.r;
                    ready++;
                }
                if (textColTemp.g >= textCol.g)
                {
                    textColTemp.g = textCol.g;
                    ready++;
                }
                if (textColTemp.b >= textCol.b)
                {
                    textColTemp.b = textCol.b;
                    ready++;
                }
                if (textColTemp.a >= textCol.a)
                {
                    textColTemp.a = textCol.a;
                    ready++;
                }
            }
            else
            {
                textColTemp.r = textColTemp.r - fadeRate.x * Time.deltaTime;
                textColTemp.g = textColTemp.g - fadeRate.y * Time.deltaTime;
                textColTemp.b = textColTemp.b - fadeRate.z * Time.deltaTime;
                textColTemp.a = textColTemp.a - fadeRate.w * Time.deltaTime;
                if (textColTemp.r <= textColFadeTo.r)
                {
                    textColTemp.r = textColFadeTo.r;
                    ready++;
                }
                if (textColTemp.g <= textColFadeTo.g)
                {
                    textColTemp.g = textColFadeTo.g;
                    ready++;
                }
                if (textColTemp.b <= textColFadeTo.b)
                {
                    textColTemp.b = textColFadeTo.b;
                    ready++;
                }
                if (textColTemp.a <= textColFadeTo.a)
                {
                    textColTemp.a = textColFadeTo.a;
                    ready++;
                }
            }
            // The direction reverses only after all four channels have reached their target.
            if (ready == 4)
            {
                pingPongUp = !pingPongUp;
            }
        }
    }

    public virtual void Start()
    {
        // disabledTIP disables the button whenever MenuGameVars.oTurnierInProgress is set.
        if (disabledTIP && MenuGameVars.oTurnierInProgress)
            disabled = true;
        over = false;
        if (disabled)
        {
            ImagePlane.GetComponent<Renderer>().material = matButtonDisabled;
            TextPlane.GetComponent<Renderer>().material.color = textColDisabled;
        }
        else
        {
            ImagePlane.GetComponent<Renderer>().material = matButtonNormal;
            if (useTextColA)
                TextPlane.GetComponent<Renderer>().material.color = textColA;
            else
                TextPlane.GetComponent<Renderer>().material.color = textCol;
        }
        // inputEnabled is the enabled flag. Every mouse handler checks it, so a
        // disabled button ignores input.
        inputEnabled = !disabled;
    }

    public virtual void OnMouseEnter()
    {
        // Hover highlight and hover sound are skipped on mobile.
        if (inputEnabled && !MenuGameVars.oMobile)
        {
            ImagePlane.GetComponent<Renderer>().material = matButtonOver;
            TextPlane.transform.localPosition = TextPos;
            over = true;
            if (MenuGameVars.oSound && inputEnabled)
            {
                GetComponent<AudioSource>().PlayOneShot(hoverSound);
            }
        }
    }

    public virtual void OnMouseExit()
    {
        if (inputEnabled)
        {
            ImagePlane.GetComponent<Renderer>().material = matButtonNormal;
            TextPlane.transform.localPosition = TextPos;
            over = false;
        }
    }

    public virtual void OnMouseDown()
    {
        if (inputEnabled)
        {
            ImagePlane.GetComponent<Renderer>().material = matButtonPressed;
            // While pressed, the text shifts by MoveText from its rest position; the default is
            // 0.5 down.
            TextPlane.transform.localPosition = TextPos + MoveText;
            over = true;
        }
    }

    public virtual void OnMouseUp()
    {
        if (inputEnabled)
        {
            // Mobile has no hover state, so the image returns to normal. On desktop it stays
            // highlighted only if the pointer is still over the button.
            if (MenuGameVars.oMobile || !over)
                ImagePlane.GetComponent<Renderer>().material = matButtonNormal;
            else
                ImagePlane.GetComponent<Renderer>().material = matButtonOver;
            TextPlane.transform.localPosition = TextPos;
            // OnMouseExit during a press clears over, so releasing after dragging off the button
            // does not activate it.
            if (over)
            {
                if (MenuGameVars.oSound)
                    GetComponent<AudioSource>().PlayOneShot(clickSound);
                SendMessage("OnActivate", SendMessageOptions.DontRequireReceiver);
            }
            // Cleared so that a later release without a new press or enter cannot activate.
            over = false;
        }
    }
}
