/*
 * Holds one Inspector-assigned Transform target and imports DOTween; its Start method does
 * nothing.
 */
using UnityEngine;
using DG.Tweening;

public class Sequences : MonoBehaviour {

	public Transform target;
	
	void Start()
	{
	}
}
