/*
 * Spawns one store badge prefab for each entry in Main.Instance.StoreLinks once the links are
 * available. The badges are laid out in a two-by-two grid relative to this object.
 */
using UnityEngine;
using System.Collections.Generic;

public class AddMobileBadges : MonoBehaviour {
	
	private bool runOnce;
		
	private float []_xPos;
	private float []_yPos;
	
	// Use this for initialization
	void Start () {
		
		// Offsets for up to four badges, used in StoreLinks order: the first row sits at y -3.5 (x
		// -2, then 2) and the second row at y -4.5.
		_xPos = new float [4];
		_xPos[0] = -2.0f;
		_xPos[1] = 2.0f;
		_xPos[2] = -2.0f;
		_xPos[3] = 2.0f;
		
		_yPos = new float [4];
		_yPos[0] = -3.5f;
		_yPos[1] = -3.5f;
		_yPos[2] = -4.5f;
		_yPos[3] = -4.5f;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Main.Instance.StoreLinks != null && runOnce == false)
		{
			// Set before spawning so that later frames do not spawn the badges again.
			runOnce = true;
			
			int iCount = 0;
						
			foreach (KeyValuePair<string, string> item in Main.Instance.StoreLinks)
			{			
				string thumbName = string.Empty;
			
				switch(item.Key)
				{
					case "apple":
						thumbName = "Btn_Appstore";
						break;
					case "google":
						thumbName = "Btn_Playstore";
						break;
					case "win":
						thumbName = "Btn_Win";
						break;
					case "amazon":
						thumbName = "Btn_Amazon";
						break;
				}
				
				GameObject gc = Instantiate(Resources.Load(thumbName)) as GameObject;
				gc.name = thumbName;
				gc.transform.parent = gameObject.transform.parent;
				gc.transform.position = gameObject.transform.position + new Vector3(_xPos[iCount], _yPos[iCount], 0.0f);
				iCount++;
			}
		}
	}
}
