using UnityEngine;

public class moveupandDown : MonoBehaviour {
	public float timeDelay;
	// Use this for initialization
	void Start () {
		
		iTween.MoveTo (gameObject, iTween.Hash ("y", gameObject.transform.position.y-0.5f,  "time",timeDelay, "easeType", iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong, "onComplete", "", "oncompletetarget", this.gameObject));
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
	}
}
