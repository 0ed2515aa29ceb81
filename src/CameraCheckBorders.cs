/*
 * Finds how far the camera may travel before the play field's edges leave view, by stepping the
 * camera's own transform each frame until the border renderers become visible. It does this at
 * orthographic size 22 (MenuGameVars.CamFOV 0) and then at 17 (CamFOV 1). The limits go into the
 * shared MenuGameVars Max arrays, where 999999 means unmeasured, and into PlayerSecurePrefs
 * together with the screen size. Awake reloads them when the screen still matches, otherwise
 * Update measures; EndCheck then starts CameraMovement, which clamps to these limits.
 */
using UnityEngine;

[System.Serializable]
public class CameraCheckBorders : MonoBehaviour {

    // GAME
    public Transform leftBorder;
    public Transform topBorder;
    public Transform bottomBorder;

    /// <summary>
    /// When set, Awake ignores saved limits and measures again every time.
    /// </summary>
    public bool doAlways;

    /// <summary>
    /// True while Update still measures; Awake clears it after loading saved limits, and Update
    /// clears it after finishing both zoom levels.
    /// </summary>
    private bool oCheckCameraBorders;

    // Use this for initialization
    public CameraCheckBorders()
    {
        oCheckCameraBorders = true;
    }

    public void Awake()
    {
        Camera.main.orthographicSize = 22;

        MenuGameVars.CamFOV = 0;

        MenuGameVars.topMax = new float[2];
        // 999999 is the unmeasured marker; it is tested elsewhere as greater than 999990.
        MenuGameVars.topMax[0] = 999999;
        MenuGameVars.topMax[1] = 999999;

        MenuGameVars.bottomMax = new float[2];
        MenuGameVars.bottomMax[0] = 999999;
        MenuGameVars.bottomMax[1] = 999999;

        MenuGameVars.leftMax = new float[2];
        MenuGameVars.leftMax[0] = 999999;
        MenuGameVars.leftMax[1] = 999999;

        MenuGameVars.rightMax = new float[2];
        MenuGameVars.rightMax[0] = 999999;
        MenuGameVars.rightMax[1] = 999999;

        // Update writes every key in one go when measuring ends, so the presence of topMax0 stands
        // for a complete saved set.
        if (PlayerSecurePrefs.HasKey("topMax0"))
        {
            MenuGameVars.screenSizeX = PlayerSecurePrefs.GetInt("screenSizeX");
            MenuGameVars.screenSizeY = PlayerSecurePrefs.GetInt("screenSizeY");

            // Screen.width goes into a float before dividing, so the aspect ratio keeps its
            // fraction. Both ratios are scaled by 100 and rounded: 1920x1080 and 1280x720 both
            // give 178, a difference of 0, so saved limits are reused. 1920x1200 gives 160, a
            // difference of 18, so measuring runs.
            float smallOne = Screen.width;
            smallOne = smallOne / Screen.height;
            smallOne = Mathf.Round(smallOne * 100);
            float bigOne = MenuGameVars.screenSizeX;
            bigOne = bigOne / MenuGameVars.screenSizeY;
            bigOne = Mathf.Round(bigOne * 100);
            bigOne = bigOne - smallOne;
            bigOne = Mathf.Abs(bigOne);

            if (!doAlways)
                if ((MenuGameVars.screenSizeX == Screen.width && MenuGameVars.screenSizeY == Screen.height) || (bigOne < 2))
                {
                    MenuGameVars.topMax[0] = PlayerSecurePrefs.GetFloat("topMax0");
                    MenuGameVars.topMax[1] = PlayerSecurePrefs.GetFloat("topMax1");

                    MenuGameVars.bottomMax[0] = PlayerSecurePrefs.GetFloat("bottomMax0");
                    MenuGameVars.bottomMax[1] = PlayerSecurePrefs.GetFloat("bottomMax1");

                    MenuGameVars.leftMax[0] = PlayerSecurePrefs.GetFloat("leftMax0");
                    MenuGameVars.leftMax[1] = PlayerSecurePrefs.GetFloat("leftMax1");

                    MenuGameVars.rightMax[0] = PlayerSecurePrefs.GetFloat("rightMax0");
                    MenuGameVars.rightMax[1] = PlayerSecurePrefs.GetFloat("rightMax1");

                    oCheckCameraBorders = false;

                    EndCheck();
                }
        }
    }

