using UnityEngine;

public class dontDestroy : MonoBehaviour
{
	

	// Use this for initialization
	void Awake ()
	{
	}

	void Start()
	{
		// Keeps this object alive across the Application.LoadLevel calls in other scenes.
		DontDestroyOnLoad (this.gameObject);
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
