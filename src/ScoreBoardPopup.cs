/*
 * Shows a leaderboard popup with a friends tab, loaded on Init, and a general ranking tab. Each
 * tab load clears the content container, numbers the request in _lastRequest and sends an api4.php
 * query with the session id and any Facebook credentials. A failure raises the app's connection
 * error, and a successful answer is kept and drawn only if no newer tab load has started. Without
 * a Facebook login the friends tab shows a prompt that starts Facebook init, then a login request
 * whose user id is stored before friends are fetched again.
 */
using Facebook.Unity;
using GoogleMobileAds.Api;
using SimpleJSON;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScoreBoardPopup : Popup
{
    #region Private variables

    private TabButton _friendsButton;
    private TabButton _generalButton;
    private RectTransform _contentContainer;
    /// <summary>
    /// Each holds the response array of its tab's latest accepted request.
    /// </summary>
    private JSONNode _scores;
    private JSONNode _friends;
    /// <summary>
    /// First Init argument; "splash" decides where closing leads and whether a score and banner
    /// were passed.
    /// </summary>
    private string _from;
    private int _score;
    private BannerView _bannerView;
    private ImageButton _decoration;
    // Counts the tab requests; only the latest one's answer fills the container.
    private int _lastRequest;
    #endregion

    #region Constructor

    public ScoreBoardPopup() : base("ScoreBoardPopupBackground", "SKOR LİSTESİ")
    {
        _friendsButton = new TabButton(_background.rectTransform, "ARKADAŞLARIM");
        _generalButton = new TabButton(_background.rectTransform, "GENEL SIRALAMA");
        _friendsButton.RectTransform.localPosition = new Vector3(-243, 685);
        _generalButton.RectTransform.localPosition = new Vector3(243, 685);
        // These are the flags OnGeneral sets; OnFriends, which Init triggers, swaps them.
        _friendsButton.Active = true;
        _generalButton.Active = false;

        _friendsButton.RegisterCallback(AbstractClickable.InteractionType.CLICK, GetFriends);
        _generalButton.RegisterCallback(AbstractClickable.InteractionType.CLICK, GetGeneral);

        // Rows and separators go into this container, so Cleanup can remove a tab's content by
        // destroying its children.
        _contentContainer = AssetCache.GetAsset<RectTransform>("UIElements/UICanvas");
        _contentContainer.SetParent(_background.rectTransform);
        _contentContainer.localPosition = new Vector3(0, 545);
    }

    #endregion

    #region Public Methods

    public override void Init(params object[] layoutData)
    {
        base.Init(layoutData);
        // GetFriends runs before layoutData is read. When item 0 is not "splash", item 1 must
        // parse as an int, and item 2 becomes null unless it is a BannerView.
        GetFriends();
        _from = layoutData[0].ToString();
        if (_from != "splash")
        {
            _score = int.Parse(layoutData[1].ToString());
            _bannerView = layoutData[2] as BannerView;
        }
    }

    void GetGeneral()
    {
        Cleanup();
        // The number taken here is compared with _lastRequest when the answer returns; any tab
        // load in between makes it stale.
        int sent = ++_lastRequest;
        string getString = "method=scores&sid=" + AppController.Instance.SessionId;
        // Facebook id and token are added only when a Facebook id is known; otherwise only the
        // session is sent.
        if (!string.IsNullOrEmpty(AppController.Instance.FacebookId))
        {
            getString += "&fbuid=" + AppController.Instance.FacebookId + "&access_token=" + AppController.Instance.Token;
        }
        QueueLoader.Instance.CreateRequest(AppController.Instance.BaseUrl + "api4.php?" + getString, FileType.TEXT, false, (request, error) =>
        {
            // A transport error, an empty body or a non-"0" error field all raise the connection
            // error. These checks come before the staleness test, so they also apply to older
            // requests.
            if (!string.IsNullOrEmpty(error))
            {
                AppController.Instance.DispatchConnectionError();
                return;
            }
            if (string.IsNullOrEmpty(request.Text))
            {
                AppController.Instance.DispatchConnectionError();
                return;
            }

            Debug.Log(request.Text);
            JSONNode data = JSON.Parse(request.Text);

            if (data["error"].Value != "0")
            {
                AppController.Instance.DispatchConnectionError();
                return;
            }

            // An answer from a superseded request is dropped here, leaving the newer load's
            // content alone.
            if (sent != _lastRequest)
            {
                return;
            }
            _scores = data["response"];
            OnGeneral();
        });
    }

    public void GetFriends()
    {
        Cleanup();
        int sent = ++_lastRequest;
        // Without a login no request is sent and OnFriends draws its prompt at once; the counter
        // was still bumped, so any pending answer is dropped.
        if (FB.IsLoggedIn)
        {
            string getString = "method=friends&sid=" + AppController.Instance.SessionId + "&fbuid=" + AppController.Instance.FacebookId + "&access_token=" + AppController.Instance.Token;
            QueueLoader.Instance.CreateRequest(AppController.Instance.BaseUrl + "api4.php?" + getString, FileType.TEXT, false, (request, error) =>
            {
                if (!string.IsNullOrEmpty(error))
                {
                    AppController.Instance.DispatchConnectionError();
                    return;
                }
                if (string.IsNullOrEmpty(request.Text))
                {
                    AppController.Instance.DispatchConnectionError();
                    return;
                }

                JSONNode data = JSON.Parse(request.Text);

                if (data["error"].Value != "0")
                {
                    AppController.Instance.DispatchConnectionError();
                    return;
                }
                Debug.Log(data["response"]);
                if (sent != _lastRequest)
                {
                    return;
                }
                _friends = data["response"];
                OnFriends();
            });
        }
        else
        {
            OnFriends();
        }
    }

    private void OnGeneral()
    {
        _friendsButton.Active = true;
        _generalButton.Active = false;
        // Rows are 71 units apart: row i sits at -71i + deltaY + 31, its separator 31 lower, and
        // the user's highlight 4 above the row. With i = 3 and deltaY -80 the row lands at -262.
        float deltaY = -80;
        // A list of exactly 20 is drawn as one block with a separator under every row.
        if (_scores.Count == 20)
        {
            for (int i = 0; i < 20; i++)
            {
                // The current player's entry is matched by userId and gets an extra highlight
                // separator.
                if (_scores[i]["userId"].Value == AppController.Instance.UserId)
                {
                    var seperatorMain = UIFactory.GetImage(_contentContainer, true, "ScoreBoardMainSeperator");
                    seperatorMain.rectTransform.localPosition = new Vector3(0, i * -71 + deltaY + 35);
                }
                var seperator = UIFactory.GetImage(_contentContainer, true, "ScoreBoardSeperator");
                seperator.rectTransform.localPosition = new Vector3(0, i * -71 + deltaY);
                ScoreBoardRow row = new ScoreBoardRow(_scores[i], _contentContainer, i + 1);
                row.RectTransform.localPosition = new Vector3(0, i * -71 + deltaY + 31);
                row.RectTransform.localScale = Vector3.one;
            }
        }
        else
        {
            for (int i = 0; i < _scores.Count; i++)
            {
                // Any other count splits after the fifth entry: from i = 5, deltaY becomes -250,
                // adding a 170-unit gap, so row 5 lands at -574.
                if (i > 4)
                    deltaY = -250;
                if (_scores[i]["userId"].Value == AppController.Instance.UserId)
                {
                    var seperatorMain = UIFactory.GetImage(_contentContainer, true, "ScoreBoardMainSeperator");
                    seperatorMain.rectTransform.localPosition = new Vector3(0, i * -71 + deltaY + 35);
                }
                // No separator is drawn under the fifth row or the last row.
                if (i != 4 && i != _scores.Count - 1)
                {
                    var seperator = UIFactory.GetImage(_contentContainer, true, "ScoreBoardSeperator");
                    seperator.rectTransform.localPosition = new Vector3(0, i * -71 + deltaY);
                }
                ScoreBoardRow row = new ScoreBoardRow(_scores[i], _contentContainer, i + 1);
                row.RectTransform.localPosition = new Vector3(0, i * -71 + deltaY + 31);
                row.RectTransform.localScale = Vector3.one;
            }
        }
    }

    public void OnFriends()
    {
        _friendsButton.Active = false;
        _generalButton.Active = true;
        // When not logged in, a clickable prompt replaces the rows. Clicking it starts Facebook
        // init with OnFBLogin as the callback and clears the prompt.
        if (!FB.IsLoggedIn)
        {
            _decoration = new ImageButton(_contentContainer, "ScoreBoardFriendsDecoration");
            _decoration.RectTransform.localPosition = new Vector3(0, -600);
            _decoration.RectTransform.localScale = Vector3.one;

            _decoration.RegisterCallback(AbstractClickable.InteractionType.CLICK, () =>
            {
                AppController.Instance.Facebook.Init(OnFBLogin);
                Cleanup();
            });

            return;
        }

        List<Friends> friends = new List<Friends>();
        // Only the first 20 entries of the response are kept, before sorting.
        for (int i = 0; i < _friends.Count && i < 20; i++)
        {
            friends.Add(new Friends(_friends[i]["name"].Value, _friends[i]["score"].AsInt, _friends[i]["fbuid"].Value, _friends[i]["user"]));
        }

        // Highest score first; equal scores fall back to an ordinal name comparison, in ascending
        // character-code order.
        friends.Sort((Friends x, Friends y) =>
        {
            if (x.Score > y.Score)
                return -1;
            if (x.Score < y.Score)
                return 1;
            if (x.Score == y.Score)
            {
                return string.CompareOrdinal(x.Name, y.Name);
            }
            return 0;
        });

        int count = 0;

        foreach (var entry in friends)
        {
            // An entry whose User is not null gets a highlight separator and is flagged on its
            // row.
            if (entry.User != null)
            {
                var seperatorMain = UIFactory.GetImage(_contentContainer, true, "ScoreBoardMainSeperator");
                seperatorMain.rectTransform.localPosition = new Vector3(0, count * -71 - 50 + 35);
            }
            var seperator = UIFactory.GetImage(_contentContainer, true, "ScoreBoardSeperator");
            seperator.rectTransform.localPosition = new Vector3(0, count * -71 - 50);
            ScoreBoardRow row = new ScoreBoardRow(entry.Name, entry.Score, entry.Fbuid, count + 1, entry.User != null, _contentContainer);
            // Same 71-unit spacing starting from -50: the third friend (count 2) sits at -161.
            row.RectTransform.localPosition = new Vector3(0, count * -71 - 50 + 31);
            row.RectTransform.localScale = Vector3.one;
            ++count;
        }

    }

    protected override void OnCloseButton()
    {
        // Opened from splash, closing drops the popup and returns to splash; otherwise it switches
        // to GameEndPopup with the saved score and banner.
        if (_from == "splash")
        {
            base.OnCloseButton();
            AppController.Instance.SetState(AppController.SPLASH);
        }
        else
        {
            LayoutSystem.Instance.SwitchLayout<GameEndPopup>("popup", LayoutSystem.SwitchType.SAME_TIME, false, _score, _bannerView);
        }
    }

    private void Cleanup()
    {
        // Object.Destroy is deferred to the end of the frame, so childCount and the child indexes
        // stay unchanged while this loop runs.
        int count = _contentContainer.childCount;
        for (int i = 0; i < count; ++i)
        {
            UnityEngine.Object.Destroy(_contentContainer.GetChild(i).gameObject);
        }

        if (_decoration != null)
        {
            // Clearing the reference lets later cleanups skip the decoration.
            UnityEngine.Object.Destroy(_decoration.RectTransform.gameObject);
            _decoration = null;
        }
    }

    #endregion

    #region Event Handlers

    private void OnFBLogin()
    {
        // Optional parts are appended only when non-empty: user id, then token with Facebook id,
        // then update date.
        string url = "api4.php?method=login&sid=" + AppController.Instance.SessionId;
        if (!string.IsNullOrEmpty(AppController.Instance.UserId))
        {
            url += "&userId=" + AppController.Instance.UserId;
        }

        if (!string.IsNullOrEmpty(AppController.Instance.Token))
        {
            url += "&access_token=" + AppController.Instance.Token + "&fbuid=" + AppController.Instance.FacebookId;
        }
        if (!string.IsNullOrEmpty(AppController.Instance.UpdateDate))
        {
            url += "&updateDate=" + AppController.Instance.UpdateDate;
        }
        QueueLoader.Instance.CreateRequest(AppController.Instance.BaseUrl + url, FileType.TEXT, false, OnLogin);
    }
    private void OnLogin(LoadRequest request, string error)
    {
        if (!string.IsNullOrEmpty(error))
        {
            Debug.Log("Error:" + error);
            // Every login failure raises a connection error whose callback returns the app to
            // splash.
            AppController.Instance.DispatchConnectionError(SendToSplash);
            return;
        }

        if (string.IsNullOrEmpty(request.Text))
        {
            Debug.Log("Error:Empty Request");
            AppController.Instance.DispatchConnectionError(SendToSplash);
            return;
        }

        JSONNode data = JSON.Parse(request.Text);
        Debug.Log(request.Text);
        if (data["error"].Value != "0")
        {
            Debug.Log("Error:" + data.ToString());
            AppController.Instance.DispatchConnectionError(SendToSplash);
            return;
        }

        // The server's user id is stored, then GetFriends runs again to fetch and draw the list.
        AppController.Instance.UserId = data["response"]["userId"].Value;
        GetFriends();
    }

    private void SendToSplash()
    {
        AppController.Instance.SetState(AppController.SPLASH);
    }
    #endregion

    /// <summary>
    /// Data for one friend row; a non-null User makes the row highlighted.
    /// </summary>
    private struct Friends
    {
        public string Name;
        public int Score;
        public string Fbuid;
        public string User;
        public Friends(string name, int score, string fbuid, string user)
        {
            Name = name;
            Score = score;
            Fbuid = fbuid;
            User = user;
        }
    }
}
