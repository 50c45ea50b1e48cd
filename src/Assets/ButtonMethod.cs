/*
 * Holds the message name and target object that ButtonChecker sends on click.
 */
using UnityEngine;

public class ButtonMethod : MonoBehaviour {
	public string messageToSend;
	public GameObject objToSend;
}
