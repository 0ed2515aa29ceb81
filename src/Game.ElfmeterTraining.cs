/*
 * Sets up the ball and player targets for penalty kicks, and makes a held ball leave player 0
 * after a wait. GivePlayerFeldPosElfmeterTraining keeps the current taker in iActionPlayerExtra:
 * values 1–10 select Players[10] down to Players[1], and 12–21 select Players[21] down to
 * Players[12]. It places the ball on a penalty spot through BallPhysics and then writes ZielGo
 * targets for the keepers, the taker and the other players. CheckTorwartBallInHand uses the
 * deadline in fTowartGibtBallFreiBei across repeated calls and kicks the ball forward once that
 * deadline has passed.
 */
using UnityEngine;

public partial class Game : MonoBehaviour
{
    public virtual void GivePlayerFeldPosElfmeterTraining()
    {
        // Sets both controlled-player slots to -1, so neither slot holds a Players index while the
        // kick is set up.
        iPlayerSteuerbar[0] = -1;
        iPlayerSteuerbar[1] = -1;
        int a;
        float fZielY;
        int iShootDirection;
        // Below 7 and outside training, one kick is set up from iPlayerDidFoul. The else branch
        // handles training and all other values.
        if (iZweiteHalbzeitExtraTimePenalty < 7 && !MenuGameVars.oTraining)
        {
            // If iPlayerDidFoul is above 10, the ball goes on the spot in iPlayerDirectionUp and
            // the taker is the first available player scanning down from Players[10]. Otherwise
            // the ball goes on the mirrored spot and the scan starts at Players[21]. Neither scan
            // wraps.
            if (iPlayerDidFoul > 10)
            {
                GetComponent<BallPhysics>().ResetBall(new Vector3(0f, fBallRadius, vElfer * iPlayerDirectionUp), true, true);
                iShootDirection = iPlayerDirectionUp;
                iActionPlayerExtra = 1;
                while (!Players[11 - iActionPlayerExtra].GetComponent<Player>().isAvailable)
                    iActionPlayerExtra++;
            }
            else
            {
                GetComponent<BallPhysics>().ResetBall(new Vector3(0f, fBallRadius, vElfer * -iPlayerDirectionUp), true, true);
                iShootDirection = -iPlayerDirectionUp;
                iActionPlayerExtra = 12;
                while (!Players[33 - iActionPlayerExtra].GetComponent<Player>().isAvailable)
                    iActionPlayerExtra++;
            }
            // The regular formation is computed first, and the loops below only trim it.
            CheckBallFeldPos();
            GivePlayerFeldPos();
            for (a = 0; a < 10; a++)
                if (Players[a + 1].GetComponent<Player>().isAvailable)
                {
                    fZielY = Players[a + 1].GetComponent<Player>().ZielGo.y;
                    // Any target past vStrafRaum.y - 1 on the ball's half is pulled back to that
                    // line. For example, with vStrafRaum.y = 16, a target y of 20 becomes 15.
                    if (BallPos.z > 0f && fZielY > vStrafRaum.y - 1f)
                        Players[a + 1].GetComponent<Player>().ZielGo.y = vStrafRaum.y - 1f;
                    if (BallPos.z < 0f && fZielY < -vStrafRaum.y + 1f)
                        Players[a + 1].GetComponent<Player>().ZielGo.y = -vStrafRaum.y + 1f;
                }
            for (a = 0; a < 10; a++)
                if (Players[a + 12].GetComponent<Player>().isAvailable)
                {
                    fZielY = Players[a + 12].GetComponent<Player>().ZielGo.y;
                    if (BallPos.z > 0f && fZielY > vStrafRaum.y - 1f)
                        Players[a + 12].GetComponent<Player>().ZielGo.y = vStrafRaum.y - 1f;
                    if (BallPos.z < 0f && fZielY < -vStrafRaum.y + 1f)
                        Players[a + 12].GetComponent<Player>().ZielGo.y = -vStrafRaum.y + 1f;
                }
            // The keepers go one unit inside vAus.y, at opposite ends of the pitch.
            Players[0].GetComponent<Player>().ZielGo = new Vector2(0f, (vAus.y - 1f) * -iPlayerDirectionUp);
            Players[11].GetComponent<Player>().ZielGo = new Vector2(0f, (vAus.y - 1f) * iPlayerDirectionUp);
            // The taker's target replaces the trimmed one: (vElfer - 1) along the shot direction
            // for 1–10, and (vElfer - 4.5) for 12–21.
            if (iActionPlayerExtra < 11)
                Players[11 - iActionPlayerExtra].GetComponent<Player>().ZielGo = new Vector2(0f, (vElfer - 1f) * iShootDirection);
            else
                Players[33 - iActionPlayerExtra].GetComponent<Player>().ZielGo = new Vector2(0f, (vElfer - 4.5f) * iShootDirection);
        }
        else
        {
            // Shootout and training always use the spot in iPlayerDirectionUp, so every kick goes
            // at the same goal.
            GetComponent<BallPhysics>().ResetBall(new Vector3(0f, fBallRadius, vElfer * iPlayerDirectionUp), true, true);
            CheckBallFeldPos();
            if (MenuGameVars.oTraining)
            {
                // Training steps through takers 1–10 in order, wraps from 10 back to 1 and skips
                // unavailable players.
                iActionPlayerExtra++;
                if (iActionPlayerExtra > 10)
                    iActionPlayerExtra = 1;
                while (!Players[11 - iActionPlayerExtra].GetComponent<Player>().isAvailable)
                {
                    iActionPlayerExtra++;
                    if (iActionPlayerExtra > 10)
                        iActionPlayerExtra = 1;
                }
            }
            else if (iActionPlayerExtra == 0)
            {
                // Range(0, 101) yields 0 to 100, so 50 of the 101 values let the first team start
                // with taker 1. The rest start the second team with taker 12.
                if (UnityEngine.Random.Range(0, 101) < 50)
                {
                    oElferShootStartOwn = true;
                    iActionPlayerExtra = 1;
                }
                else
                {
                    oElferShootStartOwn = false;
                    iActionPlayerExtra = 12;
                }
            }
            else
            {
                // Each later call moves to the other team by 11. For example, 3 becomes 14 and 14
                // becomes 3, so both teams use the same ordinal.
                if (iActionPlayerExtra < 11)
                    iActionPlayerExtra += 11;
                else
                    iActionPlayerExtra -= 11;
                // Only the team that started advances its number, once per round. Starting with 1
                // gives the sequence 1, 12, 2, 13, 3, and so on.
                if (oElferShootStartOwn && iActionPlayerExtra < 11)
                {
                    iActionPlayerExtra++;
                    if (iActionPlayerExtra >= 11)
                        iActionPlayerExtra = 1;
                    while (!Players[11 - iActionPlayerExtra].GetComponent<Player>().isAvailable)
                    {
                        iActionPlayerExtra++;
                        if (iActionPlayerExtra >= 11)
                            iActionPlayerExtra = 1;
                    }
                }
                // Mirrors the block above for the second team starting, with wrapping from 21 back
                // to 12.
                if (!oElferShootStartOwn && iActionPlayerExtra > 11)
                {
                    iActionPlayerExtra++;
                    if (iActionPlayerExtra >= 22)
                        iActionPlayerExtra = 12;
                    while (!Players[33 - iActionPlayerExtra].GetComponent<Player>().isAvailable)
                    {
                        iActionPlayerExtra++;
                        if (iActionPlayerExtra > 21)
                            iActionPlayerExtra = 12;
                    }
                }
            }
            // Non-takers take their targets from Strategy row 608, with x mirrored for each team.
            // In training, the second team's field players keep their previous targets.
            for (a = 0; a < 10; a++)
            {
                if (Players[a + 1].GetComponent<Player>().isAvailable)
                    Players[a + 1].GetComponent<Player>().ZielGo = new Vector2(Strategy[608, a].x * iPlayerDirectionUp, Strategy[608, a].y * -iPlayerDirectionUp);
                if (!MenuGameVars.oTraining && Players[a + 12].GetComponent<Player>().isAvailable)
                    Players[a + 12].GetComponent<Player>().ZielGo = new Vector2(Strategy[608, a].x * -iPlayerDirectionUp, Strategy[608, a].y * -iPlayerDirectionUp);
            }
            // Both keepers start at the same goal line; the branches below move one of them away.
            Players[0].GetComponent<Player>().ZielGo = new Vector2(0f, (vAus.y - 1f) * iPlayerDirectionUp);
            Players[11].GetComponent<Player>().ZielGo = new Vector2(0f, (vAus.y - 1f) * iPlayerDirectionUp);
            if (iActionPlayerExtra < 11)
            {
                // In training, takers 6–10 keep Players[0] in goal and move Players[11] out beside
                // Strategy slot 0. The taker starts at (vElfer - 4.5).
                if (iActionPlayerExtra > 5 && MenuGameVars.oTraining)
                {
                    Players[0].GetComponent<Player>().ZielGo = new Vector2(0f, (vAus.y - 1f) * iPlayerDirectionUp);
                    Players[11].GetComponent<Player>().ZielGo = new Vector2((Strategy[608, 0].x - 2f) * iPlayerDirectionUp, (Strategy[608, 0].y - 3f) * -iPlayerDirectionUp);
                    Players[11 - iActionPlayerExtra].GetComponent<Player>().ZielGo = new Vector2(0f, (vElfer - 4.5f) * iPlayerDirectionUp);
                }
                else
                {
                    // This availability check is needed because the shootout path does not check
                    // the swapped index when the second team started.
                    while (!Players[11 - iActionPlayerExtra].GetComponent<Player>().isAvailable)
                    {
                        iActionPlayerExtra++;
                        if (iActionPlayerExtra > 10)
                            iActionPlayerExtra = 1;
                    }
                    // Players[0] steps out to 3 units off Strategy slot 0, Players[11] keeps goal,
                    // and the taker waits at (vElfer - 1).
                    Players[0].GetComponent<Player>().ZielGo = new Vector2(Strategy[608, 0].x * iPlayerDirectionUp, (Strategy[608, 0].y - 3f) * -iPlayerDirectionUp);
                    Players[11].GetComponent<Player>().ZielGo = new Vector2(0f, (vAus.y - 1f) * iPlayerDirectionUp);
                    Players[11 - iActionPlayerExtra].GetComponent<Player>().ZielGo = new Vector2(0f, (vElfer - 1f) * iPlayerDirectionUp);
                }
            }
            else
            {
                // Same re-check as above, covering the case where the first team started and the
                // second team's index was never checked.
                while (!Players[33 - iActionPlayerExtra].GetComponent<Player>().isAvailable)
                {
                    iActionPlayerExtra++;
                    if (iActionPlayerExtra > 21)
                        iActionPlayerExtra = 12;
                }
                // Mirror of the case above: Players[11] steps out, Players[0] keeps goal, and the
                // taker waits at (vElfer - 4.5).
                Players[11].GetComponent<Player>().ZielGo = new Vector2(Strategy[608, 0].x * -iPlayerDirectionUp, (Strategy[608, 0].y - 3f) * -iPlayerDirectionUp);
                Players[0].GetComponent<Player>().ZielGo = new Vector2(0f, (vAus.y - 1f) * iPlayerDirectionUp);
                Players[33 - iActionPlayerExtra].GetComponent<Player>().ZielGo = new Vector2(0f, (vElfer - 4.5f) * iPlayerDirectionUp);
            }
        }
    }

