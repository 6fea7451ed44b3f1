/*
 * Tracks kills for the current level and decides its outcome: EnemyKillCallBack completes the
 * level once counter meets KillCount, and CheckKills, started by alerted characters, fails it if
 * no kill comes within FirstCheck seconds or too few by SecondCheck seconds later. Both outcomes
 * reach GameManager after three seconds.
 */
using UnityEngine;
using System.Collections;

public class EnemyManager : MonoBehaviour {

	[Header("\tLevel 19")]
	public GameObject[] Enemy19;
	public GameObject box;

	public static EnemyManager inst;
	public int[] KillCount;
	int Levelno;
	public bool ba;
	public bool Fire11;
	public int counter;
	public float[] FirstCheck;
	public float[] SecondCheck;
	public Transform[] SpwanPoints;
	private Transform[] AllSpwan;

	//Level5
	public Transform Level5Enemy;

	// Use this for initialization
	void Start () {
		if(!inst)
		{
			inst = this;
		}
		// Levelno indexes KillCount, FirstCheck and SecondCheck, so each needs an entry for every
		// level number used.
		Levelno = MenuManager.Level_num;

		Fire11 = false;


	}

	// Update is called once per frame
	void Update () {

		if(Levelno == 17)
		{
			level19 ();
		}


	}
	//enemy kill catch
	public void EnemyKillCallBack()
	{
		counter++;

		// Once ba is set each kill adds four, so counter goes from 2 to 6 on one kill.
		if (ba)
		{
			counter +=3;
		}
		Debug.Log ("K1");


		if (counter >= KillCount[Levelno]) {

			Debug.Log ("K2");
			StartCoroutine (AniLevelComp ());
		}
	}



	public IEnumerator CheckKills()
	{

		Debug.Log ("K3");
		yield return new WaitForSeconds (FirstCheck[Levelno]);

		if(counter >= 1)
		{

		yield return new WaitForSeconds (SecondCheck[Levelno]);


			if (counter < KillCount[Levelno])
			{
				StartCoroutine (AniLevelFail ());
			}
	}
		else{
			StartCoroutine (AniLevelFail ());
		}
	}



	IEnumerator AniLevelComp()
	{
		yield return new WaitForSeconds (3);
		GameManager.instance.LevelComplete ();
		yield return null;
	}

	IEnumerator AniLevelFail()
	{
		yield return new WaitForSeconds (3);
		GameManager.instance.LevelFailed ();
		yield return null;
	}


	/// <summary>
	/// Runs each frame on level 17: while Fire11 is set and the level is neither complete nor
	/// failed, the four enemies detect out to 100, otherwise 10; destroyed entries are skipped.
	/// </summary>
	public void level19()
	{

		if(Fire11 && GameManager.instance.isComp == false && GameManager.instance.isFail == false)
		{
if(Enemy19[0] != null)
	{
		Enemy19[0].GetComponent<EnemyAdvanced>().DetectDistance = 100;
}
if(Enemy19[1] != null)
	{
Enemy19[1].GetComponent<EnemyAdvanced>().DetectDistance = 100;
	}
if(Enemy19[2] != null)
	{
		Enemy19[2].GetComponent<EnemyAdvanced>().DetectDistance = 100;
	}
	if(Enemy19[3] != null)
	{
	Enemy19[3].GetComponent<EnemyAdvanced>().DetectDistance = 100;
	}

}
		else
			{
	
	if(Enemy19[0] != null)
	{
		Enemy19[0].GetComponent<EnemyAdvanced>().DetectDistance = 10;
	}
	if(Enemy19[1] != null)
	{
		Enemy19[1].GetComponent<EnemyAdvanced>().DetectDistance = 10;
	}
	if(Enemy19[2] != null)
	{
		Enemy19[2].GetComponent<EnemyAdvanced>().DetectDistance = 10;
	}
	if(Enemy19[3] != null)
	{
		Enemy19[3].GetComponent<EnemyAdvanced>().DetectDistance = 10;
	}

	}
	}
}
