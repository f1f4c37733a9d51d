using UnityEngine;

/// <summary>
/// @class controlGun
/// @brief The player's guns and their skills.
/// </summary>
public class controlGun : baseGameObject {
	/// @brief the bomb's damage: enough to kill an ordinary enemy
	public const float BombDamage = 10000.0f;

	public void skillGunBomb() {
		GameObject fx = Instantiate(refControlAsset.getAsset("skillbomb"));
		fx.transform.position = refControlMove.position;
		Destroy(fx, 2.0f);
		Singleton<SoundManager>.Instance.playAudioSource(refControlAsset.getAudioSource(sfxGame.bomb));
		refControlEnemy.bombdamage(BombDamage);
	}
}
