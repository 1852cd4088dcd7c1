/*
 * Builds and scrolls a panel of past game results. Initialization sets up the shared text
 * materials and the localized title, shows the panel, and spawns one pooled card per usable
 * history entry, newest first. It also works out the scroll limit and plays the intro animation.
 * UpdateInformation then eases the list anchor toward goal, which Motion keeps within bounds.
 * Transition returns every card to the pool and plays the exit animation, and Close hides the
 * panel.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/*******************************************************************
 *   This class handles history's scrolling function            
 *                  + display data
 *
 *******************************************************************/
public class HistoryManager : MonoBehaviour
{
	#region ## Variables ##
	//  ===== Private =====
	//  Object
	private List<Transform> historyList_Transforms = new List<Transform>();
	/// <summary>
	/// While a touch is held, goal may overshoot either scroll limit by this much before it is
	/// pulled back.
	/// </summary>
	private float boundaryMargin = 0.5f;
	//  ===== Public =====
	//  Object
	public Transform historyList_Anchor;
	/// <summary>
	/// Target world y of the list anchor. Motion clamps it and moves the anchor toward it.
	/// </summary>
	public float goal;
	//  GameObject
	public GameObject history_Obj;
	//  Animation
	public Animation history_Anim;
	//  tk2d Sprite
	public tk2dSprite titleSprite;
	//  Transform
	public Transform spawnerTransform;

	/// <summary>
	/// Highest goal allowed once touch ends. Set from the history count, and 0 below six entries.
	/// </summary>
	private float maxBoundary;
	public Transform resolution_Transform;

	//  Color Material
	public Material dateMaterial;
	public Material dateChildMaterial;

	public Material timeMaterial;
	public Material timeChildMaterial;

	public Material resultMaterial;
	public Material resultChildMaterial;

	//  Default
	public TextMesh defaultText;
	#endregion

	void Awake()
	{
		GameManager.SceneResolution(resolution_Transform, false);
	}

	#region ## Data Initialization ##
	public void Initialization()
	{
		// Gives all six materials the font texture of defaultText so the cards render with that
		// font.
		ChangeMat(new Material[]{dateMaterial, dateChildMaterial, timeMaterial, timeChildMaterial, resultMaterial, resultChildMaterial});
		LanguageSetting();
		history_Obj.SetActive(true);
		PopulateList();

		if((int)GameManager.gameSave.historyCounts >= 6)
		{
			// Each entry past the sixth adds one unit, matching the one-unit card spacing; for
			// example, eight entries give 2.13 before scaling.
			maxBoundary = 0.13f + ((int)GameManager.gameSave.historyCounts - 6) * 1;
			maxBoundary *= GameManager.scale;
		}
		else
		{
			maxBoundary = 0;
		}

		history_Anim.Play("History_In");
	}
	#endregion

	public bool IsPlaying()
	{
		return history_Anim.isPlaying;
	}

	public void Transition()
	{
		// Reparenting children while iterating the anchor can skip some, so the outer loop repeats
		// until no child remains.
		while(historyList_Anchor.childCount > 0)
		{
			foreach(Transform h in historyList_Anchor)
			{
				h.parent = spawnerTransform;
				PathologicalGames.PoolManager.Pools["CardSpawner"].Despawn(h);
			}
		}

		history_Anim.Play("History_Out");
	}

	public void Close()
	{
		history_Obj.SetActive(false);
	}

	#region ## Scrolling Motion ##
	public void UpdateInformation()
	{
		Motion(historyList_Anchor);
	}

	void Motion(Transform main)
	{
		if((int)GameManager.gameSave.historyCounts >= 6)
		{
			maxBoundary = 0.13f + ((int)GameManager.gameSave.historyCounts - 6) * 1;
			maxBoundary *= GameManager.scale;
			// For example, with maxBoundary 2.13, goal stays within [-0.5, 2.63].
			goal = Mathf.Clamp(goal, -(boundaryMargin), (maxBoundary + boundaryMargin));
		}
		else
		{
			goal = Mathf.Clamp(goal, (-0.35f - boundaryMargin), (-0.35f + boundaryMargin));
		}

		// While a finger is down the anchor follows goal directly, without easing.
		if(Input.touchCount > 0)
		{
			main.position = new Vector3(main.position.x, goal, main.position.z);
		}
		else
		{
			// This test holds only when goal is exactly -0.35 and not above maxBoundary. Otherwise
			// goal is first pulled back into [-0.35, maxBoundary] and the anchor then eases toward
			// it.
			if(goal <= maxBoundary && goal <= -0.35f  && goal >= -0.35f)
			{
				main.position = Vector3.Lerp(main.position, new Vector3(main.position.x, goal, main.position.z), Time.deltaTime * 10);
			}
			else
			{
				if((int)GameManager.gameSave.historyCounts >= 6)
				{
					if(goal > maxBoundary)
					{
						goal = maxBoundary;
					}
				}
				else if(goal > -0.35f)
				{
					goal = -0.35f;
				}

				if(goal < -0.35f)
				{
					goal = -0.35f;
				}

				main.position = Vector3.Lerp(main.position, new Vector3(main.position.x, goal, main.position.z), Time.deltaTime * 10);
			}
		}
	}
	#endregion

