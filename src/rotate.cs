/*
 * Spins this object around its local z axis by speed degrees every frame.
 */
using UnityEngine;

public class rotate : MonoBehaviour
{
	public int speed;

	void Start()
	{
	}
	void Update()
	{
		transform.Rotate(0, 0, speed);
	}
}
