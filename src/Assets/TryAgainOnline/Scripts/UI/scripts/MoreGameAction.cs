/*
 * Holds only a static flag, shared by all instances and readable without one.
 */
using UnityEngine;

public class MoreGameAction : MonoBehaviour
{
	public static bool ismoreGameShowing;
}
