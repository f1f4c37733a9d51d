/*
 * A zombie that, the first time it comes within 15 units of the camera, spawns three more
 * WarZombie enemies next to itself. initWarPos resets its path to a single point at the move
 * controller's position and turns it to face its target.
 */
using UnityEngine;

public class warzombie : zombie {
    public warzombie( ) { }
    public bool isOnAddZombie { get; set; }
    public override void onUpdate() {
        base.onUpdate();
        if ( !this.isOnAddZombie ) {
            float fDist = Vector3.Distance( refCam.transform.position, transform.position );
            if ( 15 > fDist ) {
                this.isOnAddZombie = true;
                this.addEnemy();
            }
        }
    }

    public void initWarPos() {
        this.m_listMove.Clear();
        posData pos = new posData( );
        pos.basePos = this.refControlMove.position;
        this.m_listMove.Add( pos );

        this.setTargetPos();

        this.transform.LookAt( this.m_vTarget );
    }

    private void addEnemy() {
        for ( int i = 0; i < 3; i++ ) {
            // Offsets spread up to 3 units to either side along x but only 0.1 along z, so the
            // spawns line up beside it.
            Vector3 vPos = this.transform.position + new Vector3( Random.Range( -3.0f, 3.0f ) , 0, Random.Range( -0.1f, 0.1f ) );
            this.refControlEnemy.addEnemy( "WarZombie" ,  this.refInfo , vPos );
        }
    }
}
