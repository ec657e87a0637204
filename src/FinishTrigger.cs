/*
 * Finish-line trigger that checks the checkpoints were passed in order before accepting a finish.
 * CheckpointTrigger objects call SetCheckPointState, which marks an index only when the one before
 * it is already marked. When the car enters with every flag set, the outcome depends on the Timer.
 * If the timer is positive, the time is saved, the flags are cleared, win labels appear and the
 * finish button offers the next level. Otherwise the button is set to restart.
 */
using UnityEngine;
using System.Collections;

public class FinishTrigger : MonoBehaviour {
	
	public bool[] checkpoint;
	
	private Transform timerT;
	private Timer timer;
	private Transform winLabelT;
	private Transform newCarT;
	private Transform btnFinishT;
	
	
	void Start () {
		InitGO();
		if (timerT) {
			timer = timerT.gameObject.GetComponent<Timer>();
		}
	}
	
	private void InitGO() {
		try {
			timerT = GameObject.Find("Timer").transform;
		}
		catch {
			Debug.LogWarning("GameObject Timer not found. This is NO GOOD !");
		}
		try {
			winLabelT = GameObject.Find("YouWinLabel").transform;
		}
		catch {
			Debug.LogWarning("GameObject YouWinLabel not found. This is NO GOOD !");
		}
		try {
			newCarT = GameObject.Find("NewCarLabel").transform;
		}
		catch {
			Debug.LogWarning("GameObject NewCarLabel not found. This is NO GOOD !");
		}
		try {
			btnFinishT = GameObject.Find("ButtonFinish").transform;
		}
		catch {
			Debug.LogWarning("GameObject ButtonFinish not found. This is NO GOOD !");
		}
	}
	
	private void OnTriggerEnter(Collider other) {
		if (other.tag=="CarCollider" && AllCheckPointsChecked()) {
			if (timer && timer.GetTime()>0f) {
				timer.SaveTime();
				// Clearing the flags means that re-entering the trigger does nothing until the
				// checkpoints are passed again.
				System.Array.Clear(checkpoint, 0, checkpoint.Length);
				StartCoroutine("ShowWinLabels");
				if (btnFinishT) {
					btnFinishT.GetComponent<ButtonFinish>().SetState(State.Next);
				}
			}
			else {
				if (btnFinishT) {
					btnFinishT.GetComponent<ButtonFinish>().SetState(State.Restart);
				}
			}
		}
	}
	
	/// <summary>
	/// Increments the saved "playerLevel". Only when that makes it 1 does the new-car label show,
	/// alongside the win label, for five seconds.
	/// </summary>
	IEnumerator ShowWinLabels() {
		int curLevel = 0;
		if (winLabelT) {
			winLabelT.guiText.enabled = true;
		}
		// Write level completed
		if (PlayerPrefs.HasKey("playerLevel")) {
			curLevel = PlayerPrefs.GetInt("playerLevel");
		}
		PlayerPrefs.SetInt("playerLevel", ++curLevel);
		// Show New Car Label if this is first level
		if (curLevel==1 && newCarT) {
			newCarT.guiText.enabled = true;
		}
		yield return new WaitForSeconds(5f);
		if (winLabelT) {
			winLabelT.guiText.enabled = false;
		}
		if (curLevel==1 && newCarT) {
			newCarT.guiText.enabled = false;
		}
	}
	
	private bool AllCheckPointsChecked() {
		bool allChecked = false;
		int passedCheckPoints = 0;
		foreach (bool cp in checkpoint) {
			if (cp) {
				passedCheckPoints++;
			}
		}
		// An empty array passes, since 0 equals the length 0.
		if (passedCheckPoints==checkpoint.Length) {
			allChecked = true;
		}
		return allChecked;
	}
	
	// Check another checkpoint state
	public void SetCheckPointState(int _id) {
		// Example with length 3: ids arriving as 0, 2, 1 mark 0, reject 2 because 1 is unset, then
		// mark 1, so 2 must be hit again. Ids out of range are ignored.
		if (_id==0) {	// Start line - it is always TRUE
			checkpoint[_id] = true;
		}
		else {
			if (_id>0 && _id<checkpoint.Length) {
				// We can set checkpoint TRUE only if previous checkpoint is TRUE
				if (checkpoint[_id-1]) {
					checkpoint[_id] = true;
				}
				else {
					return;
				}
			}
		}
	}
}