    public virtual void CheckTorwartBallInHand()
    {
        // Acts only while player 0 holds the ball and is the controlled player. Any other state
        // pushes the deadline 3.5 s ahead, so the release comes 3.5 s after both conditions first
        // hold.
        if (ballIsAttachedAtPlayer == 0 && iPlayerSteuerbar[0] == 0)
        {
            if (Time.time > fTowartGibtBallFreiBei)
            {
                GetComponent<AudioSource>().PlayOneShot(SoundBall);
                // The landing marker takes the keeper's heading, x and z, just above the ground.
                // It is then moved 9 units forward in its own frame to become the kick target.
                BallAuftreffPunkt.rotation = Players[iPlayerSteuerbar[0]].transform.rotation;
                BallAuftreffPunkt.position = new Vector3(Players[iPlayerSteuerbar[0]].transform.position.x, 0.025f, Players[iPlayerSteuerbar[0]].transform.position.z);
                BallAuftreffPunkt.Translate(0f, 0f, 9f);
                // Setting full alpha and enabling the renderer makes the marker visible at the
                // target.
                Color color = BallAuftreffPunkt.GetComponent<Renderer>().material.color;
                color.a = 1f;
                BallAuftreffPunkt.GetComponent<Renderer>().material.color = color;
                BallAuftreffPunkt.GetComponent<Renderer>().enabled = true;
                // Kicks toward the marker using the keeper's schussStaerke.
                GetComponent<BallPhysics>().ShootBall(0.2f, BallAuftreffPunkt.position, -1, Players[iPlayerSteuerbar[0]].GetComponent<Player>().schussStaerke);
                if (goodGraphics)
                    MarkShotAndAfterTouch(0);
            }
        }
        else
            fTowartGibtBallFreiBei = Time.time + 3.5f;
    }
}
