/*
 * Runs a three-flag carousel for choosing a team. The chosen index is written into an
 * iPlayingTeams slot and maps to a team id through the tournament list (iTeamNoTurnier) or the
 * full list (iTeamNoGesamt). Each change refreshes the flags, the name, the shirt preview and the
 * strength bar. A chooser with otherTeamChooser registers itself on that partner as
 * dependingTeamChooser, so a change on either side rechecks shirt clashes.
 */
using System;
using UnityEngine;

[Serializable]
public class TeamChooser : MonoBehaviour
{
    private int index;

    private GameObject flaggenTexturen;

    public Renderer left;

    public Renderer current;

    public Renderer right;

    public AbstractOptionMenuButton teamName;

    public TeamChooserPlayerPreview playerPreview;

    public TeamStrengthDisplay strengthDisplay;

    public bool chooseMyTeam = true;

    public TeamChooser otherTeamChooser;

    private TeamChooser dependingTeamChooser;
	
	/// <summary>
	/// Own slot is 2*TrSchTou-1 and the opponent's is 2*TrSchTou; for example, 2 gives slots 3 and
	/// 4. Values above 1 use the tournament team list, and 0 leaves both slots at 0.
	/// </summary>
	public int TrSchTou;
	
	private int TrSchTouSelf;
	
	private int TrSchTouOpp;

    private int count;

	public virtual void Start()
	{
		// The flag textures are read from a MenuGameVars component on this named object, which
		// must exist before Start runs.
		flaggenTexturen = GameObject.Find("_FlaggenTexturen(Clone)");
		if(TrSchTou!=0)
		{
			TrSchTouSelf=TrSchTou*2-1;
			TrSchTouOpp=TrSchTou*2;
		}
		if(TrSchTou>1)
			count=MenuGameVars.iAmountTurnierTeams;
		else
			count=MenuGameVars.iAmountTeams;
        if (chooseMyTeam)
        {
			index=MenuGameVars.iPlayingTeams[TrSchTouSelf];
        }
        else
        {
			index=MenuGameVars.iPlayingTeams[TrSchTouOpp];
        }

        // The partner learns about this chooser only once this Start has run.
        if (otherTeamChooser != null)
        {
			otherTeamChooser.dependingTeamChooser = this;
        }
        SetTeam();
	}

    public virtual void Move(int by)
    {
		// Adding count keeps the sum non-negative before the modulo; for example, count 16, index
		// 0 and by -1 give 15.
		index = (index + by + count) % count;
		SetTeam();
    }

    private void SetTeam()
    {
        if (chooseMyTeam)
        {	
			MenuGameVars.iPlayingTeams[TrSchTouSelf]=index;
        }
		else
        {	
			MenuGameVars.iPlayingTeams[TrSchTouOpp]=index;
        }
		int leftIndex = (index - 1 + count) % count;
		int rightIndex = (index + 1) % count;
		
		if(TrSchTou>1)//Turnier
		{
			current.material.mainTexture = flaggenTexturen.GetComponent<MenuGameVars>().Flaggen[MenuGameVars.iTeamNoTurnier[index]];
			if (left && right)
			{
				left.material.mainTexture = flaggenTexturen.GetComponent<MenuGameVars>().Flaggen[MenuGameVars.iTeamNoTurnier[leftIndex]];
				right.material.mainTexture = flaggenTexturen.GetComponent<MenuGameVars>().Flaggen[MenuGameVars.iTeamNoTurnier[rightIndex]];
			}
			teamName.SetText(MenuGameVars.TeamNameABK[MenuGameVars.iTeamNoTurnier[index]]);
		}
		else//gesamt
		{
			current.material.mainTexture = flaggenTexturen.GetComponent<MenuGameVars>().Flaggen[MenuGameVars.iTeamNoGesamt[index]];
			if (left && right)
			{
				left.material.mainTexture = flaggenTexturen.GetComponent<MenuGameVars>().Flaggen[MenuGameVars.iTeamNoGesamt[leftIndex]];
				right.material.mainTexture = flaggenTexturen.GetComponent<MenuGameVars>().Flaggen[MenuGameVars.iTeamNoGesamt[rightIndex]];
			}
			teamName.SetText(MenuGameVars.TeamNameABK[MenuGameVars.iTeamNoGesamt[index]]);
		}
		//show our trikots in playerPreview
        int chooseType = 0;
        if (MenuGameVars.oSimpleTrikots[TrSchTou])
        {
            if (otherTeamChooser != null)
			{
                chooseType = 2;
			}
			if(TrSchTou>1)
			{
				if(MenuGameVars.TeamShirtColor[MenuGameVars.iTeamNoTurnier[index]]<0)
				{
					chooseType++;
				}
			}
			else
			{
				if(MenuGameVars.TeamShirtColor[MenuGameVars.iTeamNoGesamt[index]]<0)
				{
					chooseType++;
				}
			}
            SetPlayerPreview(chooseType-4);
        }
        else
        {
			if(TrSchTou>1)
			{
				SetPlayerPreview(MenuGameVars.iTeamNoTurnier[index]);
			}
			else
			{
				SetPlayerPreview(MenuGameVars.iTeamNoGesamt[index]);
			}
        }

		//set our strength in strengthDisplay
		if(TrSchTou>1)
		{
			strengthDisplay.Set(MenuGameVars.TeamStark[MenuGameVars.iTeamNoTurnier[index]]);
		}
		else
		{
			strengthDisplay.Set(MenuGameVars.TeamStark[MenuGameVars.iTeamNoGesamt[index]]);
		}
    }

    private void SetPlayerPreview(int i)
    {
		playerPreview.Set(i + 4);
        // Clashes are checked only for team shirts. A chooser with a partner checks itself; one
        // without asks the chooser that depends on it.
        if (!MenuGameVars.oSimpleTrikots[TrSchTou])
        {
			if (otherTeamChooser != null)
			{	
				RethinkTrikotChoice(otherTeamChooser);
			}
			else if (dependingTeamChooser != null)
			{	
				dependingTeamChooser.RethinkTrikotChoice(this);
			}
        }
    }

    private void RethinkTrikotChoice(TeamChooser other)
    {
		bool clash;
		// Colours clash when their absolute values are equal, so the sign flag is ignored. A clash
		// swaps the preview to the alternate shirt sheet.
		if(TrSchTou>1)
		{
			clash=Mathf.Abs(MenuGameVars.TeamShirtColor[MenuGameVars.iTeamNoTurnier[MenuGameVars.iPlayingTeams[TrSchTouSelf]]])==Mathf.Abs(MenuGameVars.TeamShirtColor[MenuGameVars.iTeamNoTurnier[MenuGameVars.iPlayingTeams[TrSchTouOpp]]]);
		}
		else
		{
			clash=Mathf.Abs(MenuGameVars.TeamShirtColor[MenuGameVars.iTeamNoGesamt[MenuGameVars.iPlayingTeams[TrSchTouSelf]]])==Mathf.Abs(MenuGameVars.TeamShirtColor[MenuGameVars.iTeamNoGesamt[MenuGameVars.iPlayingTeams[TrSchTouOpp]]]);
		}
        playerPreview.SetOtherTrikots(clash);
    }
}
