/*
 * Trigger volume on a track marker that reports to its parent by SendMessage. The first entry by
 * the player's car collider sends the message for its type, and later player entries are ignored.
 * An opponent entering a finish line reports every time, because that path does not check
 * `isTriggered`.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour {
	
	public CheckpointType checkpointType;
	public int index;
	private bool isTriggered;
	
	private void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag=="CarCollider" && !isTriggered) {
			switch (checkpointType) {
			case CheckpointType.StartLine:
				transform.parent.SendMessage("StartLineTriggered");
				break;
			case CheckpointType.Checkpoint:
				transform.parent.SendMessage("CheckpointTriggered", index);
				break;
			case CheckpointType.FinishLine:
				transform.parent.SendMessage("FinishLineTriggered");
				break;
			}
			isTriggered = true;
		}
		else if (other.gameObject.tag=="Opponent" && checkpointType==CheckpointType.FinishLine) {
			// Opponent finished the race :(
			transform.parent.SendMessage("FinishLineTriggeredByOpponent");
		}
	}
}
