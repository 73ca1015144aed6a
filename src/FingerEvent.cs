/*
 * A component with no behavior. Its explicit public constructor takes no arguments and does
 * nothing.
 */
using UnityEngine;

public class FingerEvent : MonoBehaviour
{
	public FingerEvent ()
	{
	}
}
