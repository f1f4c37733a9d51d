/*
 * Holds one enemy's stats. Clone makes a shallow copy, nameFolder builds a resource path from type
 * and name, and setLv scales hp for a level.
 */
using System;
using UnityEngine;

public class modelenemy : ICloneable
{
	public modelenemy()
	{
	}

	public eEnemyType type { get; set; }
	public string name { get; set; }
	public int gold { get; set; }
	public float size { get; set; }
	public float hp { get; set; }
	public float atk { get; set; }
	public float atkspd { get; set; }
	public float spd { get; set; }
	public int atkrate { get; set; }

	public int curLv { get; set; }

	object ICloneable.Clone()
	{
		return Clone();
	}
	
	public modelenemy Clone()
	{
		return (modelenemy) MemberwiseClone();
	}
	
	public string nameFolder
	{
		get{
			return "Game/enemy/" + type.ToString() + "/" + name;
		}
	}

	/// <summary>
	/// Multiplies the current hp, so a second call compounds the scaling; level 3 gives 2.25 times.
	/// </summary>
	public void setLv(int iLv)
	{
		curLv = iLv;
		hp *= Mathf.Pow(1.5f, curLv-1);
	}
}
