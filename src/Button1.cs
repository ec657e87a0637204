/*
 * Base class for a touch-operated GUIText button. A touch that begins inside the element's screen
 * rect plays a click sound and shrinks and reddens the text. It then calls the virtual ButtonClick
 * and restores the look after `clickDelay` seconds. `buttonPressed` blocks further clicks until
 * that restore.
 */
using UnityEngine;

public class Button1 : MonoBehaviour {
	
	public float clickDelay = 0.5f;
	private string clickSound = "click_letter";
	
	Rect rect;
	bool buttonPressed;
	int originFontSize;
	Color originFontColor;
	
	
	public void Start() {
		gameObject.AddComponent<AudioSource>();
		GetComponent<AudioSource>().clip = Resources.Load(clickSound) as AudioClip;
		// The screen rect is read once, so later moves or resizes of the element are not picked
		// up.
		rect = GetComponent<GUIElement>().GetScreenRect();
	}
	
	private void Update() {
		// Touch detected !
		if (Input.touchCount>0) {
			// Only the first touch is checked, and only in the frame its Began phase occurs.
			if (Input.GetTouch(0).phase==TouchPhase.Began) {
				Touch touch = Input.GetTouch(0);
				if (rect.Contains(touch.position)) {
					ButtonClickState();
				}
			}
		}
	}
	
	void ButtonClickState() {
		if (guiText && guiText.enabled && !buttonPressed) {
			GetComponent<AudioSource>().Play();
			originFontSize = guiText.fontSize;
			// Example: a font size of 40 becomes RoundToInt(38.0) = 38 until RestoreButtonState
			// puts back the saved 40.
			guiText.fontSize = Mathf.RoundToInt(GetComponent<GUIText>().fontSize*0.95f);
			originFontColor = guiText.color;
			guiText.color = new Color(255f, 0f, 0f);
			buttonPressed = true;
			ButtonClick();
			Invoke("RestoreButtonState", clickDelay);
		}
	}
	
	void RestoreButtonState() {
		guiText.fontSize = originFontSize;
		guiText.color = originFontColor;
		buttonPressed = false;
	}
	
	/// <summary>
	/// Subclasses override this with the button's action; the base does nothing.
	/// </summary>
	public virtual void ButtonClick() {
	}
}
