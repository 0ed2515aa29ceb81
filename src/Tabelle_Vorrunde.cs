/*
 * Draws the group-stage table onto flag renderers and 3D text, four groups per page, from the
 * shared MenuGameVars tables. Start finds the flag-texture object and draws page 0. DrawTabelle
 * first calls GruppSiegAnzeige for the qualifier labels. It then decodes each group's six matches,
 * adds up points, fills the score and point labels, and shows the knockout pairings once they are
 * stored. The page comes from MenuGameVars.TabellenSeite, so a page change shows only after
 * DrawTabelle runs again.
 */
using UnityEngine;

[System.Serializable]
public class Tabelle_Vorrunde : MonoBehaviour {
	
	public Renderer[] Teams;
	public TextMesh[] Scores;
	public TextMesh[] ScoresShadow;
	public Renderer[] Winners;
	public TextMesh[] Points;
	public TextMesh[] PointsShadow;
	public GameObject PreviousButton;	
	public GameObject[] EMHidePage2;
	public GameObject[] EMShowPage2;
	public TextMesh[] EMText;
	
	public TextMesh[] GruppSiegAz;
	public TextMesh[] GruppSiegAzShadow;
	
	
	/// <summary>
	/// Its MenuGameVars component supplies the Flaggen textures, indexed by team number. It is
	/// found by name in Start, so it must exist by then.
	/// </summary>
	private GameObject flaggenTexturen; 

	public void  Start (){
		// init members
		flaggenTexturen = GameObject.Find("_FlaggenTexturen(Clone)");
		MenuGameVars.TabellenSeite = 0;
		DrawTabelle();
	}

	/// <summary>
	/// Labels stay empty until the first knockout pairing is stored: slot 0 for fields above 16,
	/// slot 7 for exactly 16. With 32 teams, page 0 shows groups A to D and other pages show E to
	/// H. Any other count that gets this far shows the fixed mixed set, "-3" entries included.
	/// </summary>
	public void  GruppSiegAnzeige (){
		
		bool bAnzeigen=true;
		if (MenuGameVars.TabelleKO[0,0]>0 && MenuGameVars.iAmountTurnierTeams>16) bAnzeigen = false;
		if (MenuGameVars.TabelleKO[7,0]>0 && MenuGameVars.iAmountTurnierTeams==16) bAnzeigen = false;
		if (bAnzeigen)
		{
			GruppSiegAz[0].text=string.Empty;
			GruppSiegAz[1].text=string.Empty;
			GruppSiegAz[2].text=string.Empty;
			GruppSiegAz[3].text=string.Empty;
			GruppSiegAz[4].text=string.Empty;
			GruppSiegAz[5].text=string.Empty;
			GruppSiegAz[6].text=string.Empty;
			GruppSiegAz[7].text=string.Empty;
		}
		else if (MenuGameVars.iAmountTurnierTeams==32)
		{
			if (MenuGameVars.TabellenSeite==0) 
			{
				GruppSiegAz[0].text="A1";
				GruppSiegAz[1].text="B2";
				GruppSiegAz[2].text="B1";
				GruppSiegAz[3].text="A2";
				GruppSiegAz[4].text="C1";
				GruppSiegAz[5].text="D2";
				GruppSiegAz[6].text="D1";
				GruppSiegAz[7].text="C2";
			}
			else
			{
				GruppSiegAz[0].text="E1";
				GruppSiegAz[1].text="F2";
				GruppSiegAz[2].text="F1";
				GruppSiegAz[3].text="E2";
				GruppSiegAz[4].text="G1";
				GruppSiegAz[5].text="H2";
				GruppSiegAz[6].text="H1";
				GruppSiegAz[7].text="G2";
			}
		}
		else
		{
			if (MenuGameVars.TabellenSeite==0) 
			{
				GruppSiegAz[0].text="A2";
				GruppSiegAz[1].text="C2";
				GruppSiegAz[2].text="B1";
				GruppSiegAz[3].text="-3";
				GruppSiegAz[4].text="D1";
				GruppSiegAz[5].text="-3";
				GruppSiegAz[6].text="F1";
				GruppSiegAz[7].text="E2";
			}
			else
			{
				GruppSiegAz[0].text="C1";
				GruppSiegAz[1].text="-3";
				GruppSiegAz[2].text="A1";
				GruppSiegAz[3].text="-3";
				GruppSiegAz[4].text="E1";
				GruppSiegAz[5].text="D2";
				GruppSiegAz[6].text="B2";
				GruppSiegAz[7].text="F2";
			}
		}
		
		// Each shadow copies its label, so the shadow array must be at least as long as
		// GruppSiegAz.
		for (var u=0 ; u < GruppSiegAz.Length ; u++)
			GruppSiegAzShadow[u].text = GruppSiegAz[u].text;
	}
	
