/*
 * A zombie that moves in hops. On the ground it waits one second, then jumps with upward speed 20,
 * which gravity of 30 per second wears down, while drifting toward its waypoint at three times its
 * speed. It moves on to the next waypoint within 1 unit and stops within the stage's enemy
 * distance of the camera.
 */
using UnityEngine;
using DG.Tweening;

public class whiteclown : zombie {

    private float m_fJump; 
    public const float clownjump = 20.0f;
    public const float clowngravity = 30.0f;
    /// <summary>
    /// Starting at 1 makes the first grounded frame jump at once instead of waiting.
    /// </summary>
    private float m_fDownTime = 1.0f;

    protected override void reactionHit() {
        this.transform.DOShakePosition( 0.05f, 0.2f );
    }

    public override void updateMove() {
        
        
        // After stopping it still applies gravity, so a clown that stops mid-air falls to the
        // ground.
        if ( this.isEndMove ) {
            this.m_fJump -= whiteclown.clowngravity * Time.deltaTime;

            Vector3 v = Vector3.zero;
            v.y = this.m_fJump ;
            this.m_sController.Move( v * time.deltaTime );

            return;
        }

        if ( m_bIsDead ) return;

        if ( m_sController.isGrounded ) {
            m_fDownTime += Time.deltaTime;
            if ( 1.0f > m_fDownTime ) {
                this.m_aAni.Play( "wait" );
                return;
            }
            m_aAni.Play( "jump" );
            m_fDownTime = 0.0f;

            // With 20 up and 30 gravity, the upward speed reaches zero after about 0.67 s.
            m_fJump = whiteclown.clownjump;
        }

        Vector3 thispos = this.transform.position;

        Vector3 targetpos = m_vTarget;
        targetpos.y = thispos.y ;
        this.lookat( targetpos );

        if ( 1 <= m_listMove.Count ) {
            float dist = Vector3.Distance( thispos, targetpos );
            if ( 1.0f >= dist ) {
                m_vTarget = m_listMove[0].getPos();
                m_listMove.RemoveAt(0);
                return;
            }
        }
        
        {
            
            Vector3 campos = refCamMove.transform.position;
            campos.y = thispos.y;
            float fDist = Vector3.Distance( thispos, campos );

            if ( m_sData.curChapterStage.enemydistance >= fDist ) {

                this.isEndMove = true;
                this.lookat( refControlMove.position );
                this.onIdle();
                return;
            }
        }

        Vector3 vForce = targetpos - this.transform.position ;
        vForce.y = 0;

        m_fJump -= whiteclown.clowngravity * time.deltaTime;


        // Within 0.5 units of the target, Move is skipped entirely, so the clown neither drifts
        // nor falls.
        if ( vForce.magnitude > 0.5 ) {
            vForce = vForce.normalized * m_fSpd * 3.0f;
            vForce.y = m_fJump;
            this.m_sController.Move( vForce * time.deltaTime );
        }

    }
}
