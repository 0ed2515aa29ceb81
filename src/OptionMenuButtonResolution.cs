/*
 * The resolution option button builds English or German labels from MenuGameVars.Reso. Each
 * activation moves MenuGameVars.iReso on by one, wrapping back to the first entry after the last.
 */
using UnityEngine;

[System.Serializable]
public class OptionMenuButtonResolution : AbstractOptionMenuButton {
	public string[] levels;
	private int i;
	private string w;
	private string f;
	public override void Start () {
		
		if(MenuGameVars.iLanguage==0){
				w = "Window: ";
				f = "Fullscreen: ";
		}
		else{
				w = "Fenster: ";
				f = "Vollbild: ";
		}
		levels = new string[MenuGameVars.Reso.Length/2];
		for(i=0; i<levels.Length; i++){
			// Reso holds width,height pairs, and a negative width marks fullscreen; the pair
			// -1280,720 reads "Fullscreen: 1280 x 720".
			if(MenuGameVars.Reso[i*2]<0)levels[i] = f + -MenuGameVars.Reso[i*2] + " x " + MenuGameVars.Reso[i*2+1];
			else levels[i] = w + MenuGameVars.Reso[i*2] + " x " + MenuGameVars.Reso[i*2+1];
		}
		base.Start();
		this.SetText(levels[MenuGameVars.iReso]);
	}
	public virtual void OnActivate() {
		MenuGameVars.iReso = (MenuGameVars.iReso+1) % levels.Length;
		this.SetText(levels[MenuGameVars.iReso]);
	}
	
}
