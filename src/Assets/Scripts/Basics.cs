/*
 * Holds two Transform references set in the Inspector; its Start method does nothing.
 */
using UnityEngine;

public class Basics : MonoBehaviour
{		
	public Transform cubeA;
	public Transform cubeB;
	
	void Start()
	{
	}
}
