/*
 * Attached as a component, but its Start and Update bodies are empty.
 */
using UnityEngine;
	
public class videcontroller : MonoBehaviour
{
	void Start()
	{

	}
	void Update()
	{


	}
}
