/*
 * Stationary ranged monster that faces the player and, on a timer, plays its attack animation and
 * fires a pooled projectile from its "fire" child toward the player.
 */
using UnityEngine;

public class LACODON : monster 
{
	float m_fAtkAniTime;
	int m_iMoveIdx;
	bool isAttack;
	int m_iAttack;
	float m_fAtkTargetTime { get; set; }

	Transform m_tFire { get; set; }

	void setMoveTarget()
	{

	}
	public override void onInit()
	{
		isEndMove = true;
		m_tFire = ConstData.getChild(transform,"fire");
	}
	public override void setTargetPos()
	{

	}
	public override void onLookAt()
	{
		lookat(refCam.transform.position);
	}
	public override void onAttack()
	{
		if(true == m_bIsDead) return;
		
    	m_fAtkSpd += time.deltaTime;
		if(m_fAtkTargetTime < m_fAtkSpd)
		{
			if(false == isAttack)
			{
				m_aAni.SetTrigger("attack");				
			}
			isAttack = true;
			if(true == isAttack)
			{
				m_fAtkAniTime += time.deltaTime;
				// After two seconds of animation the shot fires and the next wait is rerolled to
				// atkspd plus or minus one second.
				if(2.0f < m_fAtkAniTime)
				{
					m_fAtkTargetTime = m_sInfo.atkspd + Random.Range(-1.0f,1.0f);
					isAttack = false;
					m_fAtkSpd = 0.0f;
					m_fAtkAniTime = 0.0f;

					m_iAttack++;
					shot();
				}
			}
		}
	}
	void shot()
	{
		bool isTime = false;
		// With atkrate 3, shots one and two pass false and the third passes true, then the count
		// restarts.
		if(m_iAttack >= m_sInfo.atkrate)
		{
			m_iAttack = 0;
			isTime = true;
		}
		refControlAsset.spawnEnemyFire(m_tFire.position,refControlMove.position,m_sInfo.atk,isTime);
	}

	public override void updateMove()
	{
		lookat(refControlMove.position);
		Vector3 vDir = Vector3.zero;
		vDir.y -= 100*time.deltaTime;
		m_sController.Move((vDir * time.deltaTime));
	}
}
