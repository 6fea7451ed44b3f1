/*
 * Spins the attached object steadily about its local z axis.
 */
using UnityEngine;

public class Bullet_Rotater : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		// Steps five degrees per frame; the negative angle turns clockwise.
		gameObject.transform.Rotate(0f, 0f, -5f);
	}
}
