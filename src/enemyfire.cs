using UnityEngine;

/// <summary>
/// @class enemyfire
/// @brief An enemy's shot: flies as a missile and hurts the player where it lands.
/// </summary>
public class enemyfire : missile {
	float m_fDamage;
	bool m_bIsOnShot;

	void Awake() {
		gameObject.SetActive(false);
	}

	public void setTarget(Vector3 pos, Vector3 target, float damage, bool isOnShot) {
		transform.position = pos;
		refTarget = target;
		m_fDamage = damage;
		m_bIsOnShot = isOnShot;
		gameObject.SetActive(true);
	}

	void LateUpdate() {
		if(transform.position != refTarget) return;
		refGameInfo.damage(m_fDamage);
		if(m_bIsOnShot) {
			GameObject fx = Instantiate(refControlAsset.getAsset("enemyfire2"));
			fx.transform.position = refTarget;
			Destroy(fx, 2.0f);
		}
		gameObject.SetActive(false);
	}
}
