/*
 * Plain data holder for an avatar frame: string id, unlocked flag, int level and double price,
 * starting as empty, false, 0 and 0.
 */
using UnityEngine;

public class AvatarFrame {
	
	public AvatarFrame() {
		id = string.Empty;
		unlocked = false;
		level = 0;
		price = 0;
	}
	
	public string id {
		get;
		set;
	}
	
	public bool unlocked {
		get;
		set;
	}
	
	public int level {
		get;
		set;
	}
	
	public double price {
		get;
		set;
	}
}
