/*
 * Mission-wall component that ZendeNexTemplate initializes, opens with a game behavior, and asks
 * for a rating prize, which is 0 here.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZendeNexMissionWall : MonoBehaviour {

	public void init(){
		
	}
	
	public void open(ZendeNexTemplate.IZendeNexBehavior gameBehavior){
		
	}

	public void close(){
		
	}

	public int getRatingPrize(){
		return 0;
	}
}
