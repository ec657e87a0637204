/*
 * Car selector that cycles through this object's children one at a time. At Start it rebuilds
 * `carList` from the children in hierarchy order, replacing any inspector array. It then restores
 * the saved "playerCar" index and activates that car. Each shown car switches the padlock or the
 * Select button on, depending on its CarLocked flag. ChooseCar saves the index and loads the menu.
 */
using UnityEngine;

public class CarList : MonoBehaviour {
	
	public Transform[] carList;
	
	private int currentCar;
	private Transform padlockT;
	private Transform selectCarT;
	
	
	void Start () {
		int counter = 0;
		InitGO();
		carList = new Transform[transform.childCount];
		foreach (Transform child in transform) {
			carList[counter++] = child;
		}
		
		if (PlayerPrefs.HasKey("playerCar")) {
			currentCar = PlayerPrefs.GetInt("playerCar");
		}
		// Only the restored car is activated here; the other children keep whatever active state
		// they started with.
		ShowCar(currentCar);
	}
	
	private void InitGO() {
		try {
			padlockT = GameObject.Find("Padlock").transform;
		}
		catch {
			Debug.LogWarning("GameObject Padlock not found. This is NO GOOD !");
		}
		try {
			selectCarT = GameObject.Find("Select").transform;
		}
		catch {
			Debug.LogWarning("GameObject Select not found. This is NO GOOD !");
		}
	}
	
	public void NextCar() {
		HideCar(currentCar);
		currentCar++;
		// Wraps around: with 3 cars, index 2 goes to 0 here, and in PrevCar index 0 goes to 2.
		if (currentCar==carList.Length) {
			currentCar = 0;
		}
		ShowCar(currentCar);
	}
	
	public void PrevCar() {
		HideCar(currentCar);
		currentCar--;
		if (currentCar==-1) {
			currentCar = carList.Length-1;
		}
		ShowCar(currentCar);
	}
	
	public void ChooseCar() {
		PlayerPrefs.SetInt("playerCar", currentCar);
		Application.LoadLevel("menu");
	}
	
	// Hide current car
	private void HideCar(int carIndex) {
		carList[carIndex].gameObject.SetActive(false);
	}
	
	// Show current car
	private void ShowCar(int carIndex) {
		carList[carIndex].gameObject.SetActive(true);
		
		// Every child must carry a CarLocked component, since its flag is read without a null
		// check.
		if (carList[carIndex].gameObject.GetComponent<CarLocked>().carLocked) {
			if (padlockT) {
				padlockT.gameObject.SetActive(true);
			}
			if (selectCarT) {
				selectCarT.gameObject.SetActive(false);
			}
		}
		else {
			if (padlockT) {
				padlockT.gameObject.SetActive(false);
			}
			if (selectCarT) {
				selectCarT.gameObject.SetActive(true);
			}
		}
	}
}
