/*
 * Self-destroying UI text effect. It starts at the parent's origin, rises by `speed` units per
 * second, and fades from the text's own starting colour at one alpha unit per second. It is
 * destroyed after `lifeTime`.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FloatingMessages : MonoBehaviour {

	RectTransform myRectTransform;
	Text myText;
	public float speed = 100f;
	public float lifeTime = 2f;
	Color initColor;
	float alpha = 1f;

	IEnumerator Start() {
		myRectTransform = GetComponent<RectTransform>();
		myText = GetComponent<Text>();
		myRectTransform.localPosition = Vector3.zero;
		// The colour is captured before the first yield, so it is set before Update first runs.
		initColor = myText.color;

		yield return new WaitForSeconds(lifeTime);
		Destroy(gameObject);
	}

	void Update() {
		myRectTransform.localPosition = new Vector3(
			myRectTransform.localPosition.x,
			myRectTransform.localPosition.y + Time.deltaTime*speed,
			myRectTransform.localPosition.z
		);

		// Alpha hits 0 after one second, so with the default `lifeTime` of 2 the text stays
		// invisible for its last second.
		alpha -= Time.deltaTime;
		myText.color = new Color(initColor.r, initColor.g, initColor.b, alpha);
	}
}
