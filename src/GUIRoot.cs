using UnityEngine;

// Its transform is the camera that the decoration follows.
public class GUIRoot : MonoBehaviour {

	public static GUIRoot Instance;

	void Awake () {
		Instance = this;
	}
}
