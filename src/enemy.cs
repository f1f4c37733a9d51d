/*
 * Drives one enemy from spawn to death. init loads the enemy's stats from m_sData by wave name and
 * level and scales its speed and size from the wave entry. It then places the enemy on its
 * waypoint path and drops it onto the highest non-enemy surface below. Each onUpdate, unless the
 * enemy is dead, advances along m_listMove and then calls the overridable look, attack and color
 * hooks in that order. Hits arrive through damage (gun hits, with hit point and state) or
 * skilldamage (a flat amount). Both lower m_fHp, and once it falls below zero they update the kill
 * counters, set m_bIsDead and pass the enemy to refControlEnemy.removeEnemy.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class enemy : baseGameObject {
    /// <summary>
    /// Divisor for hpPer; set from m_sInfo.hp in init and never lowered.
    /// </summary>
    protected float m_fHpTotal;        // 체력총량
    /// <summary>
    /// In subclasses this counts up the time since the last attack and is reset to 0 after each
    /// shot.
    /// </summary>
    protected float m_fAtkSpd { get; set; }        // 공격시간
    protected float m_fSpd;            // 이동속도
    /// <summary>
    /// Once true, onUpdate, updateMove and damage return at once.
    /// </summary>
    protected bool m_bIsDead = false;

    protected Animator m_aAni { get; set; }

    public gamewave refInfo { get; set; }       // 뮨스터정보
    protected modelenemy m_sInfo { get; set; }          // 몬스터정보
    protected modelenemylevel m_sLevelInfo { get; set; }          // 몬스터정보
    /// <summary>
    /// Remaining waypoints; the front entry is consumed when it becomes the target.
    /// </summary>
    protected List<posData> m_listMove { get; set; }    // 이동정보

    /// <summary>
    /// Seconds a Robot-type hit keeps localtime slowed before updateColor restores it.
    /// </summary>
    protected const float FreezingTime = 2.0f;
    /// <summary>
    /// Current tint, eased toward m_cTargetColor by updateColor and applied through onColor.
    /// </summary>
    protected Color m_sColor = Color.white;
    protected Color m_cTargetColor = Color.white;
    /// <summary>
    /// Set when the enemy stops within the stage's enemydistance; after that updateMove does
    /// nothing.
    /// </summary>
    protected bool isEndMove { get; set; }
    protected GameObject refSkill { get; set; }
    protected Vector3 m_vTarget { get; set; }
    protected float m_fAtkTargetTime { get; set; }
    /// <summary>
    /// Countdown for the Robot slow; it is only read while localtime.timeScale differs from 1.
    /// </summary>
    protected float m_fFreezeTime { get; set; }
    protected float m_fColorTime { get; set; }
    protected float m_fTotalColorTime { get; set; }
    public bool isSpeedUp { get; set; }
    protected float m_fHp { get; set; }
    protected bool isJump { get; set; }
    protected float m_fDamageTime { get; set; }

    /// <summary>
    /// Length in seconds of the color fade after a hit or after a slow ends.
    /// </summary>
    protected const float DamageTime = 0.4f;

    /// <summary>
    /// The order matters: m_sInfo must be loaded before hp and speed are read, and initPos must run
    /// before initMap because initMap casts down from the spawn position. localScale is multiplied,
    /// not assigned, so calling init twice on one object compounds the size.
    /// </summary>
    public virtual void init() {
        // Faces the camera first; initPos later turns the enemy toward its first waypoint.
        this.lookat( refCam.transform.position );

        m_aAni = GetComponentInChildren<Animator>();
        m_aAni.transform.localPosition = Vector3.zero;

        //
        m_sInfo = m_sData.getEnemy( this.refInfo.name );
        // The level is set on the model before hp and spd are read from it.
        this.m_sInfo.setLv( this.refInfo.lv );
        m_sLevelInfo = m_sData.getEnemyLevel( refInfo.lv );
        m_fHpTotal = m_sInfo.hp;
        m_fHp = m_sInfo.hp;
        // The wave entry scales the base speed, for example spd 2 and speed 1.5 give 3 units per
        // second.
        m_fSpd = m_sInfo.spd * refInfo.speed;
        m_bIsDead = false;
        this.isEndMove = false;

        this.setColor( Color.white );

        this.transform.localScale *= refInfo.size;

        this.initPos();

        m_aAni.enabled = true;
        // Leaves ragdoll mode: head and body colliders on, others off, and rigidbodies kinematic,
        // so the animator drives the pose.
        setRagdoll( false );

        initMap();

    }

    /// <summary>
    /// Delay passed to removeEnemy on a gun kill; some subclasses set it to 0.
    /// </summary>
    protected float m_fDieTime = 4.0f;

    /// <summary>
    /// Casts a 1000-unit ray straight down from the current position, skips colliders on the
    /// "enemy" layer, and places the enemy 0.1 above the highest hit point.
    /// </summary>
    protected virtual void initMap() {
        Vector3 vDirection = Vector3.down;
        Vector3 vOrigin = transform.position;

        Vector3 vSave = Vector3.zero;
        // Starting height for the search; if nothing below is hit, the enemy is moved to y =
        // -5000.
        vSave.y = -5000.0f;
        RaycastHit []dhit = Physics.RaycastAll( vOrigin, vDirection, 1000.000f );
        foreach ( RaycastHit hitResult in dhit ) {
            if ( hitResult.collider.gameObject.layer == LayerMask.NameToLayer( "enemy" ) ) {
                continue;
            }

            if ( vSave.y < hitResult.point.y ) {
                vSave = hitResult.point + new Vector3( 0.0f, 0.1f, 0.0f );
            }
        }

        vOrigin.y = vSave.y;
        this.transform.position = vOrigin;
    }

    // 타겟을 바라본다 
    protected void lookat( Vector3 vPos ) {
        transform.LookAt( vPos);
        Vector3 v = transform.localEulerAngles;
        v.x = 0.0f;
        v.z = 0.0f;
        transform.localEulerAngles = v;
    }

    // 초기 위치 갖기 
    public virtual void initPos() {
        m_listMove = m_sData.curMap.getMoveList( this.refInfo.pos );

        this.transform.position = m_listMove[0].getPos( );
        m_listMove.RemoveAt( 0 );

        posData pos = new posData( );
        // Appends the player's position as the final goal after the map waypoints.
        pos.basePos = this.refControlMove.position;
        m_listMove.Add( pos );

        this.setTargetPos();
        m_listMove.RemoveAt( 0 );

        this.lookat( this.m_vTarget );
    }

    // 애니메이션 
    public virtual void onAni() {
        if ( null != m_aAni ) {
            m_aAni.transform.localPosition = Vector3.zero;
            m_aAni.enabled = true;
            m_aAni.Play( "idle" );
        }
    }

    // 회피하기 
    public virtual void avoid() {
    }

    // 타겟으로 설정
    public virtual void setTargetPos() {
        if ( m_listMove.Count == 0 ) {
            posData pos = new posData( );
            pos.basePos = this.refControlMove.position;
            m_listMove.Add( pos );

            m_vTarget = m_listMove[0].getPos( );

        } else {
            m_vTarget = m_listMove[0].getPos( );
        }

        this.lookat( this.m_vTarget );
    }

    public virtual void playSoundStart() { }

    public int curLv {
        get {
            // Defaults apply before init has loaded m_sInfo.
            if ( null == this.m_sInfo ) return 1;
            return this.m_sInfo.curLv;
        }
    }

    public string enemyName {
        get {
            if ( null == this.m_sInfo ) return string.Empty;
            return this.m_sInfo.name;
        }
    }

    public float hpPer {
        get {
            // m_fHp is not clamped, so an overkill makes this negative; for example 30 of 120
            // gives 0.25.
            if ( null == m_sInfo ) return 0;
            return ( m_fHp / m_fHpTotal );
        }
    }

    protected bool isOnSlag { get { return false; } }

    /// <summary>
    /// The order is move, then face, then attack, then fade color.
    /// </summary>
    public virtual void onUpdate() {
        if ( m_bIsDead ) return;

        this.updateMove( );
        this.onLookAt( );
        this.onAttack( );
        this.updateColor( );
    }

    protected void updateColor() {
        // A timeScale other than 1 means a Robot-type hit has slowed the enemy; it counts down by
        // fixedDeltaTime per call. When the countdown ends it restores the scale and starts a fade
        // back to white.
        if ( localtime.timeScale != 1 ) {
            m_fFreezeTime -= Time.fixedDeltaTime;
            if ( 0 > m_fFreezeTime ) {
                localtime.localTimeScale = 1.0f;
                m_cTargetColor = Color.white;
                m_fColorTime = DamageTime;
            }
        }

        if ( 0 < m_fColorTime ) {
            m_fColorTime -= Time.fixedDeltaTime;
            // t is the elapsed fade time, and Lerp clamps it to 0..1. For example, 0.1 s into a
            // 0.4 s fade moves 10% of the way each call. A Special hit sets m_fColorTime to 1.0,
            // so t stays negative and the yellow holds until the countdown passes 0.4.
            this.m_sColor = Color.Lerp( m_sColor, this.m_cTargetColor, DamageTime - m_fColorTime );
        }

        onColor();
    }

    public virtual void onColor() { }

    public virtual void setColor( Color cCol ) { }

    public virtual void onAttack() { }
    public virtual void onLookAt() { }
    public virtual void onIdle() { }


    /// <summary>
    /// On the last waypoint the enemy stops once within the stage's enemydistance, and onIdle is
    /// called once.
    /// </summary>
    public virtual void updateMove() {
        if ( this.isEndMove ) return;
        if ( m_bIsDead ) return;

        Vector3 thispos = this.transform.position;

        Vector3 targetpos = m_vTarget;
        // Flattening the target keeps the enemy at its own height and makes the distance checks
        // horizontal.
        targetpos.y = thispos.y;
        this.lookat( targetpos );

        if ( 1 <= m_listMove.Count ) {
            float dist = Vector3.Distance( thispos, targetpos );
            // Within 1 unit of a waypoint, the next front entry becomes the target and is removed
            // from the list.
            if ( 1.0f >= dist ) {
                m_vTarget = m_listMove[0].getPos( );
                m_listMove.RemoveAt( 0 );
            }
        } else {
            float fDist = Vector3.Distance( thispos, targetpos );
            if ( m_sData.curChapterStage.enemydistance >= fDist ) {
                this.isEndMove = true;
                this.onIdle( );
                return;
            }
        }

        // The step is capped at m_fSpd times time.deltaTime, so the enemy never overshoots the
        // target.
        thispos = Vector3.MoveTowards( thispos, targetpos, m_fSpd * time.deltaTime );
        transform.position = thispos;
    }

    /// <summary>
    /// Subtracts the raw amount, with no gun multipliers and no 1-point floor. A kill here clears
    /// the headshot streak, calls removeEnemy with a delay of 0, and applies no ragdoll force or
    /// death sound.
    /// </summary>
    public virtual void skilldamage( float fDamage ) {
        this.m_fHp -= fDamage;

        D.log( "skilldamage" + m_fHp);

        reactionHit();

        // The test is strictly below zero, so hp of exactly 0 leaves the enemy alive; damage uses
        // the same test.
        if ( 0.0f > this.m_fHp ) {
            refGameInfo.isHeadShot = false;
            refGameInfo.kill ++ ;
            m_sUserInfo.totalkill++;

            this.m_bIsDead = true;
            this.setDieRigidBody();
            this.refControlEnemy.removeEnemy( this, eDamageState.non ,0 );
            onDieAni( );
        }
    }

    /// <summary>
    /// Example: atkrange 10 on a headshot gives 15, and a level multiplier "on" of 2 for a matching
    /// type gives 30. The result is floored at 1 before it is subtracted. eState is a value copy,
    /// so the changes made here only affect the damage number shown.
    /// </summary>
    protected virtual void damagehp( modelgun sGun, eDamageState eState ) {
        if ( null == this.m_sInfo ) return;

        float fAtk = sGun.atkrange;
        if ( eState == eDamageState.headshot ) {
            fAtk *= 1.5f;
        }

        // Starts the color fade; the gun-type branches below may set the tint, the target and this
        // timer.
        m_fColorTime = DamageTime;

        float fBase = 1.0f;

        playSoundDamage( eState );

        reactionHit();

        if ( sGun.isSameType( this.m_sInfo.type ) ) {
            fAtk *= m_sLevelInfo.on;
        } else {
            fAtk *= m_sLevelInfo.off;
        }

        if ( eGunType.Monster == sGun.type ) {
            this.m_sColor = Color.green;
            eState = eDamageState.corrosive;

        } else if ( sGun.type == eGunType.Robot ) {
            this.m_sColor = Color.blue;
            m_cTargetColor = Color.blue;
            // Slows this enemy's local time to a tenth for FreezingTime seconds. Both the tint and
            // the target are blue, so the tint holds until updateColor restores white.
            localtime.localTimeScale = 0.1f;
            m_fFreezeTime = FreezingTime;

        } else if ( sGun.type == eGunType.Special ) {
            this.m_sColor = Color.yellow;
            m_fColorTime = 1.0f;
        } else if ( sGun.type == eGunType.Slag ) {
            this.m_sColor = Color.magenta;
            this.m_sColor = Color.magenta * 0.7f;
            m_cTargetColor = Color.magenta * 0.7f;

        } else if ( sGun.type == eGunType.One ) {
            this.m_sColor = Color.red;
            fBase *= 1.0f;
        }

        if ( isOnSlag && sGun.type != eGunType.Slag ) {
            eState = eDamageState.slag;
        }

        fAtk *= fBase;

        if ( null == this.m_sInfo ) return;

        // Any hit below 1 point, for example 0.3, is raised to 1.
        if ( 1 >= fAtk ) fAtk = 1;

        eGunType eDamageType = sGun.type;
        this.m_fHp -= fAtk;
        // The shown number is truncated, so 12.7 displays as 12 while 12.7 is subtracted.
        refPage.viewDamage( (int)fAtk, eState, eDamageType );
        refPage.setTargetHpView( this );
    }

    protected virtual void setDieRigidBody() { }

    /// <summary>
    /// The head and body colliders are the opposite of the rest: they are on while alive, and off
    /// once the limb colliders take over in ragdoll mode.
    /// </summary>
    protected virtual void setRagdoll( bool bOn ) {
        Collider[] list = GetComponentsInChildren<Collider>( );
        foreach ( Collider c in list ) {

            if ( !c.CompareTag( "head" ) && !c.CompareTag( "body" ) ) {
                c.enabled = bOn;
            } else {
                c.enabled = !bOn;
            }
        }

        Rigidbody[] listRigid = GetComponentsInChildren<Rigidbody>( );
        foreach ( Rigidbody c in listRigid ) {
            if ( bOn ) {
                c.isKinematic = false;
                c.useGravity = true;
            } else {
                c.isKinematic = true;
                c.useGravity = false;
            }
        }
    }

    /// <summary>
    /// Pushes every rigidbody away from the player, with the hit direction's x added. The upward
    /// part and the power are fixed: 0.45 and 840 for a head hit, 0.30 and 700 otherwise.
    /// </summary>
    protected virtual void reactionDie( Vector3 vPoint, bool isHead ) {
        this.m_aAni.enabled = false;
        this.setRagdoll( true );
        Rigidbody[] listRigid = GetComponentsInChildren<Rigidbody>( );

        Vector3 vFrom = this.transform.position - this.refControlMove.transform.position;
        Vector3 vTo = vPoint - this.transform.position;

        float fMagnitude = vFrom.magnitude;
        Vector3 vDirection = vFrom / fMagnitude;

        vDirection.x += vTo.normalized.x;

        float fPower = 700.0f;
        if ( isHead ) {
            vDirection.y = 0.45f;
            fPower *= 1.2f;
        } else {
            vDirection.y = 0.30f;
        }

        foreach ( Rigidbody rigid in listRigid ) {
            rigid.AddForce( vDirection * fPower );
        }
    }

    protected virtual void reactionHit() {
        transform.DOShakePosition(0.3f , 0.2f );
    }

    public void setDie() {
        this.m_bIsDead = true;
    }

    /// <summary>
    /// Returns early for a dead enemy and for one that init has not set up.
    /// </summary>
    public void damage( Vector3 vPoint, modelgun sGun, eDamageState eState ) {
        if ( m_bIsDead ) return;
        if ( null == this.m_sInfo ) return;
        this.damagehp( sGun, eState );

        if ( 0.0f > this.m_fHp ) {
            if ( eState == eDamageState.headshot ) {
                this.m_sUserInfo.totalheadshot++;
                this.refGameInfo.headshot++;
                // headcombo counts consecutive headshot kills after the first. For example, three
                // headshot kills in a row give headshot 3 and headcombo 2, and any other kill
                // breaks the streak.
                if ( refGameInfo.isHeadShot )
                    this.refGameInfo.headcombo++;
                this.refGameInfo.isHeadShot = true;
            } else {
                refGameInfo.isHeadShot = false;
            }

            refGameInfo.kill++;
            m_sUserInfo.totalkill++;
            this.m_bIsDead = true;
            this.setDieRigidBody();
            // Any state other than non, including corrosive, gets the stronger head reaction. The
            // caller's original eState is used here, not the state changed inside damagehp.
            this.reactionDie( vPoint, ( eDamageState.non != eState ) );
            playSoundDie( eState );
            // reactionDie runs before this line, so a subclass that changes m_fDieTime there
            // changes the delay for this kill.
            this.refControlEnemy.removeEnemy( this, eState , m_fDieTime );
            onDieAni();
        }
    }

    public virtual void playSoundDamage( eDamageState eState ) {
        // Every state other than non plays the headshot hit sound.
        if ( eDamageState.non == eState ) {
            Singleton<SoundManager>.Instance.playAudioSource( refControlAsset.getAudioSource( sfxGame.damage ) );
        } else {
            Singleton<SoundManager>.Instance.playAudioSource( refControlAsset.getAudioSource( sfxGame.headshot ) );
        }
    }

    public virtual void playSoundDie( eDamageState eState ) {
        Singleton<SoundManager>.Instance.playAudioSource( refControlAsset.getAudioSource( sfxGame.die ) );
        if ( eState == eDamageState.headshot ) {
            Singleton<SoundManager>.Instance.playAudioSource( refControlAsset.getAudioSource( sfxGame.voiceheadshot ) );
        }
    }

    public virtual void onDieAni() { }
    public virtual void speedup() { }
}
