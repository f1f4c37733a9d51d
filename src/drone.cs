/*
 * Hovering robot that flies toward a target, asks setTargetPos for a new one within two units, and
 * on death sinks 20 units over four seconds with DOTween.
 */
using UnityEngine;
using DG.Tweening;

public class drone :robot 
{

	protected override void initMap()
	{
		return;
	}
	public override void updateMove()
	{
		if(true == m_bIsDead) return;
		
		Vector3 vStart = transform.position;
		Vector3 vEnd = m_vTarget;

		float fDis = Vector3.Distance(vEnd,vStart);
		if(2.0f > fDis)
		{
			setTargetPos();
			return;
		}
		
		Vector3 vDir = m_vTarget - transform.position;
		if(vDir.magnitude > 0.5)
		{
			vDir = vDir.normalized * m_fSpd;
			// Moves at m_fSpd units per second through the CharacterController.
			m_sController.Move((vDir * time.deltaTime));
		}
	}

	protected override void reactionDie(Vector3 vPoint, bool isHead) 
	{
		m_aAni.SetTrigger("die");
		Vector3 pos = transform.position + new Vector3(0,-20,0);
		transform.DOMove(pos,4.0f);
	}
	void Update()
	{}
}
