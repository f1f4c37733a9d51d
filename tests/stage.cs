/*
 * Shared helpers for the headless tests. Each starts from a cleared engine, a new temporary save
 * folder and a fixed random seed. They build the game scene, advance frames of 1/30 s, and swap
 * the stage's wave rows for chosen enemies. Tests run one at a time, since the engine, singletons
 * and save folder are shared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// a fresh headless scene and profile for each test, as the host would start them
public static class stage {
	public static ControlUserInfo user { get { return GameManager.Instance.getUser(); } }

	public static void fresh() {
		Engine.Clear();
		// A new folder for each call, so no save from an earlier test is seen. Seed 7 makes the
		// random rolls repeat from run to run.
		ES2.folder = Path.Combine(Path.GetTempPath(), "zombietest" + Guid.NewGuid().ToString("N"));
		UnityEngine.Random.InitState(7);
	}

	// the stage's scene with its assets and enemies loaded
	public static scnGame play(int chapter = 1, int stageNo = 1) {
		fresh();
		user.selectChapter = chapter;
		// Marks the stages before stageNo as cleared, so that the selection accepts stageNo.
		user.listClearStage[chapter - 1] = stageNo - 1;
		user.selectStage = stageNo;
		scnGame scene = new GameObject("scnGame").AddComponent<scnGame>();
		// One frame lets the scene set itself up before the test uses it.
		tick(1);
		return scene;
	}

	public static void tick(int frames) {
		// 30 ticks make one second of game time.
		for(int i = 0 ; i < frames ; ++i) Engine.Tick(1.0f / 30);
	}

	public static void tickUntil(Func<bool> isDone, int cap = 3000) {
		for(int i = 0 ; i < cap && !isDone() ; ++i) Engine.Tick(1.0f / 30);
		// Hitting the cap without isDone turning true fails the test.
		Assert.True(isDone());
	}

	// the stage's rows give way to these enemies, which come next
	public static List<enemy> spawn(scnGame scene, params string[] names) {
		List<modelstage> rows = scene.m_sData.getStageData();
		rows.Clear();
		foreach(string name in names) rows.Add(new modelstage { name = name, cnt = 1, pos = "center" });
		controlEnemy control = scene.refControlEnemy;
		control.loadEnemy();
		// Gives the control an empty table for one tick before the new rows are set.
		control.setData(new List<modelstage>());
		tick(1);
		control.setData(rows);
		// Waits for the enemies already present plus one per name. It then returns the last ones,
		// taking them to be appended in the order of the rows.
		int count = control.getList().Count + names.Length;
		tickUntil(() => control.getList().Count >= count);
		return control.getList().GetRange(count - names.Length, names.Length);
	}

	public static modelgun gun(int slot) {
		modelgun sGun = user.getSelectGun(slot);
		// setLv brings curAtk and the bullet counts in line with the gun's level and upgrades.
		sGun.setLv();
		return sGun;
	}

	/// <summary>
	/// Tests pass 30, the full hp their enemies have.
	/// </summary>
	public static float hp(enemy e, float total) { return e.hpPer * total; }
}
