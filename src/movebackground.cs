/*
 * Holds a GameManager reference; its Start and Update bodies are empty.
 */
using UnityEngine;

public class movebackground : MonoBehaviour
{
	
	public GameManager content;
	
	
	void Start()
	{
		
		
	}
	void Update()
	{
	}
	
}
