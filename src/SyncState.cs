/*
 * Startup step that shows a splash, with a first-run variant tracked by a PlayerPrefs key, then
 * gives Connection a ping URL with StartSync as its callback. StartSync initialises Facebook first
 * when a Facebook id is set, and both paths end in LoginCallback. LoginCallback builds the login
 * query from whichever session values are present and queues a text request. OnLogin treats a load
 * error, an empty body or an error field other than "0" the same way, reporting a connection error
 * with StartSync as the retry. On success it stores the user id and update date, hands the video
 * list to VideoController and starts the splash animation.
 */
using System.Collections;
using SimpleJSON;
using UnityEngine;

public class SyncState : AbstractState
{
    private AbstractAnimatable _splash;

    public SyncState() : base(AppController.SYNC)
    {
    }

    public override IEnumerator Init(params object[] data)
    {
        // The key is written only on the first run, so every later launch gets the regular splash.
        if (PlayerPrefs.HasKey("NotFirst"))
        {
            LayoutSystem.Instance.SwitchLayout<SplashLayout>("splash", LayoutSystem.SwitchType.URGENT, false, false);
        }
        else
        {
            PlayerPrefs.SetString("NotFirst","true");
            LayoutSystem.Instance.SwitchLayout<FirstSplashLayout>("splash", LayoutSystem.SwitchType.URGENT, false, false);
        }

        AppController.Instance.Connection.Init(AppController.Instance.BaseUrl + "ping.txt",
                                               "1",
                                               StartSync);

        // The splash is fetched after the switch, so StartAnimation in OnLogin runs on the layout
        // that was just opened.
        _splash = LayoutSystem.Instance.GetLayout<AbstractAnimatable>("splash");

        return base.Init(data);
    }

    private void StartSync()
    {
        if (!string.IsNullOrEmpty(AppController.Instance.FacebookId))
        {
            AppController.Instance.Facebook.Init(LoginCallback);
        }
        else
        {
            LoginCallback();
        }
    }

    private void LoginCallback()
    {
        Debug.Log("login callback");

        string path = "api4.php?method=login&sid=" + AppController.Instance.SessionId;
        if (!string.IsNullOrEmpty(AppController.Instance.UserId))
        {
            path += "&userId=" + AppController.Instance.UserId;
        }

        if (!string.IsNullOrEmpty(AppController.Instance.Token))
        {
            path += "&access_token=" + AppController.Instance.Token + "&fbuid=" + AppController.Instance.FacebookId;
        }

        // OnLogin stores the update date returned by the server, so each later login sends it
        // back.
        if (!string.IsNullOrEmpty(AppController.Instance.UpdateDate))
        {
            path += "&updateDate=" + AppController.Instance.UpdateDate;
        }

        QueueLoader.Instance.CreateRequest(AppController.Instance.BaseUrl + path,
                                           FileType.TEXT,
                                           false,
                                           OnLogin);
    }

    private void OnLogin(LoadRequest request, string error)
    {
        if (!string.IsNullOrEmpty(error))
        {
            Debug.Log("Error:" + error);

            AppController.Instance.DispatchConnectionError(StartSync);
            return;
        }

        if (string.IsNullOrEmpty(request.Text))
        {
            Debug.Log("Error:Empty Request");

            AppController.Instance.DispatchConnectionError(StartSync);
            return;
        }

        JSONNode node = JSON.Parse(request.Text);

        Debug.Log(request.Text);

        if (node["error"].Value != "0")
        {
            Debug.Log("Error:" + node);
            AppController.Instance.DispatchConnectionError(StartSync);
            return;
        }

        AppController.Instance.UserId = node["response"]["userId"].Value;
        AppController.Instance.UpdateDate = node["response"]["updateDate"].Value;

        // An empty video list sends null to VideoController rather than an empty node.
        if (node["response"]["videos"].Count > 0)
        {
            VideoController.Instance.Init(node["response"]["videos"]);
        }
        else
        {
            VideoController.Instance.Init(null);
        }

        _splash.StartAnimation();
    }
}
