/*
 * In-race car setup. At Start it reads the saved "playerCar" index, defaulting to 0, and keeps
 * only that child active. It then moves that car to the StartPoint's position and rotation and
 * makes the camera rig's AutoCam follow it. The array is rebuilt from the children in hierarchy
 * order.
 */
using UnityEngine;

public class GameCarList : MonoBehaviour {

	public Transform[] carList;
	
	private int currentCar = 0;
	private Transform carStartPointT;
	private Transform autoCamT;
	
	
	void Start () {
		int counter = 0;
		// Get current player car
		if (PlayerPrefs.HasKey("playerCar")) {
			currentCar = PlayerPrefs.GetInt("playerCar");
		}
		InitGO();

		carList = new Transform[transform.childCount];
		foreach (Transform child in transform) {
			carList[counter++] = child;
			// `counter-1` is the index of the child just stored; with 4 children and saved index
			// 2, children 0, 1 and 3 are deactivated.
			if (counter-1!=currentCar) {
				child.gameObject.SetActive(false);
			}
		}
		if (carStartPointT) {
			carList[currentCar].transform.position = carStartPointT.position;
			carList[currentCar].transform.rotation = carStartPointT.rotation;
		}
		if (autoCamT) {
			autoCamT.gameObject.GetComponent<AutoCam>().SetTarget(carList[currentCar]);
		}
	}
	
	private void InitGO() {
		try {
			carStartPointT = GameObject.Find("StartPoint").transform;
		}
		catch {
			Debug.LogWarning("GameObject StartPoint not found. This is NO GOOD !");
		}
		try {
			// The camera rig is looked up by its exact object name, so renaming it in the scene
			// leaves `autoCamT` null and the camera without a target.
			autoCamT = GameObject.Find("Multipurpose Camera Rig").transform;
		}
		catch {
			Debug.LogWarning("GameObject Multipurpose Camera Rig not found. This is NO GOOD !");
		}
	}
}
