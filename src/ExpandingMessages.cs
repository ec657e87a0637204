/*
 * Self-destroying UI text effect. It starts at the parent's origin and grows every scale axis by
 * `speed` per second. Its alpha fades at 0.5 per second, using the inspector `color` rather than
 * the text's own colour, and it is destroyed after `lifeTime`.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ExpandingMessages : MonoBehaviour {

	RectTransform myRectTransform;
	Text myText;
	public float speed = 100f;
	public float lifeTime = 2f;
	public Color color;
	float alpha = 1f;

	IEnumerator Start() {
		myRectTransform = GetComponent<RectTransform>();
		myText = GetComponent<Text>();
		myRectTransform.localPosition = Vector3.zero;

		yield return new WaitForSeconds(lifeTime);
		Destroy(gameObject);
	}

	void Update() {
		myRectTransform.localScale = new Vector3(
			myRectTransform.localScale.x + Time.deltaTime*speed,
			myRectTransform.localScale.y + Time.deltaTime*speed,
			myRectTransform.localScale.z + Time.deltaTime*speed
		);

		// Example: starting at 1, alpha reaches 0 after 2 seconds, which matches the default
		// `lifeTime`.
		alpha -= Time.deltaTime*0.5f;
		myText.color = new Color(color.r, color.g, color.b, alpha);
	}
}
