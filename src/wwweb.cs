using UnityEngine;
using System;

[System.Serializable]
public class wwweb : MonoBehaviour {

	public string Link;
	public string CheckName;
	public bool CheckDemo;
	public bool CheckPreview;
	public int UpdateEveryXDays = 2;
	bool oUpdate;

	// Checks as the menu comes alive, before DemoStart and DestroyButton read the result.
	public virtual void Awake () {
		CheckUpdate();
	}

	public virtual void CheckUpdate () {
		// Encodes today as yyyymmdd, e.g. 2024-03-05 becomes 20240305, so dates compare as plain
		// integers.
		int today = (DateTime.Now.Year * 10000) + (DateTime.Now.Month * 100) + DateTime.Now.Day;
		int lastCheck;
		oUpdate = true;
        if (PlayerSecurePrefs.HasKey("LastWWW"))
            lastCheck = PlayerSecurePrefs.GetInt("LastWWW");
        else
            lastCheck = -1;
		if (UpdateEveryXDays == -1)
			oUpdate = false;
		else if (lastCheck > -1 && UpdateEveryXDays > 0) {
			// Difference of yyyymmdd values, not real days: across a month end it jumps by about
			// 70 or more, so a check runs then.
			lastCheck = today - lastCheck;
			if (lastCheck <= UpdateEveryXDays)
				oUpdate = false;
		}
        // Stored only when a check runs, so the interval counts from the last check.
        if (oUpdate)
            PlayerSecurePrefs.SetInt("LastWWW", today);
		MenuGameVars.oUpdateAvailable = false;
		if (oUpdate) {
			oUpdate = false;
			// Full versions always check; demo and preview only when enabled.
			if (!MenuGameVars.oDemo)
				oUpdate = true;
			if (CheckDemo && MenuGameVars.oDemo && !MenuGameVars.oPreview)
				oUpdate = true;
			if (CheckPreview && MenuGameVars.oPreview)
				oUpdate = true;
			if (oUpdate) {
		        var www = new WWW(Link);
				var cName = CheckName;
				if (MenuGameVars.oPreview)
					cName += "Preview";
				else if (MenuGameVars.oDemo)
					cName += "Demo";
		        // Synchronous: wait until we have the content, for 5 seconds at most, so a stalled
		        // network does not freeze the game
		        float giveUp = Time.realtimeSinceStartup + 5;
		        while (!www.isDone && Time.realtimeSinceStartup < giveUp) { }
		        if (www.isDone && string.IsNullOrEmpty(www.error)) {
		        	var site = www.text;
		        	var lines = site.Split( new[] { '\n' } ); 
		        	for (int i = 0; i < lines.Length; i++) {
		        		// Expects the name line, then an integer version line, then a link line; a
		        		// name on the last line makes lines[i+1] out of range.
		        		if (lines[i] == cName) {
		        			int version = int.Parse(lines[i+1]);
		        			if (version > MenuGameVars.iVersion) {
								MenuGameVars.oUpdateAvailable = true;
								MenuGameVars.sUpdateLink = lines[i+2];
		        			}
		        		}
		        	}
		        }
			}
		}
	}
}
