/*
 * On scene start, asks the shared ads manager, if one exists, to show ads for this component's
 * location.
 */
using UnityEngine;

public class AdsRunAtStart : MonoBehaviour {
	public Location loc;

	private void Start() {
		if (AdsManager.Instance) {
			AdsManager.Instance.ShowAds(loc);
		}
	}
}
