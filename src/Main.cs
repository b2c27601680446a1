using UnityEngine;
using System.Collections.Generic;

public class Main : MonoBehaviour {

	public static Main Instance;

	// Filled by the cross-promotion feed: store key to link.
	public Dictionary<string, string> StoreLinks;
	public Texture NewGamesTexture;

	void Awake () {
		Instance = this;
	}
}
