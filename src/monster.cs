/*
 * Enemy base that caches its CharacterController and skinned mesh material in init, then runs the
 * onInit hook; Start needs init done first.
 */
using UnityEngine;

public class monster : enemy {

    protected CharacterController m_sController;
    protected Material m_sMat;

    public override void init() {
        base.init();
        m_sController = GetComponent<CharacterController>();
        m_sMat = transform.GetComponentInChildren<SkinnedMeshRenderer>().material;

        this.onInit();
    }

    public virtual void onInit() {
    }

    void Start() {
        m_sController.enabled = true;
    }

}
