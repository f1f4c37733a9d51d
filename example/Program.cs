// The host's part: loads the stage's scene as Unity would, ticks frames and plays the player's gun.
using System;
using UnityEngine;

public static class Program {
	public static void Main() {
		// AddComponent runs scnGame.Awake at once, so the stage is selected and built before the
		// loop starts.
		scnGame scene = new GameObject("scnGame").AddComponent<scnGame>();
		ControlUserInfo user = GameManager.Instance.getUser();
		modelgun gun = user.getSelectGun(0);
		gun.setLv();

		// At most 30 * 600 = 18000 frames of 1/30 s (600 simulated seconds), unless the stage ends
		// first.
		for(int frame = 1 ; frame <= 30 * 600 && !scene.isEnd ; ++frame) {
			Engine.Tick(1.0f / 30);
			var list = scene.refControlEnemy.getList();
			// Once per simulated second the last enemy in the list is shot; frames 90, 180 and so
			// on make every third shot a headshot.
			if(frame % 30 == 0 && list.Count > 0) {
				enemy target = list[list.Count - 1];
				eDamageState state = frame % 90 == 0 ? eDamageState.headshot : eDamageState.non;
				target.damage(target.transform.position, gun, state);
			}
		}

		controlGame game = scene.refGameInfo;
		Console.WriteLine("success: " + scene.isSuccess + ", kills: " + game.kill + ", headshots: " + game.headshot
			+ ", hp: " + (int)game.hp + "/" + (int)game.totalhp + ", gold: " + user.Gold);
	}
}
