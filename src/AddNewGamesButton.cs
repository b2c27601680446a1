/*
 * Waits until Main.Instance.NewGamesTexture is set, then spawns the Btn_NewGames prefab in this
 * object's place, puts that texture on its first child renderer, and destroys this placeholder one
 * second later.
 */
using UnityEngine;

public class AddNewGamesButton : MonoBehaviour {

	private bool runOnce;
	
	private float []_xPos;
			
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Main.Instance.NewGamesTexture != null && runOnce == false)
		{
			runOnce = true;
			string thumbName = "Btn_NewGames";
			
			GameObject gc = Instantiate(Resources.Load(thumbName)) as GameObject;
			gc.transform.parent = gameObject.transform.parent;
			gc.transform.position = gameObject.transform.position;
			
			Renderer rend = 	gc.GetComponentInChildren<Renderer>();
			rend.material.mainTexture = Main.Instance.NewGamesTexture;
			
			Destroy(gameObject, 1f);
		}
	}
}
