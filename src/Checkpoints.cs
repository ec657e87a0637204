/*
 * Parent of the Checkpoint markers, passing their messages on to the GameController on the object
 * tagged MAIN. At Start it counts the Checkpoint-type children and hides the finish line. Each
 * checkpoint hit lowers the count, and the finish line is reactivated when the count reaches zero.
 * Example: with 3 checkpoints, the finish appears after the third hit. Every child must have a
 * Checkpoint component.
 */
using UnityEngine;

public class Checkpoints : MonoBehaviour {
	
	private int checkpointsCount;
	private GameObject finish;
	private GameController gameCtrl;
	
	void Start () {
		GameObject mainGO = GameObject.FindGameObjectWithTag("MAIN");
		gameCtrl = mainGO.GetComponent<GameController>();
		foreach (Transform child in transform) {
			if (child.gameObject.GetComponent<Checkpoint>().checkpointType==CheckpointType.Checkpoint) {
				checkpointsCount++;
			}
			else if (child.gameObject.GetComponent<Checkpoint>().checkpointType==CheckpointType.FinishLine) {
				finish = child.gameObject;
				finish.SetActive(false);
			}
		}
	}
	
	private void StartLineTriggered() {
		gameCtrl.StartTimer();
	}
	
	private void CheckpointTriggered(int index) {
		gameCtrl.CheckpointTriggered();
		checkpointsCount--;
		// With no Checkpoint-type children the count starts at zero and is only ever decremented,
		// so the finish line stays hidden.
		if (checkpointsCount==0) {
			finish.SetActive(true);
		}
	}
	
	private void FinishLineTriggered() {
		gameCtrl.FinishLineTriggered();
	}

	private void FinishLineTriggeredByOpponent() {
		gameCtrl.FinishLineTriggeredByOpponent();
	}
}
