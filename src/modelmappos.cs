/*
 * Describes one map's named camera placements and named position routes, read from JSON through a
 * Vector3 converter. Lookups go by name; getMoveList builds a route as the start point followed by
 * the move points, and each posData yields a randomized point around its base.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class modelmappos {
	public modelmappos(){
	}

	public string map {
		get;
		set;
	}

	public List<camInfo> campos {
		get;
		set;
	}

	public List<posInfo> pos {
		get;
		set;
	}

	public camInfo getCam(string strCam) {
		return campos.FirstOrDefault(c => c.name == strCam);
	}

	public posInfo getPos(string strPos) {
		return pos.FirstOrDefault(c => c.name == strPos);
	}

	/// <summary>
	/// strPos must name an existing entry, because the result of getPos is dereferenced without a
	/// check.
	/// </summary>
	public List<posData> getMoveList(string strPos) {
		posInfo p = getPos(strPos);
		List<posData> arrPos = new List<posData>();
		arrPos.Add(p.stpos);
		arrPos.AddRange(p.mvpos);
		return arrPos;
	}
}

public class camInfo {
	public camInfo() {
	}

	public string name {
		get;
		set;
	}

	[Newtonsoft.Json.JsonConverter(typeof(JsonDotNet.Extras.CustomConverters.Vector3Converter))]
	public Vector3 camerapos {
		get;
		set;
	}

	[Newtonsoft.Json.JsonConverter(typeof(JsonDotNet.Extras.CustomConverters.Vector3Converter))]
	public Vector3 camerarot {
		get;
		set;
	}
}

public class posInfo {
	public posInfo() {
	}

	public string name {
		get;
		set;
	}

	public posData stpos {
		get;
		set;
	}

	public List<posData> mvpos {
		get;
		set;
	}
}

public class posData {
	public posData () {
	}

	[Newtonsoft.Json.JsonConverter(typeof(JsonDotNet.Extras.CustomConverters.Vector3Converter))]
	public Vector3 basePos {
		get;
		set;
	}

	public float rand {
		get;
		set;
	}

	public Vector3 getPos() {
		Vector3 rVec = Random.insideUnitSphere * rand;
		// Drops the random y, so the point stays at basePos height within a disc of radius rand; a
		// rand of 0 returns basePos.
		return basePos + new Vector3(rVec.x, 0, rVec.z);
	}

	public Vector3 getFlyPos() {
		Vector3 rVec = Random.insideUnitSphere * rand;
		return basePos + rVec;
	}
}
