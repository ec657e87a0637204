/*
 * Pre-race countdown. Start freezes the player and every opponent that has a Rigidbody by making
 * them kinematic. Update shows the remaining seconds until 0.5 remain, then shows `GoText`, starts
 * the Timer and unfreezes everyone. The text is hidden `disableTextTime` seconds later.
 */
using UnityEngine;

public class Countdown : MonoBehaviour {
	public float count = 4.0f;
	public string GoText = "GO !!!";
	public float disableTextTime = 2f;

	float timeLeft;
	bool stopTimer;
	GameObject timer;
	GameObject[] opponent;
	GameObject player;
	
	
	void Start() {
		timeLeft = count;
		timer = GameObject.Find("Timer");
		player = GameObject.FindGameObjectWithTag("Player");
		opponent = GameObject.FindGameObjectsWithTag("Opponent");
		// The player object must have a Rigidbody; opponents without one are skipped.
		player.GetComponent<Rigidbody>().isKinematic = true;
		
		foreach (GameObject go in opponent) {
			if (go.GetComponent<Rigidbody>()) {
				go.GetComponent<Rigidbody>().isKinematic = true;
			}
		}
	}
	
	void Update() {
		if (!stopTimer) {
			timeLeft -= Time.deltaTime;
			if (timeLeft>0.5f) {
				// The "0" format rounds, so with count 4 the label reads 4 from 4.0 to 3.5, then
				// 3, 2 and 1, and GO at 0.5.
				guiText.text = timeLeft.ToString("0");
			}
			else {
				guiText.text = GoText;
				// Ensures the start sequence below runs exactly once.
				stopTimer = true;
				timer.GetComponent<Timer>().StartTimer();
				foreach (GameObject go in opponent) {
					if (go.GetComponent<Rigidbody>()) {
						go.GetComponent<Rigidbody>().isKinematic = false;
					}
				}
				player.GetComponent<Rigidbody>().isKinematic = false;
				Invoke("DisableText", disableTextTime);
			}
		}
	}
	
	void DisableText() {
		guiText.enabled = false;
	}
}
