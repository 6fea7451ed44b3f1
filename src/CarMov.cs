/*
 * Drives a vehicle toward targets each frame while a flag is set: Start raises the move to MvTo
 * except on level 18, and CvMent1 raises a walk through the MTV points.
 */
using UnityEngine;
using DG.Tweening;

public class CarMov : MonoBehaviour {

	public static CarMov _inst;
	bool CaMove;
	bool CaMove1;
	public Transform[] MTV;
	public Transform MvTo;
	public int Distance;
	public float Speed;
	public int count = 0;
	public GameObject father;


	// Use this for initialization
	void Start () 
	{
		if (GameManager.instance.Levelno == 18) 
		{
		}
		else 
		{
			CvMent ();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (CaMove) 
		{
			transform.position = Vector3.MoveTowards (transform.position, MvTo.position, Time.deltaTime * Speed);		
			// Reaching MvTo marks the scene done and removes the object at once.
			if (Vector3.Distance (transform.position, MvTo.position) <= Distance) 
			{
				CaMove = false;
				GameManager.instance.SceneDone = true;
				DestroyImmediate (gameObject);
			}
		}

		if (CaMove1) 
		{
			transform.position = Vector3.MoveTowards (transform.position, MTV [count].position, Time.deltaTime * Speed);
			transform.LookAt (MTV [count]);
			// count stops at the last index, so three points are visited 0, 1, 2, then father is
			// shown and SceneCar1 is set.
			if (Vector3.Distance (transform.position, MTV [count].position) <= Distance && count < MTV.Length - 1) 
			{
				count++;
			} 
			else if (Vector3.Distance (transform.position, MTV [count].position) <= Distance && count == MTV.Length - 1) 
			{
				CaMove1 = false;
				father.SetActive (true);
				GameManager.instance.SceneCar1 = true;
			}
		}
	}

	public void CvMent()
	{
		CaMove = true;
	}

	public void CvMent1()
	{
		CaMove1 = true;		
	}


}
