/*
 * Destroys its GameObject timeToDestroy seconds after Awake, using the value set beforehand.
 */
using UnityEngine;

public class DestroyInSec : MonoBehaviour {
	public float timeToDestroy;
    void Awake()
    {
        Destroy(gameObject, timeToDestroy);
    }
}
