using UnityEngine;

public class rotateEffect1 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		iTween.RotateTo (gameObject, iTween.Hash ("z", 10f, "easeType", iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong, "time", 2f));
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
	}
}
