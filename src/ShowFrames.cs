/*
 * Caps the frame rate and draws a frames-per-second label: Update sets a deadline one frame period
 * ahead, LateUpdate waits for it, and OnGUI averages elapsed time into the count.
 */
using UnityEngine;

[System.Serializable]
public class ShowFrames : MonoBehaviour {
	public float Refresh = 0.25f;
	
	public float ForceMaxFPS = -1f;
	
	private float fCollectTime = 0.001f;
	private int iCollectOften = 1;
	private int FPS = -1;
	
	private float merkerUpdate;
	private float sleeper = -1f;
	private float fLimitFramesCounter;
	
	private float tempForceMaxFPS;
	
	public void Start() {
		UpdateSleeper();
	}
	
	public void UpdateSleeper() {
		if(ForceMaxFPS > 0) {
			// Frame period in seconds, e.g. ForceMaxFPS 50 gives 0.02; -1 means no cap.
			sleeper = 1/ForceMaxFPS;
		}
		else {
			sleeper = -1f;
		}
		tempForceMaxFPS = ForceMaxFPS;
	}
	
	public void Update() {	
		fLimitFramesCounter = Time.realtimeSinceStartup + sleeper;
		if(tempForceMaxFPS != ForceMaxFPS) {
			UpdateSleeper();
		}
	}
	
	public void LateUpdate() {
		if(sleeper >= 0) {		
			// Busy-waits on real time until at least sleeper seconds have passed since Update.
			while(fLimitFramesCounter > Time.realtimeSinceStartup) {}
		}
	}

	// Do the actual FPS Count
	public void OnGUI () {
		if(merkerUpdate+Refresh < Time.time) {
			// Inverts the average interval per call, e.g. 0.5 s over 30 calls gives 60.
			FPS = Mathf.FloorToInt(1/(fCollectTime/iCollectOften));
				
			merkerUpdate = Time.time;
			fCollectTime = 0;
			iCollectOften = 0;
		}
		else {
			fCollectTime += Time.deltaTime;
			iCollectOften++;
		}		
		//draw the frames somewhere
		GUI.Label (new Rect (10, 120, 150, 20), "FPS: " + FPS);
	}
}
