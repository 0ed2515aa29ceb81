/*
 * Cycles MenuGameVars.iTournamentSetting through tournamentSetting and shows it. It then rebuilds
 * the table with CreateTabelle, keeping the same team selected in slot 3 of iPlayingTeams if
 * possible. Finally it reloads the current scene.
 */
using System;
using UnityEngine;

[System.Serializable]
public class OptionMenuButtonTournament : AbstractOptionMenuButton
{
    public string[] tournamentSetting;

    public override void Start()
    {
        base.Start();
        SetText(tournamentSetting[MenuGameVars.iTournamentSetting]);
    }

    public virtual void OnActivate()
    {
        int index;
        int j;
        int iTeamNo;
        MenuGameVars.iTournamentSetting = (MenuGameVars.iTournamentSetting + 1) % tournamentSetting.Length;
        SetText(tournamentSetting[MenuGameVars.iTournamentSetting]);
        // The team number in slot 3 is read before MakeTabelle rebuilds iTeamNoTurnier, because
        // the same index may point to a different team afterward.
        iTeamNo = MenuGameVars.iTeamNoTurnier[MenuGameVars.iPlayingTeams[3]];
        GetComponent<CreateTabelle>().MakeTabelle();
        index = -1;
        j = 0;
        // Searches the rebuilt list for that team number; if it appears more than once, the last
        // match is used.
        while (j < MenuGameVars.iAmountTurnierTeams)
        {
            if (iTeamNo == MenuGameVars.iTeamNoTurnier[j])
                index = j;
            j++;
        }
        // If the team is no longer in the list, slot 3 falls back to the first entry.
        if (index > -1)
            MenuGameVars.iPlayingTeams[3] = index;
        else
            MenuGameVars.iPlayingTeams[3] = 0;
        MenuGameVars.iPlayingTeams[4] = 0;
        // Reloading the current scene lets every menu object start again from the updated
        // settings.
        Application.LoadLevel(Application.loadedLevel);
    }
}
