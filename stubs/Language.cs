// Stand-in for the localisation plug-in (Language, LanguageCode): texts from
// Resources/Languages/<code>/<sheet>.json, a JSON object of key to text.
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public enum LanguageCode { EN, KO }

public static class Language {
	static LanguageCode s_code = LanguageCode.EN;
	static Dictionary<string, Dictionary<string, string>> s_dicSheet = new Dictionary<string, Dictionary<string, string>>();

	public static void SwitchLanguage(LanguageCode code) { s_code = code; }

	public static LanguageCode LanguageNameToCode(SystemLanguage name) {
		return name == SystemLanguage.Korean ? LanguageCode.KO : LanguageCode.EN;
	}

	// the key itself when the sheet has no text for it
	public static string Get(string key, string sheetTitle) {
		string path = "Languages/" + s_code + "/" + sheetTitle;
		if(!s_dicSheet.TryGetValue(path, out Dictionary<string, string> sheet)) {
			TextAsset text = Resources.Load<TextAsset>(path);
			sheet = text == null ? new Dictionary<string, string>() : JsonConvert.DeserializeObject<Dictionary<string, string>>(text.text);
			s_dicSheet[path] = sheet;
		}
		return sheet.TryGetValue(key, out string value) ? value : key;
	}
}
