using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The modal message box. While popUpMessage_Obj is active GameManager halts the scene and sends
/// every touch to TouchManager.PopUpDetection, which reads popUpMessage_Type to decide what the
/// answer does. The labels map to the buttons by position: the first to btn_pop_No, the last to
/// btn_pop_Yes and the middle one of three to btn_pop_Leave; a single label goes to btn_pop_No.
/// </summary>
public class PopUpMessage : MonoBehaviour {
	public GameObject popUpMessage_Obj;

	public int popUpMessage_Type;
	// Amounts written into the message in place of "[rewards]" and "[currency]". Callers set them
	// before Initialization; the avatar frame "Yes" reads rewards back as the price.
	public double rewards;
	public double currency;

	// Pop-ups asked for while one is open wait here and open, in order, as each one is closed.
	// An answer handler that opens a follow-up and then closes its own pop-up so leaves the
	// follow-up on screen.
	private Queue<System.Action> waiting = new Queue<System.Action>();

	void Awake() {
		popUpMessage_Obj.SetActive(false);
	}

	// GameManager.popUp_Manager.gameObject.SetActive(false) (ChestManager) resets the pop-up.
	void OnDisable() {
		waiting.Clear();
		popUpMessage_Obj.SetActive(false);
	}

	public void Initialization(string message, string[] buttons, int type) {
		message = GameManager.TextBreak(message);
		message = message.Replace("[rewards]", GameManager.CurrencyType(rewards));
		message = message.Replace("[currency]", GameManager.CurrencyType(currency));

		if (popUpMessage_Obj.activeSelf) {
			waiting.Enqueue(() => Show(message, buttons, type));
			return;
		}
		Show(message, buttons, type);
	}

	public void Transition() {
		System.Action next = waiting.Count > 0 ? waiting.Dequeue() : null;

		popUpMessage_Obj.SetActive(false);
		if (next != null) {
			next();
		}
	}

	private void Show(string message, string[] buttons, int type) {
		popUpMessage_Type = type;
		gameObject.SetActive(true);
		popUpMessage_Obj.SetActive(true);
		popUpMessage_Obj.transform.FindChild("Message").GetComponent<TextMesh>().text = message;

		SetButton("btn_pop_No", buttons[0]);
		SetButton("btn_pop_Leave", buttons.Length == 3 ? buttons[1] : null);
		SetButton("btn_pop_Yes", buttons.Length > 1 ? buttons[buttons.Length - 1] : null);
	}

	/// <summary>
	/// A null label hides the button.
	/// </summary>
	private void SetButton(string name, string label) {
		Transform button = popUpMessage_Obj.transform.FindChild(name);

		button.gameObject.SetActive(label != null);
		if (label != null) {
			button.GetComponent<TextMesh>().text = label;
			button.GetComponent<BoxCollider>().enabled = true;
		}
	}
}
