/*
 * A zombie whose gray shade moves back and forth between black and white at one unit per second.
 * While the shade is below 0.7, all damage is ignored, so it can only be hurt near the bright end
 * of each cycle.
 */
using UnityEngine;

public class pumpkinhulk : zombie {

    private float m_fColor = 0.0f; 
    private bool m_bIsUp = false;
    private bool m_bIsDefence = false;

    public pumpkinhulk() { }

    protected override void damagehp( modelgun sGun, eDamageState eState ) {
        if ( m_bIsDefence ) {
            return;
        }
        base.damagehp( sGun, eState );
    }

    /// <summary>
    /// It starts at 0 moving down, so the first frame clamps to 0 and turns upward.
    /// </summary>
    public override void onUpdate() {

        base.onUpdate();
        if ( m_bIsUp ) {
            m_fColor += time.deltaTime;
            if ( 1.0f < m_fColor ) {
                m_fColor = 1.0f;
                m_bIsUp = false;
            }
        } else {
            m_fColor -= time.deltaTime;
            if ( 0.0f > m_fColor ) {
                m_fColor = 0.0f;
                m_bIsUp = true;
            }
        }

        // A full cycle takes 2 seconds, and the shade is at or above 0.7 for 0.3 s rising plus 0.3
        // s falling, so it can be damaged for 0.6 s of each cycle.
        if ( 0.7f > m_fColor ) {
            m_bIsDefence = true;
        } else {
            m_bIsDefence = false;
        }

        this.m_sMat.color = new Color( m_fColor , m_fColor , m_fColor , 1.0f );
    }
}
