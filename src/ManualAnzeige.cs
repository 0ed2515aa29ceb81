/*
 * Shows the game manual page by page, from a text asset chosen by language and by the mobile flag.
 * WriteManual splits the text into lines and shows amountOfLines lines per page. The first line of
 * each page is a number that places up to two pictures, and the rest is the page text. WriteManual
 * also turns the left and right buttons on and off to match the page. ManualNextPrevButton calls
 * Switch with +1 or -1, and Switch redraws through WriteManual.
 */
using UnityEngine;

[System.Serializable]
public class ManualAnzeige : MonoBehaviour {
	public TextAsset[] ManualText;
	public TextMesh TextOut;
	public TextMesh TextOutShadow;
	public GameObject[] ManualPic;
	public Texture[] ManualPics;
	public int amountOfLines;
	public Vector4 PicPos;
	public GameObject ButtonLeft;
	public GameObject ButtonRight;
	private int manualPage;
	public virtual void Start () {
		manualPage = 0;	
		WriteManual();
	}

	public virtual void Switch (int i) {
		manualPage += i;
		WriteManual();
	}
	
	public virtual void WriteManual(){
		int iIsMobile=0;
		if(MenuGameVars.oMobile)iIsMobile=1;
		// Text assets come in pairs per language, desktop first and mobile second; language 1 on
		// mobile reads index 3.
		string[] lines = ManualText[MenuGameVars.iLanguage*2+iIsMobile].text.Split(new char[] {'\n'});
		if(manualPage<=0){
			manualPage = 0;
			ButtonLeft.SetActiveRecursively (false);
			ButtonRight.SetActiveRecursively (true);
		}
		else if((manualPage+1)*amountOfLines>=lines.Length){
			ButtonLeft.SetActiveRecursively (true);
			ButtonRight.SetActiveRecursively (false);
		}
		else{
			ButtonLeft.SetActiveRecursively (true);
			ButtonRight.SetActiveRecursively (true);
		}
		TextOut.text="";
		int i;
		int j;
		int iPicCode;
		// The first line of each page is a picture code and is not shown; int.Parse throws if it
		// is not a number.
		iPicCode = int.Parse(lines[manualPage*amountOfLines]);
		int iPic;
		int iPicCode2;
		// The code divided by 1000 gives the first picture's entry, and the low three digits give
		// the second's; each entry is picture index*10+slot. For 52013, the first entry 52 gives
		// picture 5 in slot 2, and the second entry 13 gives picture 1 in slot 3.
		iPic = iPicCode;
		iPic /= 1000;
		iPicCode2 = iPic; iPicCode2 *= 1000;
		iPicCode2 = iPicCode-iPicCode2;
		for(j=0; j<2; j++){
			if(j==0){
				i = iPic-(iPic/10*10);
				iPic /= 10;
			}
			else{
				i = iPicCode2-(iPicCode2/10*10);
				iPic = iPicCode2/10;
			}
			// A slot above 3, or an index outside ManualPics, hides that picture object.
			if(iPic<0 || iPic>=ManualPics.Length || i>3){
				ManualPic[j].SetActive(false);
			}
			else{
				// Slots pick a corner from PicPos: 0 is x,y; 1 is z,y; 2 is x,w; 3 is z,w. The
				// object's own z position is kept.
				if(i==0){
					Vector3 pos = ManualPic[j].transform.position;
								pos.x = PicPos.x;
					ManualPic[j].transform.position = pos;
					pos = ManualPic[j].transform.position;
					pos.y = PicPos.y;
					ManualPic[j].transform.position = pos;
				}
				else if(i==1){
					Vector3 pos1 = ManualPic[j].transform.position;
								pos1.x = PicPos.z;
					ManualPic[j].transform.position = pos1;
					pos1 = ManualPic[j].transform.position;
					pos1.y = PicPos.y;
					ManualPic[j].transform.position = pos1;
				}
				else if(i==2){
					Vector3 pos2 = ManualPic[j].transform.position;
								pos2.x = PicPos.x;
					ManualPic[j].transform.position = pos2;
					pos2 = ManualPic[j].transform.position;
					pos2.y = PicPos.w;
					ManualPic[j].transform.position = pos2;
				}
				else if(i==3){
					Vector3 pos3 = ManualPic[j].transform.position;
								pos3.x = PicPos.z;
					ManualPic[j].transform.position = pos3;
					pos3 = ManualPic[j].transform.position;
					pos3.y = PicPos.w;
					ManualPic[j].transform.position = pos3;
				}
				ManualPic[j].GetComponent<Renderer>().material.mainTexture=ManualPics[iPic];
				ManualPic[j].SetActive(true);
			}
		}
		// The text is the other amountOfLines-1 lines of the page, and it stops at the end of the
		// array on a short last page.
		for(j=(manualPage*amountOfLines)+1; j<(manualPage+1)*amountOfLines; j++){
			if(j<lines.Length) TextOut.text += (lines[j] + "\n");
		}
		TextOutShadow.text=TextOut.text;
	}
}
///////////////////////////////////////////////////////////
[System.Serializable]
public class ManualNextPrevButton : MonoBehaviour {
	/// <summary>
	/// This object holds the ManualAnzeige that the button pages.
	/// </summary>
	public GameObject ParentObj;
	public bool leftButton;
	public virtual void OnActivate () {
		// The right button moves forward by one page, the left one back.
		if(!leftButton)ParentObj.GetComponent<ManualAnzeige>().Switch (1);
		else ParentObj.GetComponent<ManualAnzeige>().Switch (-1);

	}
}
