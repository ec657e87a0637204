/*
 * Game UI front end. Start hides the game-over panel and the message, and PlayerWin or PlayerLose
 * sets the message text and shows both. The restart button appears only on a loss.
 * ShowFloatingMessage puts a new copy of the floating-message prefab under `messagesGUI` with the
 * given text.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIController : MonoBehaviour {
	
    public GameObject messages;
	public GameObject gameOverGUI;
	public GameObject restartBtn;

	public GameObject messagesGUI;
	public GameObject floatingMessages;

	
	void Start () {
		gameOverGUI.SetActive(false);
        messages.SetActive(false);
    }
	
	public void PlayerWin() {
        messages.GetComponent<Text>().text = "YOU WIN";
        messages.SetActive(true);
		gameOverGUI.SetActive(true);
		restartBtn.SetActive(false);
    }
	
	public void PlayerLose() {
        messages.GetComponent<Text>().text = "YOU LOSE";
        messages.SetActive(true);
		gameOverGUI.SetActive(true);
		restartBtn.SetActive(true);
	}

	public void ShowFloatingMessage(string msg) {
		GameObject messageGO = (GameObject) Instantiate(floatingMessages, Vector3.zero, Quaternion.identity);
		messageGO.transform.SetParent(messagesGUI.transform);
		messageGO.GetComponent<Text>().text = msg;
	}

}
