/*
 * Moves each object in obj in turn, waiting 0.9 seconds before each, to the local x and y at the
 * same index of Pos, so Pos must be at least as long as obj.
 */
using UnityEngine;
using System.Collections;

public class effects : MonoBehaviour {
	
	public GameObject[] obj;
	public Vector3[] Pos;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void callButtonEffect()
	{
		StartCoroutine (startPoppingButtons ());
	}
	
	IEnumerator startPoppingButtons()
	{
		for (int i=0; i<obj.Length; i++) {
			yield return new WaitForSeconds(0.9f);
			iTween.MoveTo(obj[i],iTween.Hash ("x",Pos[i].x, "y",Pos[i].y,"islocal",true,"time",1.0f,"easeType", "spring"));
				}
	}
}
