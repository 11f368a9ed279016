// Stand-in for the Facebook SDK (Facebook.Unity): a login that succeeds with the stand-in's user
// (FacebookStandIn settings), the Graph "me" call, and app events kept in a list and logged.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void FacebookDelegate<T>(T result);

    public enum HttpMethod
    {
        GET
    }

    public interface ILoginResult
    {
        string Error { get; }
        bool Cancelled { get; }
        AccessToken AccessToken { get; }
    }

    public interface IGraphResult
    {
        string Error { get; }
        IDictionary<string, object> ResultDictionary { get; }
    }

    /// <summary>
    /// Settings and records of the stand-in (not in the SDK), for the host and the tests.
    /// </summary>
    public static class FacebookStandIn
    {
        public static string UserId = "100001";
        public static string UserName = "DENEME KULLANICI";
        // True makes the next logins answer Cancelled, with no token.
        public static bool CancelLogin;
        // Each LogAppEvent: its name and parameters.
        public static List<KeyValuePair<string, Dictionary<string, object>>> Events = new List<KeyValuePair<string, Dictionary<string, object>>>();
    }

    public class AccessToken
    {
        private string _tokenString;
        private string _userId;

        internal AccessToken(string tokenString, string userId)
        {
            _tokenString = tokenString;
            _userId = userId;
        }

        public static AccessToken CurrentAccessToken { get; internal set; }

        public string TokenString
        {
            get { return _tokenString; }
        }

        public string UserId
        {
            get { return _userId; }
        }
    }

    internal class StandInResult : ILoginResult, IGraphResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; set; }
        public AccessToken AccessToken { get; set; }
        public IDictionary<string, object> ResultDictionary { get; set; }
    }

    public static class FB
    {
        private static bool _initialized;
        private static bool _loggedIn;

        public static bool IsInitialized
        {
            get { return _initialized; }
        }

        public static bool IsLoggedIn
        {
            get { return _loggedIn; }
        }

        public static void Init(InitDelegate onInitComplete)
        {
            _initialized = true;
            if (onInitComplete != null) onInitComplete();
        }

        /// <summary>
        /// Answers on a later frame: the stand-in's user with a new token, or Cancelled.
        /// </summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            Engine.Later(delegate
            {
                StandInResult result = new StandInResult();
                if (FacebookStandIn.CancelLogin)
                {
                    result.Cancelled = true;
                }
                else
                {
                    AccessToken.CurrentAccessToken = new AccessToken(Guid.NewGuid().ToString("N"), FacebookStandIn.UserId);
                    _loggedIn = true;
                    result.AccessToken = AccessToken.CurrentAccessToken;
                }
                if (callback != null) callback(result);
            });
        }

        /// <summary>
        /// Only "me" (with or without a leading / or a ?query) is known: it answers id and name.
        /// </summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
        {
            Engine.Later(delegate
            {
                StandInResult result = new StandInResult();
                string path = (query ?? string.Empty).TrimStart('/').Split('?')[0];
                if (!_loggedIn || path != "me")
                {
                    result.Error = _loggedIn ? "Unknown query: " + query : "Not logged in";
                }
                else
                {
                    Dictionary<string, object> me = new Dictionary<string, object>();
                    me["id"] = FacebookStandIn.UserId;
                    me["name"] = FacebookStandIn.UserName;
                    result.ResultDictionary = me;
                }
                if (callback != null) callback(result);
            });
        }

        public static void LogOut()
        {
            _loggedIn = false;
            AccessToken.CurrentAccessToken = null;
        }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            FacebookStandIn.Events.Add(new KeyValuePair<string, Dictionary<string, object>>(logEvent, parameters));
            string text = "FB event " + logEvent;
            if (parameters != null)
            {
                foreach (KeyValuePair<string, object> pair in parameters)
                {
                    text += " " + pair.Key + "=" + pair.Value;
                }
            }
            Debug.Log(text);
        }
    }
}
