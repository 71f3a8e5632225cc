using UnityEngine;

public class moveleftAndRight : MonoBehaviour {

	public float timeDelay;
	// Use this for initialization
	void Start () {
		
		iTween.MoveTo (gameObject, iTween.Hash ("x", gameObject.transform.position.x-0.3f, "easeType", "spring","time",timeDelay,"loopType",iTween.LoopType.pingPong, "onComplete", "", "oncompletetarget", this.gameObject));
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
	}
}
