/*
 * Checks the scene's effect pools while frames of 1/30 s run. Spawn, SpawnSize and SpawnTrail hand
 * out active effects. An effect still in use is not handed out again, and each effect switches
 * itself off once its lifetime has passed.
 */
using UnityEngine;
using Xunit;

public class efftests {
	[Fact]
	public void EffectPoolsHandOutFreeEffectsThatTurnOffInTime() {
		scnGame scene = stage.play();
		controlGameAssets assets = scene.refControlAsset;
		Transform muzzle = assets.Spawn("muzzle", new Vector3(1, 2, 3), default(Quaternion), null, 0.5f);
		Assert.True(muzzle.gameObject.activeSelf);
		Assert.Equal(new Vector3(1, 2, 3), muzzle.position);
		Assert.NotSame(muzzle, assets.Spawn("muzzle", Vector3.zero, default(Quaternion), null, 2f));

		Transform impact = assets.SpawnSize("impact", Vector3.zero, default(Quaternion), null, 0.5f, 4f);
		// A requested size of 4 lands within ten percent of it, that is between 3.6 and 4.4.
		Assert.InRange(impact.localScale.x, 3.6f, 4.4f);

		RaycastHit hit = new RaycastHit { point = new Vector3(0, 0, 35) };
		Transform trail = assets.SpawnTrail("trail", Vector3.zero, default(Quaternion), null, hit, stage.gun(0));
		stage.tick(3);
		Assert.True(trail.gameObject.activeSelf);
		Assert.True(muzzle.gameObject.activeSelf);
		// After 17 ticks, about 0.57 s, the 0.5 s muzzle and impact are off, and so is the trail.
		stage.tick(14);
		Assert.False(trail.gameObject.activeSelf);
		Assert.False(muzzle.gameObject.activeSelf);
		Assert.False(impact.gameObject.activeSelf);

		// The second muzzle, with a 2 s life, is still busy. The first one is free again. Nine
		// more spawns succeed and the next gets null, so the pool of muzzles holds ten and does
		// not grow.
		for(int i = 0 ; i < 9 ; ++i) Assert.NotNull(assets.Spawn("muzzle", Vector3.zero, default(Quaternion), null, 2f));
		Assert.Null(assets.Spawn("muzzle", Vector3.zero, default(Quaternion), null, 2f));
	}
}
