/*
 * Each frame moves the camera's transform in x and z toward ballPosition, at a speed proportional
 * to the distance, capped at maxSpeed and scaled by Game.timeDeltaTime. The camera stays inside
 * the limits that CameraCheckBorders stored in MenuGameVars for the current MenuGameVars.CamFOV.
 * ChangeCamFOV toggles that index together with the orthographic size, and ResetCamera then snaps
 * the camera onto the ball within the new limits. World z is driven through speed.y.
 */
using UnityEngine;

[System.Serializable]
public class CameraMovement : MonoBehaviour {

    // GAME
    public Transform ballPosition;
    /// <summary>
    /// x holds the speed along world x and y the speed along world z; Update recomputes them from
    /// the distance before each use.
    /// </summary>
    public Vector2 speed;
    public float maxSpeed;
    /// <summary>
    /// Turns distance into speed: with 1, a ball 4 units to the left gives speed -4, so at a time
    /// step of 0.02 the camera moves 0.08.
    /// </summary>
    public float beschleunigung;
    /// <summary>
    /// World y that ResetCamera places the camera at.
    /// </summary>
    public int heightY;

    // Use this for initialization
    public CameraMovement()
    {
        // Defaults only; values serialized in the editor replace them.
        maxSpeed = 30;
        beschleunigung = 1;
    }

    // Update is called once per frame
    public new void Update()
    {
        float abstand;
        
        // Following to the left happens only while the camera is still right of leftMax, so at the
        // limit it stays put.
        if (ballPosition.position.x < transform.position.x)
        {
            if (transform.position.x > MenuGameVars.leftMax[MenuGameVars.CamFOV])
            {
                abstand = transform.position.x - ballPosition.position.x;
                speed.x = -abstand * beschleunigung;
                if (speed.x < -maxSpeed)
                    speed.x = -maxSpeed;
                Vector3 pos = transform.position;
                pos.x = transform.position.x + (speed.x * Game.timeDeltaTime);
                transform.position = pos;

                // If the step passed the ball, which needs beschleunigung times the time step to
                // exceed 1, the camera lands on the ball and its speed is zeroed.
                if (ballPosition.position.x > transform.position.x)
                {
                    pos = transform.position;
                    pos.x = ballPosition.position.x;
                    transform.position = pos;
                    speed.x = 0;
                }
                // The step may cross the limit, so it is clamped back to leftMax.
                if (transform.position.x < MenuGameVars.leftMax[MenuGameVars.CamFOV])
                {
                    pos = transform.position;
                    pos.x = MenuGameVars.leftMax[MenuGameVars.CamFOV];
                    transform.position = pos;
                }
            }
        }
        // Uses the position after the left branch, so when that branch landed exactly on the ball
        // this one does nothing.
        if (ballPosition.position.x > transform.position.x)
        {
            if (transform.position.x < MenuGameVars.rightMax[MenuGameVars.CamFOV])
            {
                abstand = ballPosition.position.x - transform.position.x;
                speed.x = abstand * beschleunigung;
                if (speed.x > maxSpeed)
                    speed.x = maxSpeed;
                Vector3 pos = transform.position;
                pos.x = transform.position.x + (speed.x * Game.timeDeltaTime);
                transform.position = pos;

                if (ballPosition.position.x < transform.position.x)
                {
                    pos = transform.position;
                    pos.x = ballPosition.position.x;
                    transform.position = pos;
                    speed.x = 0;
                }
                if (transform.position.x > MenuGameVars.rightMax[MenuGameVars.CamFOV])
                {
                    pos = transform.position;
                    pos.x = MenuGameVars.rightMax[MenuGameVars.CamFOV];
                    transform.position = pos;
                }
            }
        }
        // Same scheme on z toward the bottom limit, with speed.y as the z speed.
        if (ballPosition.position.z < transform.position.z)
        {
            if (transform.position.z > MenuGameVars.bottomMax[MenuGameVars.CamFOV])
            {
                abstand = transform.position.z - ballPosition.position.z;
                speed.y = -abstand * beschleunigung;
                if (speed.y < -maxSpeed)
                    speed.y = -maxSpeed;
                Vector3 pos = transform.position;
                pos.z = transform.position.z + (speed.y * Game.timeDeltaTime);
                transform.position = pos;

                if (ballPosition.position.z > transform.position.z)
                {
                    pos = transform.position;
                    pos.z = ballPosition.position.z;
                    transform.position = pos;
                    speed.y = 0;
                }
                if (transform.position.z < MenuGameVars.bottomMax[MenuGameVars.CamFOV])
                {
                    pos = transform.position;
                    pos.z = MenuGameVars.bottomMax[MenuGameVars.CamFOV];
                    transform.position = pos;
                }
            }
        }
        // Mirror of the bottom case, following upward in z and clamping to topMax.
        if (ballPosition.position.z > transform.position.z)
        {
            if (transform.position.z < MenuGameVars.topMax[MenuGameVars.CamFOV])
            {
                abstand = ballPosition.position.z - transform.position.z;
                speed.y = abstand * beschleunigung;
                if (speed.y > maxSpeed)
                    speed.y = maxSpeed;
                Vector3 pos = transform.position;
                pos.z = transform.position.z + (speed.y * Game.timeDeltaTime);
                transform.position = pos;

                if (ballPosition.position.z < transform.position.z)
                {
                    pos = transform.position;
                    pos.z = ballPosition.position.z;
                    transform.position = pos;
                    speed.y = 0;
                }
                if (transform.position.z > MenuGameVars.topMax[MenuGameVars.CamFOV])
                {
                    pos = transform.position;
                    pos.z = MenuGameVars.topMax[MenuGameVars.CamFOV];
                    transform.position = pos;
                }
            }
        }
    }

