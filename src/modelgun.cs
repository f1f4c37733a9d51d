/*
 * Holds a gun's base stats and derives its current attack and ammo from the user's upgrade level.
 * setLv sets curAtk and refills the magazine and reserve, and reload moves rounds from the reserve
 * into the magazine. isPurchase, isEquip, lvUpgrade and upgradeAtk look up GameManager's user info
 * on every read. Clone gives a shallow copy, so a copy can hold its own current values.
 */
using UnityEngine;
using System;

public class modelgun : ICloneable {

	public modelgun () {
	}

	public int id {
		get;
		set;
	}

	public string name {
		get;
		set;
	}

	public eGunType type {
		get;
		set;
	}

	public float reloadspeed {
		get;
		set;
	}

	public float firerate {
		get;
		set;
	}

	public int bullet {
		get;
		set;
	}

	public int totalbullet {
		get;
		set;
	}

	public float atk {
		get;
		set;
	}

	public int atkup {
		get;
		set;
	}

	public float curAtk {
		get;
		set;
	}

	public int curBullet {
		get;
		set;
	}

	public int curTotalBullet {
		get;
		set;
	}

	public eMoney purchase {
		get;
		set;
	}

	public int purchasevalue {
		get;
		set;
	}


	public string effmuzzle {
		get;
		set;
	}

	public float muzzlesize {
		get;
		set;
	}

	public string efftrail {
		get; set;
	}

	public float trailsize {
		get;
		set;
	}

	public string effimpact {
		get;
		set;
	}

	public float atkrange {
		// Each read returns a fresh random value within ±10% of curAtk, so curAtk 50 gives 45 to
		// 55.
		get { return curAtk * UnityEngine.Random.Range(0.9f, 1.1f); }
	}

	public int realpurchasevalue {
		get { return purchasevalue; }
	}

	#region ICloneable implementation

	object ICloneable.Clone() {
		return Clone();
	}

	public modelgun Clone() {
		return (modelgun) MemberwiseClone();
	}
	#endregion

	/// <summary>
	/// レベルに応じたステータスの反映.
	/// </summary>
	public void setLv() {
		// The current values do not update themselves, so this must be called again after the
		// upgrade level changes. For example, atk 10, atkup 2 and level 3 give curAtk 16.
		curAtk = atk + atkup * lvUpgrade;
		curBullet = bullet;
		curTotalBullet = totalbullet;
	}

	public void reload() {
		// The magazine is set to a full clip, and rounds still in it are not returned to the
		// reserve. For example, bullet 30 with a reserve of 12 leaves a magazine of 12 and a
		// reserve of 0.
		if(bullet <= curTotalBullet) {
			curBullet = bullet;
			curTotalBullet -= bullet;
		}
		else {
			curBullet = curTotalBullet;
			curTotalBullet = 0;
		}
	}

	public float perBullet {
		// Returns the fraction of the magazine that is loaded. With bullet 0, the float division
		// gives NaN or infinity.
		get { return curBullet / (float)bullet; }
	}

	public bool isCanChange {
		get { return isPurchase && !isEquip; }
	}

	/// <summary>
	/// 獲得しているか
	/// </summary>
	public bool isPurchase {
		get {
			ControlUserInfo cUser = GameManager.Instance.getUser();
			haveguninfo hGun = cUser.getHaveGun(this);
			return (null != hGun);
		}
	}

	/// <summary>
	/// 装備しているかどうか
	/// </summary>
	public bool isEquip {
		get {
			ControlUserInfo cUser = GameManager.Instance.getUser();
			return cUser.isContainSelect(this);
		}
	}
		
	/// <summary>
	/// 銃のフォルダ取得
	/// </summary>
	public string nameFolder {
		get { return "game/gun/" + name; }
	}

	/// <summary>
	/// 銃のアップグレードレベル
	/// </summary>
	public int lvUpgrade {
		get { 
			ControlUserInfo cUser = GameManager.Instance.getUser();
			haveguninfo hGun = cUser.getHaveGun(this);
			if(null == hGun) return 0;
			return hGun.lvUpgrade;
		}
	}

	/// <summary>
	/// 攻撃力のアップデートレベル
	/// </summary>
	public int upgradeAtk {
		get { 
			ControlUserInfo cUser = GameManager.Instance.getUser();
			haveguninfo hGun = cUser.getHaveGun(this);
			if(null == hGun) return 0;
			return hGun.lvUpgrade * atkup;
		}
	}

	#region 補助関数


	/// <summary>
	/// Matches Monster guns to monster enemies, Warrior guns to zombie enemies and Robot guns to
	/// robot enemies; every other pair is false.
	/// </summary>
	public bool isSameType(eEnemyType eEnemy) {
		if ((eGunType.Monster == type) && (eEnemyType.monster == eEnemy)) {
			return true;
		}

		if ((eGunType.Warrior == type) && (eEnemyType.zombie == eEnemy)) {
			return true;
		}

		if ((eGunType.Robot == type) && (eEnemyType.robot == eEnemy)) {
			return true;
		}
		return false;
	}

	#endregion
}
