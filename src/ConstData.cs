using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// @class ConstData
/// @brief Helpers the game shares.
/// </summary>
public static class ConstData {
	/// @brief searches the whole tree below parent
	public static Transform getChild(Transform parent, string name) {
		for(int i = 0 ; i < parent.childCount ; ++i) {
			Transform child = parent.GetChild(i);
			if(name == child.name) return child;
			Transform found = getChild(child, name);
			if(null != found) return found;
		}
		return null;
	}

	public static string ToCommaString(List<int> list) {
		return string.Join(",", list);
	}

	public static List<int> CommaStringToIntList(this string s) {
		return s.Split(',').Select(int.Parse).ToList();
	}
}
