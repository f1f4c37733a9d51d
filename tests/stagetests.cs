/*
 * Drives stage scenes frame by frame with the stage helper and checks the outcomes with xUnit.
 * shootUntilEnd damages the newest enemy at intervals, and the tests check success, rewards,
 * saving, wave counts, the order of a loss and how mission numbers decode.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class stagetests {
	// shoots the newest enemy now and then, as the example does
	static void shootUntilEnd(scnGame scene, int every) {
		modelgun sGun = stage.gun(0);
		// The loop stops at isEnd or after 8999 frames, so a stage that never ends cannot hang the
		// test. The frame count starts at 1, so the first shot lands on frame `every`.
		for(int frame = 1 ; frame < 30 * 300 && !scene.isEnd ; ++frame) {
			stage.tick(1);
			List<enemy> list = scene.refControlEnemy.getList();
			if(frame % every == 0 && list.Count > 0) list[list.Count - 1].damage(Vector3.zero, sGun, eDamageState.non);
		}
	}

	[Fact]
	public void StagePlayedToSuccessClearsItAndAddsTheBonus() {
		scnGame scene = stage.play();
		ControlUserInfo user = stage.user;
		Assert.Equal(0, scene.refGameInfo.numWave);
		shootUntilEnd(scene, 30);
		Assert.True(scene.isEnd);
		Assert.True(scene.isSuccess);
		Assert.Equal(1, scene.refGameInfo.numWave);
		Assert.Equal(1, user.listClearStage[0]);
		Assert.Equal(1100, (int)user.Gold);
		Assert.Equal(50, (int)user.Exp);
		Assert.True(ES2.Exists("data?encrypt=true&password=SAVE_PASSWORD"));
	}

	[Fact]
	public void StageWithNobodyShootingEndsInGameOverShieldFirst() {
		scnGame scene = stage.play();
		controlGame game = scene.refGameInfo;
		Assert.Equal(20, game.totalshield);
		Assert.Equal(90, game.totalhp);
		// The shield is checked only after hp first drops, which shows that the shield reaches 0
		// before any hp is lost.
		stage.tickUntil(() => game.hp < game.totalhp);
		Assert.Equal(0, game.shield);
		Assert.False(scene.isEnd);
		stage.tickUntil(() => scene.isEnd);
		Assert.False(scene.isSuccess);
		Assert.Equal(0, game.hp);
		Assert.True(ES2.Exists("data?encrypt=true&password=SAVE_PASSWORD"));
	}

	[Theory]
	[InlineData(1, 2)]
	[InlineData(1, 3)]
	[InlineData(2, 1)]
	[InlineData(2, 2)]
	public void EveryStagePlaysThroughItsWaves(int chapter, int stageNo) {
		scnGame scene = stage.play(chapter, stageNo);
		shootUntilEnd(scene, 10);
		Assert.True(scene.isSuccess);
		// numWave counts from 0, so a stage with three missions ends on wave 2.
		Assert.Equal(scene.m_sData.curChapterStage.mission.Count - 1, scene.refGameInfo.numWave);
	}

	[Fact]
	public void MissionsDecodeModeViewAndValue() {
		modelchapterstage sStage = new modelchapterstage { mission1 = 13006, mission2 = 0, mission3 = 24015 };
		List<waveinfo> list = sStage.mission;
		// mission2 = 0 adds no entry, so only two of the three fields become waves.
		Assert.Equal(2, list.Count);
		Assert.Equal(eStageMode.kill, list[0].mode);
		Assert.Equal(3, list[0].view);
		Assert.Equal(6, list[0].value);
		Assert.Equal(eStageMode.time, list[1].mode);
		Assert.Equal(4, list[1].view);
		Assert.Equal(15, list[1].value);
	}
}
