using UnityEngine;

public class scaleFast : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1.1f, "y", 1.1f, "easeType", iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong, "time", 0.2f));
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
	}
}
