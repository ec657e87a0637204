/*
 * On Awake, scales the GUIText font in proportion to screen height, with `basicHeight` as the
 * reference; for example, 24 at 480 becomes 48 at 960.
 */
using UnityEngine;

public class GUITextResize : MonoBehaviour {
	
	public int basicHeight = 480;
	
	void Awake() {
		if (guiText) {
			float scaleBy = guiText.fontSize/(float)basicHeight;
			guiText.fontSize = Mathf.RoundToInt(Screen.height*scaleBy);
		}
	}
}
