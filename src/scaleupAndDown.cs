using UnityEngine;

public class scaleupAndDown : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1.01f, "y", 1.01f, "easeType", iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong, "time", 0.4f));
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
	}
}
