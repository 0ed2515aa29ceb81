/*
 * Draws the group stage into MenuGameVars.Tabelle. Each group's six matches are first written as
 * two-digit codes whose tens and ones digits are slot numbers 1 to 4 in that group. One pattern
 * set applies for iTournamentSetting below 2 (8 groups) and another for 2 and up (6 groups). Teams
 * with a pot entry in TeamTabelleTopfWM or TeamTabelleTopfEM are then placed into group slots,
 * fixed for settings 0 and 2 and shuffled otherwise. Each code is finally replaced by first
 * team*100+second team, and result columns, the knockout table and oTurnierInProgress are reset.
 */
using UnityEngine;

[System.Serializable]
public class CreateTabelle : MonoBehaviour {

    // GAME
    public CreateTabelle()
    {
    
    }

    public void MakeTabelle()
    {
      if (MenuGameVars.iTournamentSetting < 2)
      {
        // Row is the group and column the match; every row holds the six pairings of 4 slots, only
        // in different orders.
        MenuGameVars.Tabelle[0,0,0] = 12; MenuGameVars.Tabelle[0,1,0] = 34; MenuGameVars.Tabelle[0,2,0] = 13; MenuGameVars.Tabelle[0,3,0] = 42; MenuGameVars.Tabelle[0,4,0] = 41; MenuGameVars.Tabelle[0,5,0] = 23;
          MenuGameVars.Tabelle[1,0,0] = 12; MenuGameVars.Tabelle[1,1,0] = 34; MenuGameVars.Tabelle[1,2,0] = 42; MenuGameVars.Tabelle[1,3,0] = 13; MenuGameVars.Tabelle[1,4,0] = 41; MenuGameVars.Tabelle[1,5,0] = 23;
          MenuGameVars.Tabelle[2,0,0] = 12; MenuGameVars.Tabelle[2,1,0] = 34; MenuGameVars.Tabelle[2,2,0] = 13; MenuGameVars.Tabelle[2,3,0] = 42; MenuGameVars.Tabelle[2,4,0] = 41; MenuGameVars.Tabelle[2,5,0] = 23;
          MenuGameVars.Tabelle[3,0,0] = 12; MenuGameVars.Tabelle[3,1,0] = 34; MenuGameVars.Tabelle[3,2,0] = 13; MenuGameVars.Tabelle[3,3,0] = 42; MenuGameVars.Tabelle[3,4,0] = 23; MenuGameVars.Tabelle[3,5,0] = 41;
          MenuGameVars.Tabelle[4,0,0] = 12; MenuGameVars.Tabelle[4,1,0] = 34; MenuGameVars.Tabelle[4,2,0] = 13; MenuGameVars.Tabelle[4,3,0] = 42; MenuGameVars.Tabelle[4,4,0] = 41; MenuGameVars.Tabelle[4,5,0] = 23;
          MenuGameVars.Tabelle[5,0,0] = 12; MenuGameVars.Tabelle[5,1,0] = 34; MenuGameVars.Tabelle[5,2,0] = 13; MenuGameVars.Tabelle[5,3,0] = 42; MenuGameVars.Tabelle[5,4,0] = 41; MenuGameVars.Tabelle[5,5,0] = 23;
          MenuGameVars.Tabelle[6,0,0] = 12; MenuGameVars.Tabelle[6,1,0] = 34; MenuGameVars.Tabelle[6,2,0] = 13; MenuGameVars.Tabelle[6,3,0] = 42; MenuGameVars.Tabelle[6,4,0] = 23; MenuGameVars.Tabelle[6,5,0] = 41;
          MenuGameVars.Tabelle[7,0,0] = 12; MenuGameVars.Tabelle[7,1,0] = 34; MenuGameVars.Tabelle[7,2,0] = 42; MenuGameVars.Tabelle[7,3,0] = 13; MenuGameVars.Tabelle[7,4,0] = 23; MenuGameVars.Tabelle[7,5,0] = 41;
        
        }
        else
        {
          // Only rows 0 to 5 are written for this mode; the digit order decides which team becomes
          // the hundreds part later, so 31 and 13 differ.
          MenuGameVars.Tabelle[0,0,0] = 12; MenuGameVars.Tabelle[0,1,0] = 34; MenuGameVars.Tabelle[0,2,0] = 24; MenuGameVars.Tabelle[0,3,0] = 13; MenuGameVars.Tabelle[0,4,0] = 41; MenuGameVars.Tabelle[0,5,0] = 23;
          MenuGameVars.Tabelle[1,0,0] = 12; MenuGameVars.Tabelle[1,1,0] = 34; MenuGameVars.Tabelle[1,2,0] = 42; MenuGameVars.Tabelle[1,3,0] = 31; MenuGameVars.Tabelle[1,4,0] = 23; MenuGameVars.Tabelle[1,5,0] = 41;
          MenuGameVars.Tabelle[2,0,0] = 12; MenuGameVars.Tabelle[2,1,0] = 34; MenuGameVars.Tabelle[2,2,0] = 42; MenuGameVars.Tabelle[2,3,0] = 31; MenuGameVars.Tabelle[2,4,0] = 41; MenuGameVars.Tabelle[2,5,0] = 23;
          MenuGameVars.Tabelle[3,0,0] = 12; MenuGameVars.Tabelle[3,1,0] = 34; MenuGameVars.Tabelle[3,2,0] = 42; MenuGameVars.Tabelle[3,3,0] = 31; MenuGameVars.Tabelle[3,4,0] = 23; MenuGameVars.Tabelle[3,5,0] = 41;
          MenuGameVars.Tabelle[4,0,0] = 12; MenuGameVars.Tabelle[4,1,0] = 34; MenuGameVars.Tabelle[4,2,0] = 42; MenuGameVars.Tabelle[4,3,0] = 31; MenuGameVars.Tabelle[4,4,0] = 41; MenuGameVars.Tabelle[4,5,0] = 23;
          MenuGameVars.Tabelle[5,0,0] = 12; MenuGameVars.Tabelle[5,1,0] = 34; MenuGameVars.Tabelle[5,2,0] = 42; MenuGameVars.Tabelle[5,3,0] = 31; MenuGameVars.Tabelle[5,4,0] = 23; MenuGameVars.Tabelle[5,5,0] = 41;
        }
        MenuGameVars.oTurnierInProgress = false;
        
        int i; int j;
        int g1; int g2;
        int[] Topf = new int[4];
        bool[] TopfSwitch = new bool[4];
        int[] iGrp = new int[32];
        int[,] TeamNo = new int[8,4];
        // The third index 1 is cleared to -1 for all eight groups and six matches in either mode,
        // and the 16 knockout rows follow.
        for (i=0;i<8;i++)
        {
            for (j = 0; j < 6; j++)
                MenuGameVars.Tabelle[i, j, 1] = -1;
        }
        for (i = 0; i < 16; i++)
        {
            MenuGameVars.TabelleKO[i,0] = -1;
            MenuGameVars.TabelleKO[i,1] = -1;
        }
        // Gruppenauslosung
        if (MenuGameVars.iTournamentSetting < 2)
        {
          MenuGameVars.iAmountTurnierTeams = 0;
          // Collects, in iTeamNoGesamt order, only teams whose WM pot entry is above -1;
          // iAmountTurnierTeams ends as their count.
          for (i = 0; i < MenuGameVars.iAmountTeams; i++)
            if (MenuGameVars.TeamTabelleTopfWM[MenuGameVars.iTeamNoGesamt[i]] > -1)
            {
              MenuGameVars.iTeamNoTurnier[MenuGameVars.iAmountTurnierTeams] = MenuGameVars.iTeamNoGesamt[i];
              MenuGameVars.iAmountTurnierTeams++;
            }
          // Dividing the pot entry by 10 leaves a two-digit group-slot code: an entry of 231 gives
          // 23, meaning group 2, slot 3.
          for(i=0;i<MenuGameVars.iAmountTurnierTeams;i++)
              iGrp[i] = MenuGameVars.TeamTabelleTopfWM[MenuGameVars.iTeamNoTurnier[i]]/10;

          if (MenuGameVars.iTournamentSetting == 0)
          {
            for(i=0;i<4;i++)
            {
                Topf[i] = 0;
                TopfSwitch[i] = false;
            }
          }
          else
          {
            for(i=0;i<4;i++)
            {
                // Integer Random.Range excludes the upper bound, so each slot's shift is 0 to 8.
                // The 51-of-101 test leaves a slot unmirrored slightly more than half the time.
                Topf[i] = Random.Range(0,9);
                if (Random.Range(0,101) < 51)
                    TopfSwitch[i] = false;
                else
                    TopfSwitch[i] = true;
            }
          }
          for(i=0;i<MenuGameVars.iAmountTurnierTeams;i++)
          {
              // Example with code 23 and Topf[2] of 7: group 2+7=9 wraps to 1, so the team goes to
              // row 0, or to row 7 when slot 3 is mirrored. Shift and mirror apply per slot, so
              // teams of one slot in different groups keep different rows.
              g1 = iGrp[i]/10;
              g2 = iGrp[i] - g1*10;
              g1 = g1 + Topf[g2-1];
              if (g1 > 8)
                g1 = g1 - 8;
              if (TopfSwitch[g2-1])
                  TeamNo[8-g1,g2-1] = MenuGameVars.iTeamNoTurnier[i];
              else
                  TeamNo[g1-1,g2-1] = MenuGameVars.iTeamNoTurnier[i];
          }
          // Paarung ersetzen
          for (i=0;i<8;i++)
          {
            for (j=0;j<6;j++)
            {
                // Example: code 34 in group i becomes TeamNo[i,2]*100+TeamNo[i,3], so teams 5 and
                // 17 give 517; a slot no team landed in stays 0.
                g1 = MenuGameVars.Tabelle[i,j,0]/10;
                g2 = MenuGameVars.Tabelle[i,j,0] - g1*10;
                MenuGameVars.Tabelle[i,j,0] = TeamNo[i,g1-1]*100+TeamNo[i,g2-1];
            }
          }
        }
        else
        {
          MenuGameVars.iAmountTurnierTeams = 0;
          // Same selection as above, using the EM pot table.
          for (i = 0; i < MenuGameVars.iAmountTeams; i++)
            if (MenuGameVars.TeamTabelleTopfEM[MenuGameVars.iTeamNoGesamt[i]] > -1)
            {
              MenuGameVars.iTeamNoTurnier[MenuGameVars.iAmountTurnierTeams] = MenuGameVars.iTeamNoGesamt[i];
              MenuGameVars.iAmountTurnierTeams++;
            }
          for(i=0;i<MenuGameVars.iAmountTurnierTeams;i++)
              iGrp[i] = MenuGameVars.TeamTabelleTopfEM[MenuGameVars.iTeamNoTurnier[i]]/10;

          // Setting 2 keeps the drawn order; any higher setting shifts each slot by 0 to 6 and may
          // mirror it.
          if (MenuGameVars.iTournamentSetting == 2)
          {
            for(i=0;i<4;i++)
            {
                Topf[i] = 0;
                TopfSwitch[i] = false;
            }
          }
          else
          {
            for(i=0;i<4;i++)
            {
                Topf[i] = Random.Range(0,7);
                if (Random.Range(0,101) < 51)
                    TopfSwitch[i] = false;
                else
                    TopfSwitch[i] = true;
            }
          }
          for(i=0;i<MenuGameVars.iAmountTurnierTeams;i++)
          {
              g1 = iGrp[i]/10;
              g2 = iGrp[i] - g1*10;
              g1 = g1 + Topf[g2-1];
              // Wraps into 1 to 6, and the mirror maps group 1 to row 5 and group 6 to row 0.
              if (g1 > 6)
                g1 = g1 - 6;
              if (TopfSwitch[g2-1])
                  TeamNo[6-g1,g2-1] = MenuGameVars.iTeamNoTurnier[i];
              else
                  TeamNo[g1-1,g2-1] = MenuGameVars.iTeamNoTurnier[i];
          }
          // Paarung ersetzen
          for (i=0;i<6;i++)
          {
            for (j=0;j<6;j++)
            {
                // Only the six rows written for this mode are converted here.
                g1 = MenuGameVars.Tabelle[i,j,0]/10;
                g2 = MenuGameVars.Tabelle[i,j,0] - g1*10;
                MenuGameVars.Tabelle[i,j,0] = TeamNo[i,g1-1]*100+TeamNo[i,g2-1];
            }
          }
        }
    }
}
