/*
 * Melee monster that walks a waypoint list and, once the list is used up, stands and periodically
 * damages the player directly instead of firing projectiles.
 */
using UnityEngine;

public class barghest : monster 
{
	bool isAttack;
	float m_fAtkAniTime;
	public override void updateMove()
	{
		if(true == isEndMove)
		{
			return;
		}
		if(true == m_bIsDead) return;

		Vector3 vStart = transform.localPosition;
		Vector3 vEnd = m_vTarget;
		vEnd.y = vStart.y;

		float fDis = Vector3.Distance(vStart,vEnd);
		// Distance is measured with the target's height flattened; within the stage's
		// enemydistance the next waypoint is popped, or, with none left, movement ends and onIdle
		// runs.
		if(m_sData.curChapterStage.enemydistance >= fDis)
		{
			if(0 < m_listMove.Count)
			{
				m_vTarget = m_listMove[0].getPos();
				m_listMove.RemoveAt(0);
			}else
			{
				isEndMove = true;
				onIdle();
				return;
			}
		}

		vStart = Vector3.MoveTowards(vStart,vEnd,m_fSpd*time.deltaTime);

		transform.LookAt(refScnGame.getMapWorld(vStart));
		transform.localPosition = vStart;
	}
	public override void onAttack()
	{
		// Attacks only after movement has ended.
		if(false == isEndMove)
		{
			return;
		}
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
				m_fAtkAniTime += Time.deltaTime;
				if(1.0f < m_fAtkAniTime)
				{
					m_fAtkTargetTime = m_sInfo.atkspd + Random.Range(-0.5f,0.5f);
					isAttack = false;
					m_fAtkSpd = 0.0f;
					m_fAtkAniTime = 0.0f;

					refGameInfo.damage(m_sInfo.atk);
				}
			}
		}
		
	}
}
