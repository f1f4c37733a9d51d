/*
 * Monster whose death animation triggers the gun's bomb skill.
 */
using UnityEngine;

public class cerberus : monster 
{
	public override void onDieAni()
	{
		refGun.skillGunBomb();
	}
}