    /// <summary>
    /// Toggles between zoom 0 at size 22 and zoom 1 at size 17, the same pairing CameraCheckBorders
    /// measured under, so the limits read next match the view.
    /// </summary>
    public void ChangeCamFOV()
    {
        if (MenuGameVars.CamFOV == 0)
        {
            Camera.main.orthographicSize = 17;
            MenuGameVars.CamFOV = 1;
        }
        else
        {
            Camera.main.orthographicSize = 22;
            MenuGameVars.CamFOV = 0;
        }

        ResetCamera();
    }

    /// <summary>
    /// Puts the camera straight over the ball at height heightY, then clamps x and z to the current
    /// zoom's limits; speed is left as it was.
    /// </summary>
    public void ResetCamera()
    {
        float f1x = ballPosition.position.x;
        int heightYY = heightY;
        float f1z = ballPosition.position.z;

        Vector3 pos = transform.position;
        pos.x = f1x;
        transform.position = pos;

        pos = transform.position;
        pos.y = heightYY;
        transform.position = pos;

        pos = transform.position;
        pos.z = f1z;
        transform.position = pos;

        if (transform.position.x < MenuGameVars.leftMax[MenuGameVars.CamFOV])
        {
            pos = transform.position;
            pos.x = MenuGameVars.leftMax[MenuGameVars.CamFOV];
            transform.position = pos;
        }
        if (transform.position.x > MenuGameVars.rightMax[MenuGameVars.CamFOV])
        {
            pos = transform.position;
            pos.x = MenuGameVars.rightMax[MenuGameVars.CamFOV];
            transform.position = pos;
        }
        if (transform.position.z < MenuGameVars.bottomMax[MenuGameVars.CamFOV])
        {
            pos = transform.position;
            pos.z = MenuGameVars.bottomMax[MenuGameVars.CamFOV];
            transform.position = pos;
        }
        if (transform.position.z > MenuGameVars.topMax[MenuGameVars.CamFOV])
        {
            pos = transform.position;
            pos.z = MenuGameVars.topMax[MenuGameVars.CamFOV];
            transform.position = pos;
        }
    }

    /// <summary>
    /// Zeroes both speed components; Update recomputes them on the next frame the camera follows.
    /// </summary>
    public void ImmediateStopCamera()
    {
        speed.x = 0;
        speed.y = 0;
    }
}
