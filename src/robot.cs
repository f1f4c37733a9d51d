/*
 * A walking enemy that moves through a CharacterController along the map path and refills the path
 * when it is used up. It keeps facing the player. On a timer with a random spread it fires at the
 * player from its "fire" child, and every atkrate-th shot is powered. On death "spider" uses the
 * base ragdoll, and the others play a die animation.
 */
using UnityEngine;

public class robot : enemy {

    protected CharacterController m_sController;
    private Transform m_tFire { get; set; }

    override public void init() {
        base.init();
        // Start enables this controller, so init must run before Start or the field is still null.
        m_sController = GetComponent<CharacterController>();
        
        this.m_cTargetColor = Color.white;
        this.m_sColor = Color.white;
        setColor( Color.white );

        this.m_tFire = ConstData.getChild( this.transform, "fire" );

        this.playSoundStart();
    }


    private void Start() {
        m_sController.enabled = true;
    }

    override public void initPos() {
        m_listMove = m_sData.curMap.getMoveList( this.refInfo.pos );
        // The spawn point stays in the list, so setTargetPos makes it the first target and
        // updateMove advances past it at once.
        this.transform.position = m_listMove[0].getPos(  );

        this.lookat( refControlMove.position );
        this.setTargetPos();
    }

    override public void setTargetPos() {
        
        if ( m_listMove.Count == 0 ) {
            // Reloading the path when it is empty makes the robot patrol the same route without
            // end.
            m_listMove = m_sData.curMap.getMoveList( this.refInfo.pos );
            m_vTarget = m_listMove[0].getPos( );
        } else {
            m_vTarget = m_listMove[0].getPos( );
        }
        this.m_listMove.RemoveAt( 0 );

        this.lookat( refControlMove.position );
    }

    private float m_fAtkTargetTime { get; set; }

    public override void updateMove() {
        if ( m_bIsDead ) return;


        Vector3 thispos = this.transform.position;

        Vector3 targetpos = m_vTarget;
        targetpos.y = thispos.y;
        // The distance is horizontal; within 2 units the next waypoint is taken and the robot does
        // not move that frame.
        float fDist = Vector3.Distance( targetpos, thispos );
        if ( 2.0f > fDist ) {
            this.setTargetPos();
            return;
        }

        Vector3 vForce = targetpos - this.transform.position;
        vForce.y = 0;
        if ( vForce.magnitude > 0.5 ) {
            vForce = vForce.normalized * m_fSpd;
            // The downward term is multiplied by deltaTime twice, so at deltaTime 0.02 it pulls
            // the controller down 0.04 units per frame. It only applies while the robot is more
            // than 0.5 units from its target.
            vForce.y -= 100.0f * time.deltaTime ;
            this.m_sController.Move( vForce * time.deltaTime );
        }
    }

    private int m_iAttack = 0;

    /// <summary>
    /// Has the same timing as the attack cycle: trigger once the delay passes, then shoot after 1 s
    /// of attack time with a new delay of atkspd ±1.
    /// </summary>
    public override void onAttack() {
        if ( m_bIsDead ) return;

        m_fAtkSpd += time.deltaTime;
        if ( this.m_fAtkTargetTime < m_fAtkSpd ) {
            if ( ! isAttack ) {
                m_aAni.SetTrigger("attack");
            }

            isAttack = true;

            if ( isAttack ) {
                m_fAtkAniTime += time.deltaTime;
                if ( 1.0f < m_fAtkAniTime ) {
                    m_fAtkTargetTime = m_sInfo.atkspd + Random.Range(-1.0f,1.0f);
                    isAttack = false;
                    m_fAtkSpd = 0;
                    m_fAtkAniTime = 0;

                    m_iAttack += 1;

                    this.shot( );
                }
            }
        }
    }
    private float m_fAtkAniTime = 0.0f;
    private bool isAttack = false;

    private void shot() {
        bool isPow = false;
        // With atkrate 3, every third shot is powered and the counter resets.
        if ( m_iAttack >= m_sInfo.atkrate ) {
            m_iAttack = 0;
            isPow = true;
        }

        this.refControlAsset.spawnEnemyFire( m_tFire.position , this.refControlMove.position, this.m_sInfo.atk ,isPow );
    }

    protected override void reactionDie( Vector3 vPoint, bool isHead ) {
        // Only "spider" gets the base ragdoll push; the others play the "die" animation trigger.
        if ( "spider" == m_sInfo.name ) {
            base.reactionDie( vPoint, isHead );
        } else {
            this.m_aAni.SetTrigger( "die" );
        }
    }
}
