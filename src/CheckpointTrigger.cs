/*
 * Whenever the player's car collider enters, passes this trigger's id to the FinishTrigger on the
 * object named "Finish", which enforces the order.
 */
using UnityEngine;

public class CheckpointTrigger : MonoBehaviour {
	
	public int id;
	
	private Transform finishT;
	
	
	void Start() {
		InitGO();
	}
	
	private void InitGO() {
		try {
			finishT = GameObject.Find("Finish").transform;
		}
		catch {
			Debug.LogWarning("GameObject Finish not found. This is NO GOOD !");
		}
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.tag=="CarCollider") {
			if (finishT) {
				finishT.gameObject.GetComponent<FinishTrigger>().SetCheckPointState(id);
			}
		}
	}
}
