/*
 * Runs an IUpdateProxy on Unity's FixedUpdate once Init has supplied one.
 */
using UnityEngine;

public class FixedUpdater : MonoBehaviour
{
	private IUpdateProxy _proxy;

	public void Init(IUpdateProxy proxy) {
		_proxy = proxy;
	}

	private void FixedUpdate () {
        if (_proxy != null) {
    		_proxy.Update();
        }
	}
}