    // Update is called once per frame
    public new void Update()
    {
        if (oCheckCameraBorders)
        {
            // Left phase: while the left border is hidden, the camera moves left by 0.25 units per
            // frame at zoom 0 and by 0.5 at zoom 1.
            if (!leftBorder.GetComponent<Renderer>().isVisible)
            {
                Vector3 pos = transform.position;
                    pos.x = transform.position.x - 0.25f * (MenuGameVars.CamFOV + 1);
                transform.position = pos;
            }
            else
            {
                // Only the first visible frame is recorded, and rightMax mirrors it, so leftMax
                // -12 gives rightMax 12.
                if (MenuGameVars.leftMax[MenuGameVars.CamFOV] > 999990)
                {
                    MenuGameVars.leftMax[MenuGameVars.CamFOV] = transform.position.x;
                    MenuGameVars.rightMax[MenuGameVars.CamFOV] = -MenuGameVars.leftMax[MenuGameVars.CamFOV];
                }
            }
            // The bottom phase runs in the same frames as the left phase, stepping down in z; once
            // bottomMax is set, this test always goes to the else side.
            if (!bottomBorder.GetComponent<Renderer>().isVisible && (MenuGameVars.bottomMax[MenuGameVars.CamFOV] > 999990))
            {
                Vector3 pos = transform.position;
                    pos.z = transform.position.z - 0.25f * (MenuGameVars.CamFOV + 1);
                transform.position = pos;
            }
            else
            {
                if (MenuGameVars.bottomMax[MenuGameVars.CamFOV] > 999990)
                {
                    // Records bottomMax and jumps to the mirrored z, for example -9 to 9. The top
                    // phase below then steps up from there until the top border shows.
                    MenuGameVars.bottomMax[MenuGameVars.CamFOV] = transform.position.z;
                    Vector3 pos = transform.position;
                        pos.z = -transform.position.z;
                    transform.position = pos;
                }
                else
                {
                    if (!topBorder.GetComponent<Renderer>().isVisible)
                    {
                        Vector3 pos = transform.position;
                            pos.z = transform.position.z + 0.25f * (MenuGameVars.CamFOV + 1);
                        transform.position = pos;
                    }
                    else
                    {
                        if (MenuGameVars.topMax[MenuGameVars.CamFOV] > 999990)
                            MenuGameVars.topMax[MenuGameVars.CamFOV] = transform.position.z;
                    }
                }
            }
            // When left, bottom and top are known for the current zoom, the camera returns to x 0
            // and z 0 and CamFOV advances; at 1 the else branch narrows the view to size 17 for
            // the second pass.
            if ((MenuGameVars.topMax[MenuGameVars.CamFOV] < 999990) && (MenuGameVars.bottomMax[MenuGameVars.CamFOV] < 999990) && (MenuGameVars.leftMax[MenuGameVars.CamFOV] < 999990))
            {
                Vector3 pos = transform.position;
                pos.x = 0;
                transform.position = pos;
                pos = transform.position;
                pos.z = 0;
                transform.position = pos;
                MenuGameVars.CamFOV++;
                // After the second pass CamFOV is 2, past the arrays' last index. Measuring stops,
                // and all eight limits plus the current screen size are saved for Awake to reuse.
                if (MenuGameVars.CamFOV == 2)
                {
                    oCheckCameraBorders = false;

                    PlayerSecurePrefs.SetFloat("topMax0", MenuGameVars.topMax[0]);
                    PlayerSecurePrefs.SetFloat("topMax1", MenuGameVars.topMax[1]);

                    PlayerSecurePrefs.SetFloat("bottomMax0", MenuGameVars.bottomMax[0]);
                    PlayerSecurePrefs.SetFloat("bottomMax1", MenuGameVars.bottomMax[1]);

                    PlayerSecurePrefs.SetFloat("leftMax0", MenuGameVars.leftMax[0]);
                    PlayerSecurePrefs.SetFloat("leftMax1", MenuGameVars.leftMax[1]);

                    PlayerSecurePrefs.SetFloat("rightMax0", MenuGameVars.rightMax[0]);
                    PlayerSecurePrefs.SetFloat("rightMax1", MenuGameVars.rightMax[1]);

                    MenuGameVars.screenSizeX = Screen.width;
                    MenuGameVars.screenSizeY = Screen.height;
                    PlayerSecurePrefs.SetInt("screenSizeX", MenuGameVars.screenSizeX);
                    PlayerSecurePrefs.SetInt("screenSizeY", MenuGameVars.screenSizeY);

                    EndCheck();
                }
                else
                    Camera.main.orthographicSize = 17;
            }
        }
    }

    /// <summary>
    /// Hands the camera over to play: it enables CameraMovement, returns to zoom 0 at size 22 (the
    /// pairing ChangeCamFOV also uses), sets CamCheckDone, calls Game.Init on this object and
    /// removes only this component.
    /// </summary>
    public void EndCheck()
    {
        GetComponent<CameraMovement>().enabled = true;

        MenuGameVars.CamFOV = 0;

        MenuGameVars.CamCheckDone = true;

        Camera.main.orthographicSize = 22;

        GetComponent<Game>().Init();

        Destroy(this);
    }
}
