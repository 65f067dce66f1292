/*
 * Declares only a delegate type that takes and returns nothing.
 */
using UnityEngine;

public class PingChecker
{
	public delegate void PingCallback();
}
