using UnityEngine;
using System.Collections;

/// <summary>
/// @class assetLoader
/// @brief Loads an asset and hands it to the callback on the next frame.
/// </summary>
public static class assetLoader {
	/// <summary>
	/// The asset is loaded at once; only the callback waits one frame.
	/// </summary>
	public static IEnumerator ILoadResources(string path, System.Action<Object> onLoad) {
		Object asset = Resources.Load(path);
		yield return null;
		onLoad(asset);
	}
}
