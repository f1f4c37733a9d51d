/*
 * A zombie variant that, on death by either damage path, removes itself with no delay. It spawns a
 * "skillbomb" effect at its position under the camera, scaled tenfold, for two seconds, and plays
 * the bomb sound.
 */
using UnityEngine;

public class prisoner : zombie {
    public prisoner( ) { }
    protected override void setDieRigidBody() {
        this.m_fDieTime = 0;
        this.skillGunBomb();
    }

    public void skillGunBomb() {
        GameObject fx = GameObject.Instantiate( refControlAsset.getAsset( "skillbomb" ) );
        // Parented to the camera, so the effect moves with the camera for its two seconds.
        fx.transform.parent = refCam.transform;
        fx.transform.position = this.transform.position;
        fx.transform.localScale = Vector3.one * 10;
        Destroy( fx, 2.0f );
        Singleton<SoundManager>.Instance.playAudioSource(refControlAsset.getAudioSource(sfxGame.bomb) );
    }

	// Update is called once per frame
	void Update () {
	
	}
}
