/*
 * A robot variant that keeps its spawn height and flies straight at each waypoint, height
 * included, through the CharacterController while facing the player. On death it spawns a
 * two-second "batbomb" effect instead of a ragdoll.
 */
using UnityEngine;

public class flytank : robot {

    protected override void initMap() {
    }

    public override void updateMove() {
        if ( m_bIsDead ) return;


        Vector3 thispos = this.transform.position;

        Vector3 targetpos = m_vTarget;
        this.lookat( refControlMove.transform.position );
        float fDist = Vector3.Distance( targetpos, thispos );
        // Within 2 units of the target, robot.setTargetPos picks the next point and refills the
        // path when it runs out, so the enemy keeps circling.
        if ( 2.0f > fDist ) {
            this.setTargetPos( );
            return;
        }

        Vector3 vForce = targetpos - this.transform.position;
        if ( vForce.magnitude > 0.5 ) {
            vForce = vForce.normalized * m_fSpd;
            this.m_sController.Move( vForce * time.deltaTime );
        }
    }

    protected override void reactionDie( Vector3 vPoint, bool isHead ) {

        GameObject obj = GameObject.Instantiate( refControlAsset.getAsset( "batbomb" ) );
        obj.transform.position = this.transform.position;
        Destroy( obj, 2.00f );
        // reactionDie runs before removeEnemy in damage, so this zero delay applies to the current
        // kill.
        m_fDieTime = 0.0f;
    }
}
