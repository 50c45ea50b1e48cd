/*
 * Holds a funObj reference, and its FunMe method does nothing.
 */
using UnityEngine;

public class Fun : MonoBehaviour {
	public GameObject funObj;
	void FunMe () {
	}
}
