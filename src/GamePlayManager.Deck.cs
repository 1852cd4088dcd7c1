/*
 * Maps the saved speed setting onto gameSpeed, and builds an ordered deck of rank-and-suit pairs.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class GamePlayManager : MonoBehaviour {

	public void SetSpeed() {
		// Saved values other than 0, 1 or 2 leave gameSpeed unchanged.
		if (GameManager.gameSave.GameSpeed == 0) {
			gameSpeed = 1.5f;
		} else if (GameManager.gameSave.GameSpeed == 1) {
			gameSpeed = 0.5f;
		} else if (GameManager.gameSave.GameSpeed == 2) {
			gameSpeed = 0.05f;
		}
	}

	private void DeckGeneration() {

		deck_List = new List<Vector2> ();

		// Ranks 1–13 times suits 1–4 give 52 entries, grouped by rank.
		for (int i = 1; i < 14; i++) {
			for (int j = 1; j < 5; j++) {
				deck_List.Add (new Vector2 (i, j));
			}
		}
	}
}
