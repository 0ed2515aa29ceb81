/*
 * Key remapping screen for four actions: shoot, pass, zoom and teams. RemapButton calls NewInit: 0
 * restores the default keys, and 1 to 4 start waiting for a key for that action. While it waits,
 * Update blinks a prompt and reads one key. If the key is accepted, Update writes it back to the
 * MenuGameVars key strings and redraws all labels through WriteText. The button being remapped is
 * tinted by clearing its blue channel.
 */
using UnityEngine;

[System.Serializable]
public class RemapMain : MonoBehaviour {
	public GameObject[] Buttons;
	/// <summary>
	/// -1 means no button is selected; otherwise the value is 1 to 4, and KeymapsStrings and
	/// KeymapsExplain are read at ButtonNo-1.
	/// </summary>
	private int ButtonNo = -1;
	private bool inProgress;
	private string[] KeymapsStrings = new string[4];
	private string[] KeymapsExplain = new string[5];
	private float blinkTime;
	public virtual void Start () {
		KeymapsStrings[0] = MenuGameVars.ButtonSchuss;
		KeymapsStrings[1] = MenuGameVars.ButtonPass;
		KeymapsStrings[2] = MenuGameVars.ButtonZoom;
		KeymapsStrings[3] = MenuGameVars.ButtonTeams;
		if(MenuGameVars.iLanguage==0){						
			KeymapsExplain[0]="Shoot: ";
			KeymapsExplain[1]="Pass & Heigh: ";
			KeymapsExplain[2]="Zoom: ";
			KeymapsExplain[3]="Teams: ";
		}
		else{
			KeymapsExplain[0]="Schuss: ";
			KeymapsExplain[1]="Passen & Hoch: ";
			KeymapsExplain[2]="Zoom: ";
			KeymapsExplain[3]="Teams: ";
		}
		WriteText();
	}
	public virtual void NewInit(int i){
		if(i==0){
			inProgress = false;
			ButtonNo = -1;
			MenuGameVars.ButtonSchuss = "n";
			MenuGameVars.ButtonPass = "m";
			MenuGameVars.ButtonZoom = "2";
			MenuGameVars.ButtonTeams = "1";
			KeymapsStrings[0] = MenuGameVars.ButtonSchuss;
			KeymapsStrings[1] = MenuGameVars.ButtonPass;
			KeymapsStrings[2] = MenuGameVars.ButtonZoom;
			KeymapsStrings[3] = MenuGameVars.ButtonTeams;
			WriteText();
		}
		else if (ButtonNo != i){
			ButtonNo = i;
			inProgress = true;
			WriteText();
			blinkTime = 0;
			// Clearing blue tints the chosen button; WriteText sets blue back to 1 on all four.
			Color col = Buttons[ButtonNo].GetComponent<Renderer>().material.color;
			col.b = 0;
			Buttons[ButtonNo].GetComponent<Renderer>().material.color = col;
			TextMesh[] r = Buttons[ButtonNo].GetComponentsInChildren<TextMesh>();
			int x; for(x=0; x<r.Length; x++){r[x].text = KeymapsExplain[ButtonNo-1]+">_<";}
		}
	}
	public virtual void WriteText(){
		// Only Buttons 1 to 4 carry key labels; Buttons[0] is never drawn here.
		Color col = Buttons[1].GetComponent<Renderer>().material.color;
		col.b = 1;
		Buttons[1].GetComponent<Renderer>().material.color = col;
		col = Buttons[2].GetComponent<Renderer>().material.color;
		col.b = 1;
		Buttons[2].GetComponent<Renderer>().material.color = col;
		col = Buttons[3].GetComponent<Renderer>().material.color;
		col.b = 1;
		Buttons[3].GetComponent<Renderer>().material.color = col;
		col = Buttons[4].GetComponent<Renderer>().material.color;
		col.b = 1;
		Buttons[4].GetComponent<Renderer>().material.color = col;
		TextMesh[] a = Buttons[1].GetComponentsInChildren<TextMesh>();
		int x; for(x=0; x<a.Length; x++){a[x].text = KeymapsExplain[0] + KeymapsStrings[0].ToUpper();}
		a = Buttons[2].GetComponentsInChildren<TextMesh>();
		for(x=0; x<a.Length; x++){a[x].text = KeymapsExplain[1] + KeymapsStrings[1].ToUpper();}
		a = Buttons[3].GetComponentsInChildren<TextMesh>();
		for(x=0; x<a.Length; x++){a[x].text = KeymapsExplain[2] + KeymapsStrings[2].ToUpper();}
		a = Buttons[4].GetComponentsInChildren<TextMesh>();
		for(x=0; x<a.Length; x++){a[x].text = KeymapsExplain[3] + KeymapsStrings[3].ToUpper();}
	}
	public virtual void Update () {
		if(inProgress){
			blinkTime+=Time.deltaTime;
			TextMesh[] a = Buttons[ButtonNo].GetComponentsInChildren<TextMesh>();
			int x; 
			for(x=0; x<a.Length; x++){
				// The prompt shows ">_<" for the first 0.4 s of each 0.8 s cycle and "___" for the
				// rest.
				if(blinkTime<=0.4f) a[x].text = KeymapsExplain[ButtonNo-1]+">_<";
				else a[x].text = KeymapsExplain[ButtonNo-1]+"___";
			}
			if(blinkTime>0.8f)blinkTime=0;
			if(Input.anyKeyDown && Input.inputString.Length>0) {
				bool bOk = true;
				string s = Input.inputString.ToLower();
				// Only a single character is accepted. A frame that gives several characters is
				// ignored, and waiting goes on.
				if(s.Length!=1) bOk = false;
				else{
					for(x=0; x<KeymapsStrings.Length; x++){
						// A key already used by another action is rejected, and so are a, s, d and
						// w.
						if(x!=(ButtonNo-1) && KeymapsStrings[x]==s)bOk=false;
					}
					if(s=="a" || s=="s" || s=="d" || s=="w")bOk=false;
				}
				if(bOk){
					KeymapsStrings[ButtonNo-1] = s;
					// All four keys are written back, not only the changed one, so MenuGameVars
					// matches the array.
					MenuGameVars.ButtonSchuss = KeymapsStrings[0].ToLower();
					MenuGameVars.ButtonPass = KeymapsStrings[1].ToLower();
					MenuGameVars.ButtonZoom = KeymapsStrings[2].ToLower();
					MenuGameVars.ButtonTeams = KeymapsStrings[3].ToLower();
					inProgress = false;
					ButtonNo = -1;
					WriteText();
				}
			}
		}
	}
}
