/*
 * Pairs a string id with a Texture2D image; the parameterless constructor starts with an empty id
 * and a null image.
 */
using UnityEngine;

public class FriendProfilePics {
	
	public FriendProfilePics() {
		id = string.Empty;
		image = null;
	}
	
	public FriendProfilePics(string _id, Texture2D _image) {
		id = _id;
		image = _image;
	}
	
	public string id {
		get;
		set;
	}
	
	public Texture2D image {
		get;
		set;
	}
}
