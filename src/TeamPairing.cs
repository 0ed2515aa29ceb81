/*
 * One pairing cell on the table: two flag renderers and two score labels. Start hides the cell,
 * and DisplayGame fills in both teams and the score, then shows it. DisplayGame has to run after
 * Start, since Start hides the object again.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TeamPairing : MonoBehaviour
{
    public Renderer left;

    public Renderer right;

    public TextMesh leftResult;

    public TextMesh rightResult;

    public virtual void Start()
    {
        SetVisible(false);
    }

    public virtual void SetVisible(bool visible)
    {
        // Activates or deactivates this GameObject together with all its children.
        gameObject.SetActiveRecursively(visible);
    }

    public virtual void SetLeft(Team team)
    {
        left.material.mainTexture = team.flagge;
    }

    public virtual void SetRight(Team team)
    {
        right.material.mainTexture = team.flagge;
    }

    public virtual void SetResult(int left, int right)
    {
        // Concatenating with an empty string turns the score into text; for example, 3 becomes
        // "3".
        leftResult.text = left + string.Empty;
        rightResult.text = right + string.Empty;
    }

    public virtual void DisplayGame(Team leftTeam, Team rightTeam, int leftScore, int rightScore)
    {
        SetLeft(leftTeam);
        SetRight(rightTeam);
        SetResult(leftScore, rightScore);
        // The cell is made visible only after flags and scores are set.
        SetVisible(true);
    }
}
