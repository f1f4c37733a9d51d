using UnityEngine;
public class missile : baseGameObject {
    public Vector3 refTarget { get; set; }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 thispos = this.transform.position ;
        Vector3 targetpos = UnityEngine.Vector3.MoveTowards( thispos, refTarget, UnityEngine.Time.deltaTime * 20 );
        transform.position = targetpos;

	}
}