	#region ## UI Setting ##
	void LanguageSetting()
	{
		titleSprite.SetSprite(titleSprite.name + GameManager.language_Type);
	}

	void PopulateList()
	{
		historyList_Anchor.localPosition = Vector3.zero;
		// -0.35 is the resting top position that Motion snaps back to.
		goal = -0.35f;

		historyList_Transforms = new List<Transform>();
		
		long conversion = 0;

		for(int i = 0; i < GameManager.historyData.Count; i++)
		{
			// Dates are stored back as longs, or 0 when they fail to parse or are null, so the sort
			// below can parse every entry.
			if(GameManager.historyData[i]["Date"] != null)
			{
				if(!long.TryParse(GameManager.historyData[i]["Date"].ToString(), out conversion))
				{
					GameManager.historyData[i]["Date"] = 0;
				}
				else
				{
					GameManager.historyData[i]["Date"] = conversion;
				}
			}
			else
			{
				GameManager.historyData[i]["Date"] = 0;
			}
		}
		// Counts spawned cards from 1 and sets each card's position and name. Skipped entries do
		// not advance it.
		int cardAmount = 1;

		GameManager.historyData.Sort
		(
			delegate(Hashtable a, Hashtable b)
			{
				// b is compared to a, so larger timestamps sort first and the newest game is on
				// top.
				return long.Parse(b["Date"].ToString()).CompareTo(long.Parse(a["Date"].ToString()));
			}
		);

		for(int i = 0; i < GameManager.historyData.Count; i++)
		{
			// Entries whose date became 0 above, or that have no DidWin value, get no card.
			if(long.Parse(GameManager.historyData[i]["Date"].ToString()) != 0 && GameManager.historyData[i]["DidWin"] != null)
			{
				string plus = string.Empty;
				
				Transform history = PathologicalGames.PoolManager.Pools["CardSpawner"].Spawn("History", historyList_Anchor);
				history.localScale = new Vector3(1f, 1f, 1f);

				if(bool.Parse(GameManager.historyData[i]["DidWin"].ToString()) == true)
				{
					UpdateFrames(true, false, "History_Win_Background", history);
					plus = "+";
				}
				else
				{
					UpdateFrames(false, true, "History_Lost_Background", history);
					plus = string.Empty;
				}
				
				DateTime time = GameManager.ReturnTimestamp(long.Parse(GameManager.historyData[i]["Date"].ToString()));
				double result = GameManager.LoadDouble(GameManager.historyData[i]["Result"], 0);
				string currency = GameManager.CurrencyType(result);

				ChangeText(history.FindChild("Texts").FindChild("Date"), time.ToShortDateString(), dateMaterial, dateChildMaterial);
				ChangeText(history.FindChild("Texts").FindChild("Time"), time.ToLongTimeString(), timeMaterial, timeChildMaterial);
				ChangeText(history.FindChild("Texts").FindChild("Score"), plus + currency, resultMaterial, resultChildMaterial);
				
				// Cards stack one unit apart downward: the first at y 2.2, the third at 0.2.
				history.localPosition = new Vector3(0.07f, 2.2f - ((cardAmount-1) * 1), 0);
				
				history.name = cardAmount.ToString();
				historyList_Transforms.Add(history);
				
				cardAmount ++;
			}
		}
	}

	void UpdateFrames(bool win, bool lost, string spriteName, Transform historyList)
	{
		historyList.FindChild("Win").gameObject.SetActive(win);
		historyList.FindChild("Lost").gameObject.SetActive(lost);

		foreach(Transform t in historyList.FindChild("Frame"))
		{
			t.GetComponent<tk2dClippedSprite>().SetSprite(spriteName);
		}
	}

	void ChangeText(Transform root, string text, Material mat_1, Material mat_2)
	{
		// The material takes this TextMesh's color. Because one material is shared by every card,
		// the color set last applies to all of them.
		mat_1.color = root.GetComponent<TextMesh>().color;
		root.GetComponent<TextMesh>().text = text;
		root.GetComponent<MeshRenderer>().sharedMaterial = mat_1;

		// Each child object shows the same text but uses the second material.
		foreach(Transform t in root)
		{
			mat_2.color = t.GetComponent<TextMesh>().color;
			t.GetComponent<TextMesh>().text = text;
			t.GetComponent<MeshRenderer>().sharedMaterial = mat_2;
		}
	}
	
	void ChangeMat(Material[] mats)
	{
		for(int i = 0; i < mats.Length; i++)
		{
			mats[i].mainTexture = defaultText.GetComponent<MeshRenderer>().sharedMaterial.mainTexture;
		}
	}
	#endregion
}
