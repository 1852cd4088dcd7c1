/*
 * When OnSpawned is invoked, the card is reopened for entry, plays Card_Down, resets itself and
 * its direct children to opaque white, and is put in state Down.
 */
using UnityEngine;

public class Cards : MonoBehaviour {
	
	public State selfState;
	public bool canEnter;
	public Transform spawner;

	 void OnSpawned () {	
		canEnter = true;
		GetComponent<Animation>().Play("Card_Down");
		GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		foreach(Transform child in transform)
		{ 
         child.GetComponent<tk2dSprite>().color =  new Color(1,1,1,1);
		}
		selfState = State.Down;
	}
	
}
