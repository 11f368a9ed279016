using UnityEngine;

public class Updater : MonoBehaviour
{
	private IUpdateProxy _proxy;

	public void Init(IUpdateProxy proxy) {
		_proxy = proxy;
	}

	/// <summary>
	/// Forwards Unity's per-frame tick to the proxy once Init has supplied one.
	/// </summary>
	private void Update () {
        if (_proxy != null) {
    		_proxy.Update();
        }
    }
}
