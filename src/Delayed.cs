using System.Collections;
using UnityEngine;

/// <summary>
/// Calls back after a number of seconds of game time.
/// </summary>
public class Delayed
{
	public static void Call(float seconds, VoidCallback callback)
	{
		Coroutiner.StartCoroutine(Wait(seconds, callback));
	}

	private static IEnumerator Wait(float seconds, VoidCallback callback)
	{
		yield return new WaitForSeconds(seconds);
		callback();
	}
}
