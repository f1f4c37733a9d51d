/// <summary>
/// @class pgGame
/// @brief The in-game HUD: each view writes its line.
/// </summary>
public class pgGame : baseGameObject {
	public void setHp() {
		D.log("hp " + (int)refGameInfo.hp + "/" + (int)refGameInfo.totalhp + " shield " + (int)refGameInfo.shield + "/" + (int)refGameInfo.totalshield);
	}

	public void viewDamage(int damage, eDamageState state, eGunType type) {
		D.log("damage " + damage + " " + state + " " + type);
	}

	public void viewDamage(bool isShield) {
		D.log(isShield ? "player hit: shield" : "player hit: hp");
	}

	public void setWarningHp() {
		D.log("warning: hp low");
	}

	public void setTargetHpView(enemy target) {
		// hpPer is a fraction: 0.456 shows as 45%, since the cast truncates.
		D.log("target " + target.enemyName + " lv" + target.curLv + " hp " + (int)(target.hpPer * 100) + "%");
	}

	public void setMissionInfo() {
		waveinfo sWave = refGameInfo.refCurWave;
		// Kill mode shows the caught-enemy count, time mode the wave's elapsed seconds, against
		// the wave's value; e.g. kill mode, 7 caught, value 20, first wave logs "mission 1 kill
		// 7/20".
		float fCur = eStageMode.kill == sWave.mode ? refControlEnemy.catchenemy : refScnGame.waveTime;
		D.log("mission " + (refGameInfo.numWave + 1) + " " + sWave.mode + " " + (int)fCur + "/" + sWave.value);
	}
}
