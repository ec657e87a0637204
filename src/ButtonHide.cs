/*
 * Hides the object's GUIText on Awake and enables it again `hideTime` seconds after Start.
 */
using UnityEngine;

public class ButtonHide : MonoBehaviour {
	
	public float hideTime = 1f;
	
	void Awake() {
		if (guiText) {
			guiText.enabled = false;
		}
	}
	
	void Start() {
		Invoke("UnhideButton", hideTime);
	}
	
	private void UnhideButton() {
		if (guiText) {
			guiText.enabled = true;
		}
	}
}