	/// <summary>
	/// Match codes pack two team numbers as first*100+second, and results pack goals the same way;
	/// -1 means unplayed. For example, code 1207 gives teams 12 and 7, and result 201 gives a 2:1
	/// win for team 12.
	/// </summary>
	public void  DrawTabelle (){
	
		int i,j,t1,t2;
		var TorePunkte = new int[MenuGameVars.iAmountTeams];
		int l,Nummer;
		int gezSpieltage = 4;
		
		GruppSiegAnzeige();
		if (MenuGameVars.iAmountTurnierTeams==32)
			gezSpieltage=4;
		else // WM 16er Feld
		{
			gezSpieltage=4;
			// For any field other than 32, page 0 shows the EMHidePage2 objects. Other pages swap
			// these for EMShowPage2 and a note, in German when iLanguage is 1 and in English
			// otherwise.
			if (MenuGameVars.TabellenSeite==0)
			{
				for (l=0;l<EMHidePage2.Length;l++)
					EMHidePage2[l].SetActiveRecursively(true);
				for (l=0;l<EMShowPage2.Length;l++)
					EMShowPage2[l].SetActiveRecursively(false);
			}
			else
			{
				for (l=0;l<EMHidePage2.Length;l++)
					EMHidePage2[l].SetActiveRecursively(false);
				string sText;
				if (MenuGameVars.iLanguage == 1)	
					sText = "Die vier besten\nDrittplatzierten\nerreichen die\nKO-Runde.";
				else
					sText = "The four best\nthird-placed teams\nwill reach the\nknockout stage.";
				for (l=0;l<EMText.Length;l++)
					EMText[l].text=sText;
				for (l=0;l<EMShowPage2.Length;l++)
					EMShowPage2[l].SetActiveRecursively(true);
			}
		}
		
		// The reset covers 32 entries, so the array needs at least that many teams.
		for (j=0;j < 32;j++) TorePunkte[j]=0;
		
		// Shown row r and match j use slots r*12+j*2 and +1. For example, the second match of the
		// third group shown uses slots 26 and 27.
		for (i=MenuGameVars.TabellenSeite;i < MenuGameVars.TabellenSeite+gezSpieltage;i++)
		{
			for (j=0;j < 6;j++)
			{
				t1 = MenuGameVars.Tabelle[i,j,0] / 100;
				t2 = MenuGameVars.Tabelle[i,j,0] - t1 * 100;
				Teams[(i-MenuGameVars.TabellenSeite)*12+j*2].material.mainTexture = flaggenTexturen.GetComponent<MenuGameVars>().Flaggen[t1];
				Teams[(i-MenuGameVars.TabellenSeite)*12+j*2+1].material.mainTexture = flaggenTexturen.GetComponent<MenuGameVars>().Flaggen[t2];
				// A win gives 3 points, and a draw gives 1 to each side.
				if (MenuGameVars.Tabelle[i,j,1]>-1)
				{
					t1 = MenuGameVars.Tabelle[i,j,1] / 100;
					t2 = MenuGameVars.Tabelle[i,j,1] - t1 * 100;
					if (t1==t2) {TorePunkte[MenuGameVars.Tabelle[i,j,0] / 100]++;TorePunkte[MenuGameVars.Tabelle[i,j,0] - (MenuGameVars.Tabelle[i,j,0] / 100)*100]++;}
					else if (t1>t2) TorePunkte[MenuGameVars.Tabelle[i,j,0] / 100]+=3;
					else if (t1<t2) TorePunkte[MenuGameVars.Tabelle[i,j,0] - (MenuGameVars.Tabelle[i,j,0] / 100) * 100]+=3;
					Scores[(i-MenuGameVars.TabellenSeite)*12+j*2].text = string.Empty + t1;
					Scores[(i-MenuGameVars.TabellenSeite)*12+j*2+1].text = string.Empty + t2;
					ScoresShadow[(i-MenuGameVars.TabellenSeite)*12+j*2].text = string.Empty + t1;
					ScoresShadow[(i-MenuGameVars.TabellenSeite)*12+j*2+1].text = string.Empty + t2;
				}
				else
				{
					Scores[(i-MenuGameVars.TabellenSeite)*12+j*2].text="-";
					Scores[(i-MenuGameVars.TabellenSeite)*12+j*2+1].text="-";
					ScoresShadow[(i-MenuGameVars.TabellenSeite)*12+j*2].text="-";
					ScoresShadow[(i-MenuGameVars.TabellenSeite)*12+j*2+1].text="-";
				}
			}
		}
		l=0;
		// The first two matches give a group's four teams, so each group gets four point labels.
		for (i=MenuGameVars.TabellenSeite;i < MenuGameVars.TabellenSeite+gezSpieltage;i++)
		{
			for (j=0;j < 2;j++)
			{
				t1 = MenuGameVars.Tabelle[i,j,0] / 100;
				t2 = MenuGameVars.Tabelle[i,j,0] - t1 * 100;
				Points[l].text = string.Empty + TorePunkte[t1];
				Points[l+1].text = string.Empty + TorePunkte[t2];
				PointsShadow[l].text = string.Empty + TorePunkte[t1];
				PointsShadow[l+1].text = string.Empty + TorePunkte[t2];
				l+=2;
			}
		}	
		// Nummer is the first knockout row to show: 0 or 4 by page above 16 teams, 8 at exactly
		// 16. At -1 the winner flags are left as they are.
		Nummer = -1;
		if (MenuGameVars.TabelleKO[0,0]>0 && MenuGameVars.iAmountTurnierTeams>16) 
			if (MenuGameVars.TabellenSeite==0) 
				Nummer = 0; 
			else 
				Nummer = 4;
		if (MenuGameVars.TabelleKO[7,0]>0 && MenuGameVars.iAmountTurnierTeams==16) Nummer = 8;
		l=0;
		if (Nummer>-1)
		{
			for (i=Nummer;i<Nummer+gezSpieltage;i++)
			{
				t1 = MenuGameVars.TabelleKO[i,0] / 100;
				t2 = MenuGameVars.TabelleKO[i,0] - t1 * 100;
				Winners[l].material.mainTexture = flaggenTexturen.GetComponent<MenuGameVars>().Flaggen[t1];
				Winners[l].enabled=true;
				Winners[l+1].material.mainTexture = flaggenTexturen.GetComponent<MenuGameVars>().Flaggen[t2];
				Winners[l+1].enabled=true;
				l+=2;
			}	
		}
		if  (MenuGameVars.TabellenSeite==0)
			PreviousButton.SetActive(false);
		else
			PreviousButton.SetActive(true);
		
	}
	
} // class Tabelle_Vorrunde
