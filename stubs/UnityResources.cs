// Stand-in for the Unity engine's Resources (UnityEngine): reads the Resources folder beside the running
// assembly. .json/.txt give a TextAsset, .wav a blank AudioClip, .prefab a GameObject template built from
// {"name":..,"tag":..,"active":true,"components":["CharacterController",..],"children":[..]}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace UnityEngine {
	public static class Resources {
		static Dictionary<string, string> s_dicFile;
		static Dictionary<string, Object> s_dicLoaded = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }

		// case-insensitive, as in Unity; null when missing
		public static Object Load(string path) {
			string key = path.ToLowerInvariant();
			if(s_dicLoaded.TryGetValue(key, out Object loaded)) return loaded;
			if(s_dicFile == null) {
				string root = Path.Combine(AppContext.BaseDirectory, "Resources");
				s_dicFile = new Dictionary<string, string>();
				if(Directory.Exists(root)) {
					foreach(string f in Directory.GetFiles(root, "*", SearchOption.AllDirectories)) {
						string rel = Path.GetRelativePath(root, f).Replace('\\', '/');
						s_dicFile[rel.Substring(0, rel.Length - Path.GetExtension(rel).Length).ToLowerInvariant()] = f;
					}
				}
			}
			if(!s_dicFile.TryGetValue(key, out string file)) return null;
			Object asset;
			switch(Path.GetExtension(file).ToLowerInvariant()) {
				case ".prefab":
					asset = template(JObject.Parse(File.ReadAllText(file)), null);
					break;
				case ".wav":
					asset = new AudioClip();
					break;
				// Every other extension, images included, is read as text here, whereas Unity
				// imports files such as .png as a Texture2D rather than a TextAsset.
				default:
					asset = new TextAsset { text = File.ReadAllText(file) };
					break;
			}
			asset.name = Path.GetFileNameWithoutExtension(file);
			s_dicLoaded[key] = asset;
			return asset;
		}

		// a template is not in the scene; Instantiate puts copies there
		static GameObject template(JObject json, Transform parent) {
			GameObject go = new GameObject((string)json["name"], false);
			go.tag = (string)json["tag"] ?? go.tag;
			if(json["active"] != null && !(bool)json["active"]) go.SetActive(false);
			foreach(JToken c in json["components"] ?? new JArray()) go.attach<Component>(componentType((string)c));
			if(parent != null) go.transform.setParent(parent, false);
			foreach(JToken child in json["children"] ?? new JArray()) template((JObject)child, go.transform);
			return go;
		}

		static Type componentType(string name) {
			Type t = typeof(Component).Assembly.GetTypes().FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
			if(t == null) throw new InvalidDataException("no component type " + name);
			return t;
		}
	}
}
