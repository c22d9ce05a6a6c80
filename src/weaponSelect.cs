/*
 * Holds references to two gun objects; Start and Update are empty.
 */
using UnityEngine;

public class weaponSelect : MonoBehaviour
{
	
	public GameObject gun;
	public GameObject gun2;
	
	void Start()
	{
		
		
	}
	void Update()
	{
		
		
		
	}
}
