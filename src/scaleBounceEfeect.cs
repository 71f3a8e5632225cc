using UnityEngine;

public class scaleBounceEfeect : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1.1f, "y", 1.1f, "easeType", iTween.EaseType.easeOutElastic,"loopType",iTween.LoopType.pingPong, "time", 1f));
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
	}
}
