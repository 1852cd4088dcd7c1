/*
 * Downloads CPU opponent profile pictures in coroutines hosted on one shared StaticCoroutine.
 * LoadCPUProfile puts the downloaded image, or GameManager.originalTexture, on the given
 * SpriteRenderer and on cpuProfile entries with the matching name, adding to cpuCounters as it
 * goes. The load that brings the counter to cpuTotal passes the profiles to gambleBehavior.CPUInfo
 * and clears isQuering. ProfilePics pairs an id with a texture.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ProfilePics  {

	public ProfilePics(){
		id = -1;
		image = null;
	}
	
	public ProfilePics(long _id, Texture2D _image)
    {
        id = _id;
        image = _image;
    }

	public long id {get;set;}
    public Texture2D image {get; set;}
}

public class StaticCoroutine : MonoBehaviour 
{
    public static StaticCoroutine instance;

     void Awake()
     {
         // The last StaticCoroutine to wake becomes the shared host, so the static methods need
         // one to have woken first.
         instance = this;
     }

     IEnumerator LoadCPUProfile(object[] paras)
     {
     	string url = (string)paras[0];
     	SpriteRenderer sprite = (SpriteRenderer)paras[1];
     	string name = (string)paras[2];
     	WWW www = new WWW(url);
     	yield return www;
     	
     	// For this one fixed URL the download is ignored: the renderer gets originalTexture and
     	// the counter rises once, with no cpuProfile entry updated.
     	if (url == "https://lh3.googleusercontent.com/-XdUIqdMkCWA/AAAAAAAAAAI/AAAAAAAAAAA/4252rscbv5M/photo.jpg")
     	{
     		Sprite TempSprite = Sprite.Create(GameManager.originalTexture, new Rect(0, 0, GameManager.originalTexture.width, GameManager.originalTexture.height), new Vector2(.5f, .5f), 100);
            sprite.sprite = TempSprite;
            GameManager.cpuCounters++;

            if (GameManager.cpuCounters >= GameManager.cpuTotal)
            {
                if (GameManager.gambleBehavior != null)
                {
                    GameManager.gambleBehavior.CPUInfo(GameManager.cpuProfile);
                    GameManager.isQuering = false;
                }
            }
     	}
     	else if (www.isDone)
     	{  	
     		Texture2D selfTexture = www.texture;
     		www.Dispose();
     		// Because of the &&, only textures with neither side equal to 8 are scaled and used,
     		// so an 8x300 image falls to the fallback branch.
     		if (selfTexture.width != 8 && selfTexture.height != 8)
        	{
            	// Resizes the texture in place to 129x129 before the sprite is built from it.
            	TextureScale.Bilinear(selfTexture, 129, 129);
            	if (sprite != null)
            	{
              		Sprite TempSprite = Sprite.Create(selfTexture, new Rect(0, 0, selfTexture.width, selfTexture.height), new Vector2(.5f, .5f), 100);
            	 	sprite.sprite = TempSprite;
				}
				// Every entry whose name matches gets the texture and adds one to the counter, so
				// duplicate names count more than once.
				for (int j = 0; j < GameManager.cpuProfile.Length; j++)
            	{
                	if (GameManager.cpuProfile != null && GameManager.cpuProfile[j].name == name)
                	{
                    	GameManager.cpuProfile[j].profileSprite = sprite.sprite.texture;
                    	GameManager.cpuCounters++;
                    	if (GameManager.cpuCounters >= GameManager.cpuTotal)
			            {
			                if (GameManager.gambleBehavior != null)
			                {
			                    GameManager.gambleBehavior.CPUInfo(GameManager.cpuProfile);
			                    GameManager.isQuering = false;
			                }
			            }
			        }
			    }
			    
			}
        	else
        	{
            	// Frees the downloaded texture and shows originalTexture instead; in this branch
            	// the profile update and counting happen only when the renderer is non-null.
            	Destroy(selfTexture);
            	if (sprite != null)
            	{
              		Sprite TempSprite = Sprite.Create(GameManager.originalTexture, new Rect(0, 0, GameManager.originalTexture.width, GameManager.originalTexture.height), new Vector2(.5f, .5f), 100);
            	 	sprite.sprite = TempSprite;
            	
            		for (int j = 0; j < GameManager.cpuProfile.Length; j++)
            		{
                		if (GameManager.cpuProfile != null && GameManager.cpuProfile[j].name == name)
                		{
                    		GameManager.cpuProfile[j].profileSprite = sprite.sprite.texture;
                    		GameManager.cpuCounters++;
                    		if (GameManager.cpuCounters >= GameManager.cpuTotal)
			            	{
			                	if (GameManager.gambleBehavior != null)
			                	{
			                    	GameManager.gambleBehavior.CPUInfo(GameManager.cpuProfile);
			                    	GameManager.isQuering = false;
			                	}
			            	}
			        	}
			    	}
            	}
        	}
     	}
     	
     	
     	
     }

    public static void DoCoroutine(string tempUrl, SpriteRenderer tempSprite, string name)
    {
        // A null renderer starts no load, so it never adds to cpuCounters.
        if (tempSprite != null)
        {
        	// StartCoroutine by name passes a single argument, so the three values travel in an
        	// object array that LoadCPUProfile casts back in the same order.
        	object[] paras = new object[3]{tempUrl, tempSprite, name};
            instance.StartCoroutine("LoadCPUProfile", paras);
        }

    }

    public static void StopAll()
    {
        // This also halts loads in progress, so their profiles are never counted.
        instance.StopAllCoroutines();
    }
}
