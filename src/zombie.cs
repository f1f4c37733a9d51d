using UnityEngine;

/// <summary>
/// @class zombie
/// @brief Walks to the player, then hits every atkspd seconds.
/// </summary>
public class zombie : monster {
	public override void onAttack() {
		if(false == isEndMove) return;
		if(true == m_bIsDead) return;

		m_fAtkSpd += time.deltaTime;
		if(m_sInfo.atkspd < m_fAtkSpd) {
			m_fAtkSpd = 0.0f;
			m_aAni.SetTrigger("attack");
			refGameInfo.damage(m_sInfo.atk);
		}
	}

	public override void onIdle() {
		m_aAni.Play("idle");
	}

	public override void setColor(Color cCol) {
		m_sColor = cCol;
		onColor();
	}

	public override void onColor() {
		if(null != m_sMat) {
			m_sMat.color = m_sColor;
		}
	}

	public override void speedup() {
		isSpeedUp = true;
		m_fSpd *= 2.0f;
	}
}
