/*
 * Empty component: Start and Update have no body.
 */
using UnityEngine;

public class LevelSelCam : MonoBehaviour
{
	void Start ()
	{
	}

	void Update ()
	{
	
	}
}
