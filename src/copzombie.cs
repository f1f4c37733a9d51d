/*
 * Zombie carrying a shield that is bound to the hips and held by IK while alive, then dropped as a
 * physics object on death.
 */
using UnityEngine;

public class copzombie : zombie 
{
	Transform m_tShield;
	Rigidbody m_gShield;
 
 	RootMotion.FinalIK.LimbIK m_sBodyIk { get; set; }
	public override void init()
	{
		base.init();
		m_tShield = ConstData.getChild(transform,"shield");
		// Reparented to the hips bone with a fixed offset and a kinematic rigidbody so the shield
		// follows the animation.
		m_tShield.parent = ConstData.getChild(transform,"Hips");
		m_gShield = m_tShield.GetComponent<Rigidbody>();
		m_tShield.localPosition = new Vector3(0,-0.04074597f,0.5411353f);
		m_tShield.localScale = Vector3.one*0.005f;
		m_tShield.localEulerAngles = Vector3.zero;
		m_gShield.useGravity = false;
		m_gShield.isKinematic = true;
		m_sBodyIk = GetComponentInChildren<RootMotion.FinalIK.LimbIK>();
		playik();
	}
	protected override void setDieRigidBody()
	{
		m_tShield.parent = transform;
		m_gShield.useGravity = true;
		m_gShield.isKinematic = false;
		stopik();
	}

	public void playik()
	{
		m_tShield.GetComponent<BoxCollider>().enabled = true;
		m_sBodyIk.solver.SetIKPositionWeight(1.0f);
		m_sBodyIk.solver.SetIKRotationWeight(1.0f);
	}
	public void stopik()
	{
		m_sBodyIk.solver.SetIKPositionWeight(0.0f);
		m_sBodyIk.solver.SetIKRotationWeight(0.0f);
		// insideUnitSphere keeps the push below 1.3 in magnitude.
		m_gShield.AddForce(Random.insideUnitSphere * 1.3f);
	}
}
