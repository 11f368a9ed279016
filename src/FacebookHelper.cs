using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

/// <summary>
/// Logs in to Facebook and keeps the token, id and name on AppController; calls back either way.
/// </summary>
public class FacebookHelper : MonoBehaviour
{
	private VoidCallback _callback;

	public void Init(VoidCallback callback)
	{
		_callback = callback;

		if (FB.IsInitialized)
		{
			Login();
		}
		else
		{
			FB.Init(Login);
		}
	}

	private void Login()
	{
		FB.LogInWithReadPermissions(new List<string>() { "public_profile", "user_friends" }, OnLogin);
	}

	/// <summary>
	/// A failed or cancelled login stores nothing.
	/// </summary>
	private void OnLogin(ILoginResult result)
	{
		if (!string.IsNullOrEmpty(result.Error) || result.Cancelled || result.AccessToken == null)
		{
			Debug.Log("Facebook login failed");
			_callback();
			return;
		}

		AppController.Instance.Token = result.AccessToken.TokenString;
		AppController.Instance.FacebookId = result.AccessToken.UserId;

		FB.API("me", HttpMethod.GET, OnMe);
	}

	private void OnMe(IGraphResult result)
	{
		if (string.IsNullOrEmpty(result.Error))
		{
			AppController.Instance.FacebookName = result.ResultDictionary["name"].ToString();
		}
		_callback();
	}
}
