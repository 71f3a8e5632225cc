/*
 * Keeps one lazily created shared instance whose public fields hold game-wide values, such as the
 * selected flavour.
 */
using UnityEngine;

public class GameManager
{
	private static GameManager instance;
	public bool isComeFromGameplay;
	public int selectedFlavour;
	public int Arrcount;
	public Vector3 objInitialpos;

	private GameManager ()
	{

	}

	public static GameManager Instance
	{
		get
		{
			if(instance==null){
				instance= new GameManager();
			}
			return instance;
		}
	}
}
