/*
 * Sizes a GUITexture as a percentage of screen width or height while keeping the texture's aspect.
 * Start builds a base scale from the texture's shape, and SetScale multiplies its y by the screen
 * aspect. The scale is set once at Start.
 */
using UnityEngine;

public class GUIAspectRatioScale : MonoBehaviour {
	public SizeBy sizeBy;
	public float sizePercent;
	
	Vector2 scaleOnRatio1 = new Vector3(0.1f, 0.1f, 1f);	// Just to prevent warnings :)
	
	
	void Start() {
		if (GUITextureExist()) {
			// Get sizes
			Texture2D tex = (Texture2D) GetComponent<GUITexture>().texture;
			float scaleBy = sizePercent*0.01f;
			if (sizeBy==SizeBy.Width) {
				// Example: Width, 20%, a 200x100 texture gives (0.2, 0.1); on 1920x1080, y becomes
				// 0.1778, that is 384x192 pixels, still 2:1.
				scaleOnRatio1 = new Vector3(scaleBy, scaleBy*(tex.height/(float)tex.width), 1f);
			} else if (sizeBy==SizeBy.Height) {
				scaleOnRatio1 = new Vector3(scaleBy*(tex.width/(float)tex.height), scaleBy, 1f);
			}
		}
		
		SetScale();
	}
	
	private void SetScale() {
		float ratio = (float)Screen.width/Screen.height;
		// Without a usable texture, the default (0.1, 0.1) base is used here.
		transform.localScale = new Vector3(scaleOnRatio1.x, ratio*scaleOnRatio1.y, 1f);
	}
	
	// Exist GUITexture and not null
	bool GUITextureExist() {
		bool returnValue = false;
		if (guiTexture && guiTexture.texture!=null && !guiTexture.texture.name.Equals(string.Empty)) {
			returnValue = true;
		}
		return returnValue;
	}
}
