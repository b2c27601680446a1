/*
 * Collects information about the web page that hosts the web player and exposes it through static
 * members: flags taken from the player's source and page URLs, the page href, and the query-string
 * parameters. Awake sets the URL flags and starts a coroutine. The coroutine asks the page's
 * JavaScript to send back the query string and, one second later, the href, both through
 * SendMessage addressed to this object's name.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ExternalInfo : MonoBehaviour {
	public static string _domain = "mazegames.example";
	
    public static bool AbsoluteLinked = false;
	public static bool DeepLinked = false;
	public static bool HomeFrame = true;

	public static bool iFramed = false;
	public static string HRef = "unavailable";

    public static bool Locked = false;
	private static Dictionary<string,string> parameters = new Dictionary<string, string>();

	string testParameters = "?stars=1x1x1x1x1x1x1x1x1x1";
	
		
	string _homeUrl = "http://www.mazegames.example/wp-content/games/manual/classic-labyrinth.unity3d";
		
	public static bool HasKey(string key) {
		return parameters.ContainsKey(key);
	}
	
	public static bool HomeSite() {
		bool result = false;
		if (HomeFrame) {
			if (HRef.IndexOf(_domain) != -1 || HRef.IndexOf("partnersite.example") != -1) {
				result = true;
			}
		}
		
		result = true;
		return result;
	}

	public static string GetValue(string key){
		// Throws KeyNotFoundException when the key is missing, so check HasKey first.
		return parameters[key];
	}

	public void Awake() {
	    // Kept across scene loads so that the page's SendMessage calls, which are addressed by
	    // this GameObject's name, still find it.
	    DontDestroyOnLoad(this);
	    if (Application.isWebPlayer) {
			if (Application.srcValue.IndexOf("http") != -1) {
				AbsoluteLinked = true;
				if (Application.srcValue.IndexOf(_domain) != -1) {
					DeepLinked = true;
				}
			}
			if (string.Compare(Application.absoluteURL, _homeUrl, true) != 0) {
				HomeFrame = false;
			}

			StartCoroutine(StartEval());
	    }
	}

	private IEnumerator StartEval() {
	    Application.ExternalEval(" UnityObject2.instances[0].getUnity().SendMessage('"+ name +"', 'SetRequestParameters', parent.location.search);");
		yield return new WaitForSeconds(1);
		Application.ExternalEval(" UnityObject2.instances[0].getUnity().SendMessage('"+ name +"', 'CheckExternalAllowed', parent.location.href);");
	}

	public void CheckExternalAllowed(string href) {
		HRef = href;
	}
	
	public void SetRequestParameters(string parametersString) {
	 	char[] delimiterChars = { '?', '&' };
        // For example, "?stars=1x1&a=b" splits into "stars=1x1" and "a=b". A part with no '=' is
        // stored with an empty value, and anything after a second '=' is dropped. If a key
        // repeats, its last value is kept.
        string[] keyValues = parametersString.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
		char[] valueDelimiterChars = { '=' };
		for (int i = 0; i < keyValues.Length; i++) {
			string[] tmp = keyValues[i].Split( valueDelimiterChars, StringSplitOptions.None);
			if (tmp.Length >= 2) {
				parameters[WWW.UnEscapeURL(tmp[0])] = WWW.UnEscapeURL(tmp[1]);
			}
			else if (tmp.Length == 1)
			{
				parameters[WWW.UnEscapeURL(tmp[0])] = string.Empty;	
			}
		}
	}
}
