/*
 * Checks the profile from ControlUserInfo and its models. It covers starting values, experience
 * and levels, stage and event-stage progress, achievements and gun stats. It also checks that a
 * saved profile loads back under another culture. Each test starts from stage.fresh, so it begins
 * with the default profile.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

public class profiletests {
	[Fact]
	public void ProfileStartsWithDefaultsAndLoadsWhatWasSaved() {
		stage.fresh();
		ControlUserInfo user = stage.user;
		Assert.Equal(1000, (int)user.Gold);
		Assert.Equal(5, (int)user.Dia);
		Assert.Equal(3, user.getTotalHaveGun());
		Assert.Equal(1, user.Lv);
		Assert.Equal(90, user.Hp);

		// addExp returns true on a level-up. Hp rises by a factor of 1.3 and the next level needs
		// 400.
		Assert.True(user.addExp(300));
		Assert.Equal(2, user.Lv);
		Assert.Equal(90 * 1.3f, user.Hp, 3);
		Assert.Equal(400, user.NextExp);
		// The 300 exp is kept, so 300 / 400 gives 0.75.
		Assert.Equal(0.75f, user.expPer());
		user.addGold(234);
		user.getHaveGun(user.getSelectGun(1)).lvUpgrade = 2;
		// Puts the gun from slot 1 into slot 0; after loading, slot 0 holds gun id 1 with its
		// upgrade level 2.
		user.changeSelectGun(0, 1);
		Assert.True(user.clearStage());
		// The achievement is stored as its name plus value, "kill5".
		user.addAchievement(new modelachievement { name = eAchievement.kill, value = 5 });
		user.saveHeartTime = new DateTime(2026, 12, 25, 22, 33, 15);
		CultureInfo culture = CultureInfo.CurrentCulture;
		ControlUserInfo loaded;
		try {
			// Saved under en-US and loaded under de-DE, the heart time must read back the same
			// despite the different date formats; finally restores the test runner's culture.
			CultureInfo.CurrentCulture = new CultureInfo("en-US");
			user.save();

			// the device's region changed between save and load
			Engine.Clear();
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			loaded = stage.user;
		} finally { CultureInfo.CurrentCulture = culture; }
		Assert.Equal(user.saveHeartTime, loaded.saveHeartTime);
		Assert.NotSame(user, loaded);
		Assert.Equal(300, (int)loaded.Exp);
		Assert.Equal(1234, (int)loaded.Gold);
		// One stage cleared in chapter 1, none in chapter 2.
		Assert.Equal(new List<int> { 1, 0 }, loaded.listClearStage);
		Assert.Equal(new List<string> { "kill5" }, loaded.listGetAchievement);
		Assert.Equal(3, loaded.getTotalHaveGun());
		Assert.Equal(1, loaded.getSelectGun(0).id);
		Assert.Equal(2, loaded.getHaveGun(loaded.getSelectGun(0)).lvUpgrade);
	}

	[Fact]
	public void StageProgressUnlocksOneStageAtATime() {
		stage.fresh();
		ControlUserInfo user = stage.user;
		user.selectStage = 3;
		// The selection is held to one past the cleared stages: none cleared gives 1, one cleared
		// gives 2.
		Assert.Equal(1, user.selectStage);
		Assert.True(user.clearStage());
		user.selectStage = 3;
		Assert.Equal(2, user.selectStage);
		// One clear of three stages gives 1/3.
		Assert.Equal(1 / 3f, user.getStagePer(), 3);
		Assert.True(user.clearStage());
		// a stage played again adds no clear and moves the selection on
		Assert.False(user.clearStage());
		Assert.Equal(3, user.selectStage);
		Assert.True(user.clearStage());
		// The third clear gives a stage clear count of 1 and a stage level of 3.
		Assert.Equal(1, user.getStageClearCount());
		Assert.Equal(3, user.getStageLv());
	}

	[Fact]
	public void AchievementsMeasureTheProfileAndAreClaimedOnce() {
		stage.fresh();
		ControlUserInfo user = stage.user;
		modelachievement kill = new modelachievement { name = eAchievement.kill, value = 10, content = "achievement_kill" };
		// The language sheet's text for the content key, filled with the value 10.
		Assert.Equal("Kill 10 enemies", kill.toName());
		user.totalkill = 4;
		// percent is the current kills over the target: 4 / 10 = 0.4, and 12 kills are held at 1.
		Assert.Equal(0.4f, kill.percent, 3);
		Assert.False(kill.isCanGet);
		user.totalkill = 12;
		Assert.Equal(1, kill.percent);
		Assert.True(kill.isCanGet);
		user.addAchievement(kill);
		Assert.True(kill.isGetReward());
		// Once added, the reward counts as taken and cannot be claimed again.
		Assert.False(kill.isCanGet);

		modelachievement guns = new modelachievement { name = eAchievement.havegun, value = 4 };
		// A havegun achievement counts the owned guns, 3 at the start.
		Assert.Equal(3, guns.curValue);
		Assert.False(guns.isCanGet);
	}

	[Fact]
	public void EventStageIsReadyOnceThePreviousOneIsCleared() {
		stage.fresh();
		List<modeleventstage> list = GameManager.Instance.ctData.getEventStage("event1");
		Assert.True(list[0].isReady);
		Assert.False(list[1].isReady);
		list[0].addClear();
		Assert.True(list[0].isClear);
		// Clearing an event stage readies only the next one.
		Assert.True(list[1].isReady);
		Assert.False(list[2].isReady);
	}

	[Fact]
	public void GunLevelAddsUpgradesAndReloadTakesFromTheTotal() {
		stage.fresh();
		modelgun sGun = stage.user.getSelectGun(0);
		stage.user.getHaveGun(sGun).lvUpgrade = 2;
		sGun.setLv();
		// Base attack 12 plus 3 per upgrade level: 12 + 3 × 2 = 18.
		Assert.Equal(12 + 3 * 2, sGun.curAtk);
		Assert.Equal(30, sGun.curBullet);
		sGun.curBullet = 4;
		sGun.reload();
		Assert.Equal(30, sGun.curBullet);
		Assert.Equal(270, sGun.curTotalBullet);
		sGun.curTotalBullet = 10;
		sGun.reload();
		// With only 10 left in the total, reload loads those 10 and empties the total.
		Assert.Equal(10, sGun.curBullet);
		Assert.Equal(0, sGun.curTotalBullet);
		Assert.True(sGun.isSameType(eEnemyType.zombie));
		Assert.False(sGun.isSameType(eEnemyType.robot));
	}

	[Fact]
	public void StationEnemyStringRoundTrips() {
		saveStationEnemy sSave = new saveStationEnemy { name = "WarZombie", lv = 3, count = 12 };
		// Name, level and count, joined with slashes, and parsed back the same way.
		Assert.Equal("WarZombie/3/12", sSave.toSaveString());
		saveStationEnemy sLoad = new saveStationEnemy();
		sLoad.loadString("WarZombie/3/12");
		Assert.Equal(("WarZombie", 3, 12), (sLoad.name, sLoad.lv, sLoad.count));
	}
}
