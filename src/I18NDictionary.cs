using SimpleJSON;
using UnityEngine;

// Translated strings, Resources/Data/Strings, in the language PlayerPrefs "Language" holds (English by default);
// a key without a translation reads as itself.
public static class I18NDictionary {
	const string DEFAULT_LANGUAGE = "English";
	static JSONNode strings;

	// Until the player picks a language, the default one is stored.
	public static void Init() {
		if (PlayerPrefs.GetString("Language") == "") {
			PlayerPrefs.SetString("Language", DEFAULT_LANGUAGE);
		}
	}

	public static string Get(string key) {
		if (strings == null) {
			strings = JSON.Parse(Resources.Load<TextAsset>("Data/Strings").text);
		}
		JSONNode text = strings[PlayerPrefs.GetString("Language", DEFAULT_LANGUAGE)][key];
		return text == null ? key : text.Value;
	}
}
