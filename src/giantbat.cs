/*
 * A bat monster that follows the map path with its height included and stops once within the
 * stage's enemydistance of refCamMove, measured horizontally. From then on it damages the player
 * directly every atkspd ±1 seconds, after a 1 s attack animation. On death it plays the flying
 * death sound and is pushed downward.
 */
using UnityEngine;


public class giantbat : monster {

    private int m_iMoveIdx = 0;

    private float m_fAtkTargetTime { get; set; }

    private bool isAttack = false;
    private float m_fAtkAniTime = 0.0f;

    private Transform m_tFire { get; set; }

    public override void onInit() {
        // Kills are removed with no delay.
        this.m_fDieTime = 0;
    }

    private void setMoveTarget() {
        if ( m_listMove.Count > m_iMoveIdx ) {
            m_vTarget = m_listMove[m_iMoveIdx].getPos();
            m_iMoveIdx++;
        } else {
            this.isEndMove = true;
        }
    }

    public override void onAttack() {
        // Attacks begin only after movement has ended.
        if ( !this.isEndMove ) return;

        m_fAtkSpd += time.deltaTime;
        if ( this.m_fAtkTargetTime < m_fAtkSpd ) {
            if ( !isAttack ) {
                m_aAni.SetTrigger( "attack" );
            }

            isAttack = true;

            if ( isAttack ) {
                m_fAtkAniTime += Time.deltaTime;
                if ( 1.0f < m_fAtkAniTime ) {
                    m_fAtkTargetTime = m_sInfo.atkspd + Random.Range( -1.0f, 1.0f );
                    isAttack = false;
                    m_fAtkSpd = 0;
                    m_fAtkAniTime = 0;

                    refGameInfo.damage( m_sInfo.atk );

                }
            }
        }
    }

    public override void updateMove() {
        if ( this.isEndMove ) return;
        if ( m_bIsDead ) return;

        Vector3 thispos = this.transform.position;

        Vector3 targetpos = m_vTarget;
        targetpos.y = thispos.y;

        // Reaching a waypoint only switches the target; the enemy does not move on that frame.
        if ( 1 <= m_listMove.Count ) {
            float dist = Vector3.Distance( thispos, targetpos );
            if ( 1.0f >= dist ) {
                m_vTarget = m_listMove[0].getPos();
                m_listMove.RemoveAt(0);
                return;
            }
        }
        
        {
            
            // The stop test uses the distance to refCamMove, not to the target, and runs even
            // while waypoints remain, so the bat can stop partway along its path.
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
        
        // Moves toward the unflattened target, so the bat also climbs or descends. Looking at the
        // new position before assigning it turns the bat along its direction of travel.
        thispos = Vector3.MoveTowards( thispos, m_vTarget, m_fSpd * Time.deltaTime );
        this.transform.LookAt( thispos );
        this.transform.position = thispos;
    }

    public override void playSoundDie( eDamageState eState ) {
        Singleton<SoundManager>.Instance.playAudioSource( refControlAsset.getAudioSource( sfxGame.flydie ) );
        if ( eState == eDamageState.headshot ) {
            Singleton<SoundManager>.Instance.playAudioSource( refControlAsset.getAudioSource( sfxGame.voiceheadshot ) );
        }
    }

    protected override void reactionDie( Vector3 vPoint, bool isHead ) {
        this.m_aAni.enabled = false;
        this.setRagdoll( true );
        Rigidbody[] listRigid = GetComponentsInChildren<Rigidbody>();

        Vector3 vFrom = this.transform.position - this.refControlMove.transform.position;
        Vector3 vTo = vPoint - this.transform.position;

        float fMagnitude = vFrom.magnitude;
        Vector3 vDirection = vFrom / fMagnitude;

        vDirection.x += vTo.normalized.x;

        float fPower = 700.0f;
        if (isHead) {
            // Unlike the base reaction, the vertical part is negative, so the body is thrown
            // downward.
            vDirection.y = -0.45f;
            fPower *= 1.2f;
        } else {
            vDirection.y = -0.30f;
        }

        foreach ( Rigidbody rigid in listRigid ) {
            rigid.AddForce( vDirection * fPower );
        }
    }
}
