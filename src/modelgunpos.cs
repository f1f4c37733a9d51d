/*
 * Holds a named gun placement with JSON-converted position and rotation; pos mirrors the position
 * in X when isLeft is set, and Clone copies all members.
 */
using UnityEngine;
using System;

public class modelgunpos : ICloneable {

	public modelgunpos() {
	}

	public string name {
		get;
		set;
	}

	[Newtonsoft.Json.JsonConverter(typeof(JsonDotNet.Extras.CustomConverters.Vector3Converter))]
	public Vector3 gamepos {
		get;
		set;
	}

	public Vector3 pos {
		get {
			Vector3 vGun = gamepos;
			// For example, gamepos (0.3, 0, 0.5) with isLeft set gives (-0.3, 0, 0.5).
			if(isLeft) vGun.x *= -1;
			return vGun;
		}
	}

	[Newtonsoft.Json.JsonConverter(typeof(JsonDotNet.Extras.CustomConverters.Vector3Converter))]
	public Vector3 gamerot {
		get;
		set;
	}

	public bool isLeft {
		get;
		set;
	}

	#region ICloneable implementation


	object ICloneable.Clone() {
		return Clone();
	}

	public modelgunpos Clone() {
		return (modelgunpos) MemberwiseClone();
	}

	#endregion
}
