/*
 * Settings popup that shows the signed-in Facebook user and offers a sign-out. The constructor
 * lays out an avatar slot, the user's name and an exit button on the BigPopup background. The
 * avatar texture is fetched from the Facebook Graph picture endpoint for the current FacebookId.
 * OnExit clears local credentials and the Facebook session before it asks the server to end the
 * session, so the local sign-out stands even when that request fails. A failed request instead
 * sends the app to the splash state through SendToSplash.
 */
using Facebook.Unity;
using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

public class SettingsPopup: BigPopup
{
	private RawImage _userImage;

	public SettingsPopup(): base("AYARLAR")
	{
		var userImageBackground = UIFactory.GetImage(_background.rectTransform, true, "UserImageBackground");
		userImageBackground.rectTransform.localPosition = new Vector3(0, 520);
		
		QueueLoader.Instance.CreateRequest("https://graph.facebook.com/" + AppController.Instance.FacebookId + "/picture?type=large", FileType.TEXTURE, false,
		                                   (r, e) =>
		                                   {
			                                   // On a load error the avatar is simply left out and
			                                   // the empty background circle stays visible.
			                                   if (!string.IsNullOrEmpty(e)) return;

			                                   var rt = AssetCache.GetAsset<RectTransform>("UIElements/UICanvas");
			                                   // SetParent keeps world placement by default, which
			                                   // can change the local scale, so the scale is set
			                                   // back to one straight afterwards.
			                                   rt.SetParent(userImageBackground.rectTransform);
			                                   rt.localScale = Vector3.one;

			                                   _userImage = rt.gameObject.AddComponent<RawImage>();
			                                   _userImage.texture = r.Texture;
			                                   _userImage.rectTransform.sizeDelta = new Vector2(155, 155);
			                                   _userImage.rectTransform.localPosition = new Vector3(0, 0);
		                                   });
		
		var fbName = UIFactory.GetText(_background.rectTransform, new Vector2(600, 80), 60, Color.white, TextAnchor.MiddleCenter);
		fbName.text = AppController.Instance.FacebookName.ToUpper();
		fbName.rectTransform.localPosition = new Vector3(0, 340);
		
		var exitButton = new ImageButton(_background.rectTransform, "exitButton");
		exitButton.RectTransform.localPosition = new Vector3(0, 175);
		exitButton.RegisterCallback(AbstractClickable.InteractionType.CLICK, OnExit);
	}

	private void OnExit()
	{
		// Token and FacebookId are cleared, but SessionId is kept because the logout request below
		// still needs it.
		AppController.Instance.Token = string.Empty;
		AppController.Instance.FacebookId = string.Empty;

		PlayerPrefs.DeleteKey("fbuid");
		PlayerPrefs.DeleteKey("fbName");

		FB.LogOut();

		var urlToInsert = "method=logout&sid=" + AppController.Instance.SessionId;
		QueueLoader.Instance.CreateRequest(AppController.Instance.BaseUrl + "api4.php?" + urlToInsert, FileType.TEXT, false,
		                                   (re, e) =>
		                                   {
			                                   if(!string.IsNullOrEmpty(e))
			                                   {
				                                   AppController.Instance.DispatchConnectionError(SendToSplash);
												   return;
			                                   }

			                                   if(string.IsNullOrEmpty(re.Text))
			                                   {
				                                   AppController.Instance.DispatchConnectionError(SendToSplash);
				                                   return;
			                                   }

			                                   var json = JSON.Parse(re.Text);
			                                   // The error field is compared as a string, so any
			                                   // value other than "0" counts as a failure and leads
			                                   // to the splash screen.
			                                   if(json["error"].Value != "0")
			                                   {
				                                   AppController.Instance.DispatchConnectionError(SendToSplash);
												   return;
											   }

			                                   // The type check comes first so that the typed
			                                   // GetLayout<GameLayout> call is made only when the
			                                   // general slot really holds a game layout.
			                                   if(LayoutSystem.Instance.GetLayout("general") is GameLayout)
			                                   {
													LayoutSystem.Instance.GetLayout<GameLayout>("general").LogOut();
			                                   }
			                                   LayoutSystem.Instance.CloseCurrent("popup", false);

			                                   // The user id from the response is stored after the
			                                   // popup has closed.
			                                   AppController.Instance.UserId = json["response"]["userId"].Value;
				
		                                   });
	}

	private void SendToSplash()
	{
		AppController.Instance.SetState(AppController.SPLASH);
	}
}
