/*
 * Pairs a string id with a Unity Sprite; both start empty or null.
 */
using UnityEngine;

public class AvatarFrameSprite {
	
	public AvatarFrameSprite() {
		sprite = null;
		id = string.Empty;
	}

	public Sprite sprite {
		get;
		set;
	}
	
	public string id {
		get;
		set;
	}
}
