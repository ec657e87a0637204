/*
 * Holds per-car data: whether the car is locked and its price; the selector reads the lock flag.
 */
using UnityEngine;

public class CarLocked : MonoBehaviour {
	
	public bool carLocked;
	public int carPrice;
	
	
	void Start () {
	}
	
	void Update () {
	}
}
