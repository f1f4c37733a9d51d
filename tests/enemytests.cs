/*
 * Drives live enemies in a played scene through the stage helpers. Damage gets a random spread of
 * ±10%, scaled by type and headshot multipliers. Kills, headshots and combos are counted and dead
 * enemies are removed. Each test then covers one rule: a missile's flight, speed-up, freeze, or a
 * special enemy's behaviour.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class enemytests {
	[Fact]
	public void ShootingAppliesHeadshotAndTypeMultipliersCountsKillsAndRemoves() {
		scnGame scene = stage.play();
		controlGame game = scene.refGameInfo;
		List<enemy> list = stage.spawn(scene, "zombie", "zombie", "zombie");
		modelgun sWarrior = stage.gun(0), sMonster = stage.gun(1);
		// With 30 hp per zombie, each hit below has to leave the enemy alive, so later hits can be
		// measured against the same pool.
		Assert.Equal(12, sWarrior.curAtk);

		// a Warrior gun matches a zombie: the level's "on" 1.5; a Monster gun does not: "off" 0.8
		list[0].damage(Vector3.zero, sWarrior, eDamageState.non);
		// 12 × 1.5 with ±10% spread gives a loss between 16.2 and 19.8 of the 30 hp.
		Assert.InRange(30 - stage.hp(list[0], 30), 12 * 0.9f * 1.5f, 12 * 1.1f * 1.5f);
		list[1].damage(Vector3.zero, sMonster, eDamageState.non);
		// The range implies the slot 1 gun hits for 16, so 16 × 0.8 gives a loss between 11.52 and
		// 14.08.
		Assert.InRange(30 - stage.hp(list[1], 30), 16 * 0.9f * 0.8f, 16 * 1.1f * 0.8f);
		list[2].damage(Vector3.zero, sWarrior, eDamageState.headshot);
		// A headshot adds another 1.5 on top of the type bonus. 12 × 2.25 gives 24.3 to 29.7,
		// which is still short of 30.
		Assert.InRange(30 - stage.hp(list[2], 30), 12 * 0.9f * 2.25f, 12 * 1.1f * 2.25f);

		// at least 1
		modelgun sWeak = stage.gun(0);
		sWeak.curAtk = 0.1f;
		list[1].damage(Vector3.zero, sWeak, eDamageState.non);
		// 0.1 is raised to the minimum of 1, so the bounds add about one point to list[1]'s
		// earlier loss.
		Assert.InRange(30 - stage.hp(list[1], 30), 16 * 0.9f * 0.8f + 0.99f, 16 * 1.1f * 0.8f + 1.01f);

		// list[2] already lost at least 24.3 and list[0] at least 16.2. Another headshot of at
		// least 24.3 kills each of them.
		enemy first = list[2], second = list[0];
		first.damage(Vector3.zero, sWarrior, eDamageState.headshot);
		second.damage(Vector3.zero, sWarrior, eDamageState.headshot);
		Assert.Equal(2, game.kill);
		Assert.Equal(2, game.headshot);
		// Two headshots in a row count as a combo of 1, while kill and headshot both count 2.
		Assert.Equal(1, game.headcombo);
		Assert.Equal(2, (int)stage.user.totalkill);
		Assert.Equal(2, scene.refControlEnemy.catchenemy);
		Assert.DoesNotContain(first, scene.refControlEnemy.getList());
		Assert.Single(scene.refControlEnemy.getList());

		// a dead enemy takes no more shots, and its body goes back to the pool after 4 s
		first.damage(Vector3.zero, sWarrior, eDamageState.non);
		Assert.Equal(2, game.kill);
		Assert.True(first.gameObject.activeSelf);
		// 125 ticks is about 4.17 s, just past the 4 s before the body is deactivated.
		stage.tick(125);
		Assert.False(first.gameObject.activeSelf);
	}

	[Fact]
	public void CerberusDeathBombsEveryEnemy() {
		scnGame scene = stage.play();
		List<enemy> list = stage.spawn(scene, "CERBERUS", "zombie", "zombie");
		Assert.IsType<cerberus>(list[0]);
		modelgun sGun = stage.gun(0);
		sGun.curAtk = 1000;
		// A damage of 1000 kills the cerberus outright. Its death removes both zombies as well,
		// and all three count as kills.
		list[0].damage(Vector3.zero, sGun, eDamageState.non);
		Assert.Empty(scene.refControlEnemy.getList());
		Assert.Equal(3, scene.refGameInfo.kill);
	}

	[Fact]
	public void RangedEnemyShotReachesThePlayerAndCostsHp() {
		scnGame scene = stage.play();
		controlGame game = scene.refGameInfo;
		enemy lacodon = stage.spawn(scene, "LACODON")[0];
		lacodon.transform.position = scene.refControlMove.position + new Vector3(0, 0, 10);
		// Waits up to 150 ticks, 5 s, for the first shot to land.
		stage.tickUntil(() => game.shield < game.totalshield, 150);
		// The shield absorbs the whole 8 damage, dropping from 20 to 12, so hp stays at the
		// starting 90.
		Assert.Equal(20 - 8, game.shield);
		Assert.Equal(90, game.hp);
	}

	[Fact]
	public void MissileFliesToItsTarget() {
		stage.fresh();
		missile shot = new GameObject("missile").AddComponent<missile>();
		shot.refTarget = new Vector3(0, 0, 30);
		stage.tick(15);
		// 10 units in 15 ticks (0.5 s) is 20 units a second.
		Assert.Equal(10, shot.transform.position.z, 2);
		// After 60 ticks in total the flight would cover 40 units, but the missile stops exactly
		// on its target at 30.
		stage.tick(45);
		Assert.Equal(shot.refTarget, shot.transform.position);
	}

	[Fact]
	public void SpeedUpDoublesTheSpeedOfEnemiesNearThePoint() {
		scnGame scene = stage.play();
		List<enemy> list = stage.spawn(scene, "zombie", "zombie");
		// Moves the second zombie 100 units to the side, outside the range that setSpeedUp affects
		// around the point.
		list[1].transform.position = list[1].transform.position + new Vector3(100, 0, 0);
		scene.refControlEnemy.setSpeedUp(list[0].transform.position);
		Assert.True(list[0].isSpeedUp);
		Assert.False(list[1].isSpeedUp);
		Vector3 a = list[0].transform.position, b = list[1].transform.position;
		stage.tick(1);
		float moved0 = Vector3.Distance(a, list[0].transform.position), moved1 = Vector3.Distance(b, list[1].transform.position);
		// Doubled speed gives twice the distance in the same tick, compared to 3 decimals.
		Assert.Equal(2 * moved1, moved0, 3);
	}

	[Fact]
	public void RobotGunSlowsOnlyTheEnemyHitForTwoSeconds() {
		scnGame scene = stage.play();
		List<enemy> list = stage.spawn(scene, "zombie", "zombie");
		list[0].damage(Vector3.zero, stage.gun(2), eDamageState.non);
		// A hit from the slot 2 gun slows only that enemy's own clock to 0.1.
		Assert.Equal(0.1f, list[0].localtime.timeScale);
		Assert.Equal(1, list[1].localtime.timeScale);
		// the freeze counts down 0.02 s an update
		stage.tick(90);
		Assert.Equal(0.1f, list[0].localtime.timeScale);
		// At 0.02 s an update, 2 s takes 100 updates, which falls between tick 90 and tick 110.
		stage.tick(20);
		Assert.Equal(1, list[0].localtime.timeScale);
	}

	[Fact]
	public void GirlScoutTakesNoDamageForASecondAfterAHit() {
		scnGame scene = stage.play();
		enemy girl = stage.spawn(scene, "GirlScout")[0];
		modelgun sGun = stage.gun(0);
		girl.damage(Vector3.zero, sGun, eDamageState.non);
		float after = girl.hpPer;
		Assert.True(after < 1);
		girl.damage(Vector3.zero, sGun, eDamageState.non);
		Assert.Equal(after, girl.hpPer);
		// 32 ticks is about 1.07 s, just past the second of immunity.
		stage.tick(32);
		girl.damage(Vector3.zero, sGun, eDamageState.non);
		Assert.True(girl.hpPer < after);
	}

	[Fact]
	public void PumpkinhulkDefendsWhileItsColourIsDark() {
		scnGame scene = stage.play();
		enemy hulk = stage.spawn(scene, "Pumpkinhulk")[0];
		Material mat = hulk.GetComponentInChildren<SkinnedMeshRenderer>().material;
		modelgun sGun = stage.gun(0);
		stage.tick(1);
		// A red channel below 0.7 marks the dark, defending colour, so the hit below leaves hpPer
		// at 1.
		Assert.True(mat.color.r < 0.7f);
		hulk.damage(Vector3.zero, sGun, eDamageState.non);
		Assert.Equal(1, hulk.hpPer);
		stage.tickUntil(() => mat.color.r >= 0.7f);
		hulk.damage(Vector3.zero, sGun, eDamageState.non);
		Assert.True(hulk.hpPer < 1);
	}

	[Fact]
	public void WarZombieCallsThreeMoreNearTheCamera() {
		scnGame scene = stage.play();
		enemy war = stage.spawn(scene, "WarZombie")[0];
		stage.tick(5);
		// Far from the camera, the WarZombie calls no others.
		Assert.Single(scene.refControlEnemy.getList());
		war.transform.position = scene.refCam.position + new Vector3(0, 0, 10);
		// Ten units in front of the camera, one tick brings three more WarZombies.
		stage.tick(1);
		List<enemy> list = scene.refControlEnemy.getList();
		Assert.Equal(4, list.Count);
		Assert.All(list, e => Assert.Equal("WarZombie", e.enemyName));
		// Five more ticks add none, so the call happens once.
		stage.tick(5);
		Assert.Equal(4, scene.refControlEnemy.getList().Count);
	}

	[Fact]
	public void CopZombieHoldsItsShieldUntilItDies() {
		scnGame scene = stage.play();
		enemy cop = stage.spawn(scene, "CopZombie")[0];
		Transform shield = ConstData.getChild(cop.transform, "shield");
		RootMotion.FinalIK.LimbIK ik = cop.GetComponentInChildren<RootMotion.FinalIK.LimbIK>();
		// While alive, the shield hangs from Hips as a kinematic body and the limb IK is fully
		// weighted.
		Assert.Equal("Hips", shield.parent.name);
		Assert.True(shield.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(1, ik.solver.IKPositionWeight);
		modelgun sGun = stage.gun(0);
		sGun.curAtk = 1000;
		cop.damage(Vector3.zero, sGun, eDamageState.non);
		// On death the shield moves to the enemy's root and falls under gravity, and the IK
		// rotation weight drops to 0.
		Assert.Equal(cop.transform, shield.parent);
		Assert.True(shield.GetComponent<Rigidbody>().useGravity);
		Assert.Equal(0, ik.solver.IKRotationWeight);
	}
}
