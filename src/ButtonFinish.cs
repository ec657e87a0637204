/*
 * Finish-screen button, hidden on Awake until `SetState` reveals it. With Next it shows "Next
 * Level"; with Restart it shows no text and, one second later, triggers the pause menu. A click
 * loads the preview scene.
 */
using UnityEngine;

public class ButtonFinish : Button1 {
	
	private Transform pausedT;
	
	
	void Awake() {
		guiText.enabled = false;
		InitGO();
	}
	
	private void InitGO() {
		try {
			// If the object is missing, reading `transform` on null throws, and the catch leaves
			// `pausedT` null for ShowPause to skip.
			pausedT = GameObject.Find("Paused").transform;
		}
		catch {
			Debug.LogWarning("GameObject Paused not found. This is NO GOOD !");
		}
	}
	
	public override void ButtonClick () {
		Application.LoadLevel("preview");
	}
	
	public void SetState(State state) {
		guiText.enabled = true;
		if (state==State.Next) {
			guiText.text = "Next Level";
		}
		if (state==State.Restart) {
			guiText.text = string.Empty;
			Invoke("ShowPause", 1f);
		}
	}
	
	void ShowPause() {
		if (pausedT) {
			pausedT.gameObject.GetComponent<Paused>().SetPause();
		}
	}
}
