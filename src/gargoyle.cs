/*
 * A flying monster that moves between the map's flying positions and refills its path when it is
 * used up, so it keeps circling. It always faces the camera. On a timer with a random spread it
 * fires a projectile at the player from its "fire" child, and every atkrate-th shot is powered.
 */
using UnityEngine;

public class gargoyle : monster {
    private float m_fAtkAniTime;
    private bool isAttack = false;
    private int m_iAttack = 0;
    private Transform m_tFire { get; set; }

    override public void init() {
        base.init();

        this.m_cTargetColor = Color.white;
        this.m_sColor = Color.white;
        setColor( Color.white );

        this.m_tFire = ConstData.getChild( this.transform, "fire" );

        this.playSoundStart();
    }

    /// <summary>
    /// Left empty so the enemy keeps the height from getFlyPos instead of dropping to the ground.
    /// </summary>
    protected override void initMap() {
    }

    override public void initPos() {
        m_listMove = m_sData.curMap.getMoveList( this.refInfo.pos );
        // The spawn point stays in the list, so setTargetPos makes it the first target; the next
        // updateMove finds it within 2 units and moves on to the second point.
        this.transform.position = m_listMove[0].getFlyPos( );

        this.lookat( refControlMove.position );
        this.setTargetPos( );
    }

    override public void setTargetPos() {

        if ( m_listMove.Count == 0 ) {
            m_listMove = m_sData.curMap.getMoveList( this.refInfo.pos );
            m_vTarget = m_listMove[0].getFlyPos( );
        } else {
            m_vTarget = m_listMove[0].getFlyPos( );
        }
        this.m_listMove.RemoveAt( 0 );

        this.lookat( refControlMove.position );
    }

    /// <summary>
    /// This private property hides the inherited one, so every read in this class uses this copy,
    /// which starts at 0.
    /// </summary>
    private float m_fAtkTargetTime { get; set; }

    public override void updateMove() {
        if ( m_bIsDead ) return;


        Vector3 thispos = this.transform.position;

        Vector3 targetpos = m_vTarget;
        // Only the horizontal distance counts, and the movement below also zeroes y, so the flying
        // height never changes.
        targetpos.y = thispos.y;
        float fDist = Vector3.Distance( targetpos, thispos );
        if ( 2.0f > fDist ) {
            this.setTargetPos( );
            return;
        }


        Vector3 vForce = targetpos - this.transform.position;
        vForce.y = 0;
        if ( vForce.magnitude > 0.5 ) {
            vForce = vForce.normalized * m_fSpd;
            this.m_sController.Move( vForce * time.deltaTime );
        }
    }

    public override void onLookAt() {
        transform.LookAt( refCam.transform );
    }

    /// <summary>
    /// Once the idle time passes the target delay, the attack trigger fires once; after 1 s of
    /// attack time, a shot fires and the cycle resets. For example, atkspd 3 gives a next delay
    /// between 2 and 4 seconds. The first attack starts almost at once because the delay begins at
    /// 0.
    /// </summary>
    public override void onAttack() {
        if ( m_bIsDead ) return;

        m_fAtkSpd += time.deltaTime;
        if ( this.m_fAtkTargetTime < m_fAtkSpd ) {
            if ( !isAttack ) {
                m_aAni.SetTrigger( "attack" );
            }

            isAttack = true;

            if ( isAttack ) {
                m_fAtkAniTime += time.deltaTime;
                if ( 1.0f < m_fAtkAniTime ) {
                    m_fAtkTargetTime = m_sInfo.atkspd + Random.Range( -1.0f, 1.0f );
                    isAttack = false;
                    m_fAtkSpd = 0;
                    m_fAtkAniTime = 0;

                    m_iAttack += 1;

                    this.shot();
                }
            }
        }
    }

    /// <summary>
    /// Example with atkrate 3: shots one and two are normal, shot three is powered, and the count
    /// returns to 0.
    /// </summary>
    private void shot() {
        bool isPow = false;
        if ( m_iAttack >= m_sInfo.atkrate ) {
            m_iAttack = 0;
            isPow = true;
        }

        this.refControlAsset.spawnEnemyFire( m_tFire.position, this.refControlMove.position, this.m_sInfo.atk, isPow );
    }
}
