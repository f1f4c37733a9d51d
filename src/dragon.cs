/*
 * Flying monster that follows its waypoint list, then stays in place and damages the player on a
 * timer, and on death falls as a ragdoll pushed away from the player.
 */
using UnityEngine;

public class dragon : monster 
{
	int m_iMoveIdx;
	bool isAttack;
	float m_fAtkAniTime;
	float m_fAtkTargetTime { get; set; }

	Transform m_tFire { get; set; }


	void setMoveTarget()
	{
		if(m_listMove.Count > m_iMoveIdx)
		{
			m_vTarget = m_listMove[m_iMoveIdx].getPos();
			m_iMoveIdx++;
		}else
		{
			isEndMove = true;
		}
	}
	
	public override void onAttack()
	{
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
					m_fAtkTargetTime = m_sInfo.atkspd + Random.Range(-1.0f,1.0f);
					isAttack = false;
					m_fAtkSpd = 0.0f;
					m_fAtkAniTime = 0.0f;

					refGameInfo.damage(m_sInfo.atk);
				}
			}
		}
		
	}

	public override void updateMove()
	{
		if(true == isEndMove)
		{
			return;
		}
		if(true == m_bIsDead) return;
		
		Vector3 vStart = transform.position;
		Vector3 vEnd = m_vTarget;
		vEnd.y = vStart.y;

		if(1 <= m_listMove.Count)
		{
			// The comparison uses the target flattened to the current height, so a waypoint is
			// popped only once the dragon is horizontally on it.
			if(vEnd == vStart)	
			{
				m_vTarget = m_listMove[0].getPos();
				m_listMove.RemoveAt(0);
			}
			
		}else
		{
			float fDis = Vector3.Distance(vStart,vEnd);
			// With the list emptied, setMoveTarget finds nothing at m_iMoveIdx and ends movement
			// once within enemydistance.
			if(m_sData.curChapterStage.enemydistance >= fDis)
			{
				setMoveTarget();
				return;
			}
		}
		vStart = Vector3.MoveTowards(vStart,m_vTarget,m_fSpd*Time.deltaTime);
		// Looking at the new position before moving faces the direction of travel.
		transform.LookAt(vStart);
		transform.position = vStart;
	}
	public override void playSoundDie(eDamageState eState)
	{
		Singleton<SoundManager>.Instance.playAudioSource(refControlAsset.getAudioSource(sfxGame.flydie),false);
		if(eDamageState.headshot == eState)
		{
			Singleton<SoundManager>.Instance.playAudioSource(refControlAsset.getAudioSource(sfxGame.voiceheadshot),false);
		}
	}
	
	protected override void reactionDie(Vector3 vPoint, bool isHead)
	{
		m_aAni.enabled = false;
		setRagdoll(true);

		Vector3 vDir = transform.position - refControlMove.transform.position;
		Vector3 vDir2 = vPoint - transform.position;		
		float fMagnitude=vDir.magnitude;
		// vDir1 is the unit direction from the player to the dragon, with its x nudged by the
		// direction of the hit point.
		Vector3 vDir1=vDir/fMagnitude;
		vDir1.x += vDir2.normalized.x;
		
		Rigidbody[] listRigid = GetComponentsInChildren<Rigidbody>();
		float fForce = 700.0f;
		if(isHead)
		{
			// A headshot sends the body more steeply downward with 840 instead of 700 force,
			// applied equally to every child rigidbody.
			vDir1.y = -0.45f;
			fForce *= 1.2f;
		}else{
			vDir1.y = -0.3f;
		}
		foreach(var iter in listRigid)
		{
			iter.AddForce(vDir1*fForce);
		}
	}
}
