// Stand-in for the Easy Save 2 plug-in (ES2): one file per key in a save folder. A key written
// "name?encrypt=true&password=P" is stored AES-encrypted with P, any other as plain JSON.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

public static class ES2 {
	// tests point this at a folder of their own
	public static string folder { get; set; } = Path.Combine(AppContext.BaseDirectory, "save");

	public static bool Exists(string identifier) { return File.Exists(path(identifier, out string password)); }

	public static void Delete(string identifier) {
		string file = path(identifier, out string password);
		if(File.Exists(file)) File.Delete(file);
	}

	public static void Save<T>(T param, string identifier) {
		string file = path(identifier, out string password);
		Directory.CreateDirectory(folder);
		byte[] data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(param));
		if(password != null) {
			using(Aes aes = aesFor(password)) {
				aes.GenerateIV();
				byte[] cipher = aes.EncryptCbc(data, aes.IV);
				byte[] all = new byte[aes.IV.Length + cipher.Length];
				aes.IV.CopyTo(all, 0);
				cipher.CopyTo(all, aes.IV.Length);
				data = all;
			}
		}
		File.WriteAllBytes(file, data);
	}

	public static T Load<T>(string identifier) {
		string file = path(identifier, out string password);
		byte[] data = File.ReadAllBytes(file);
		if(password != null) {
			using(Aes aes = aesFor(password)) {
				data = aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16));
			}
		}
		return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(data));
	}

	public static Dictionary<TKey, TValue> LoadDictionary<TKey, TValue>(string identifier) {
		return Load<Dictionary<TKey, TValue>>(identifier);
	}

	static Aes aesFor(string password) {
		Aes aes = Aes.Create();
		aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(password));
		return aes;
	}

	static string path(string identifier, out string password) {
		password = null;
		string[] parts = identifier.Split('?');
		if(parts.Length > 1) {
			bool isEncrypt = false;
			foreach(string p in parts[1].Split('&')) {
				string[] kv = p.Split('=');
				if(kv[0] == "encrypt") isEncrypt = kv[1] == "true";
				if(kv[0] == "password") password = kv[1];
			}
			if(!isEncrypt) password = null;
		}
		return Path.Combine(folder, parts[0]);
	}
}
