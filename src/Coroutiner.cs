using System.Collections;
using UnityEngine;

/// <summary>
/// Runs coroutines for classes that are not MonoBehaviours, on one object of its own.
/// </summary>
public class Coroutiner : MonoBehaviour
{
	private static Coroutiner _instance;

	public static new Coroutine StartCoroutine(IEnumerator routine)
	{
		if (_instance == null)
		{
			_instance = new GameObject("Coroutiner").AddComponent<Coroutiner>();
		}
		return ((MonoBehaviour)_instance).StartCoroutine(routine);
	}
}
