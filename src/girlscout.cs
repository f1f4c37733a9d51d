/*
 * A zombie that enrages once, on its first hit. That hit still deals damage; then its speed
 * doubles, its target color turns red, and further damage is ignored for one second. onUpdate
 * counts that second down before running the base update.
 */
using UnityEngine;

public class girlscout : zombie {

    private float m_fNoDamageTime = 0.0f;
    public girlscout( ) { }

    public bool isNoDamage { get; set; }
    protected override void damagehp( modelgun sGun, eDamageState eState ) {
        if ( ! isNoDamage ) base.damagehp( sGun , eState );

        // isOnSpeed is never reset, so the rage happens only once; a speed of 2 becomes 4 and
        // stays 4.
        if ( !isOnSpeed ) {
            this.isNoDamage = true;
            this.m_fNoDamageTime = 1.0f;
            this.m_fSpd *= 2.0f;
            this.isOnSpeed = true;
            m_cTargetColor = Color.red;
        }
    }

    private bool isOnSpeed { get; set; }

    protected override void reactionHit() { }

    public override void onUpdate() {
        if ( this.isNoDamage ) {
            this.m_fNoDamageTime -= Time.deltaTime;
            if ( 0.0f > m_fNoDamageTime ) {
                this.isNoDamage = false;
            }
        }

        base.onUpdate();
    }
}
