/*
 * Runs an IUpdateProxy on Unity's LateUpdate once Init has supplied one.
 */
using UnityEngine;

public class LateUpdater : MonoBehaviour
{
	private IUpdateProxy _proxy;

	public void Init(IUpdateProxy proxy) {
		_proxy = proxy;
	}

	private void LateUpdate () {
        if (_proxy != null) {
    		_proxy.Update();
        }
    }
}
