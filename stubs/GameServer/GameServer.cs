// A stand-in for the game's server: ping.txt, api4.php, videos/ and the Graph profile picture,
// on 127.0.0.1 only, with its data in memory. Usage: dotnet run --project stubs/GameServer -- PORT
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

public class GameServer
{
    private const string UpdateDate = "20170101";

    private class User
    {
        public int Id;
        public string Name;
        public string Fbuid;
        public int Best;
    }

    private HttpListener _listener;
    private Thread _thread;
    private string _dir;
    private string _videos;
    private List<User> _users = new List<User>();
    private Dictionary<string, User> _sessions = new Dictionary<string, User>();
    private object _lock = new object();

    public GameServer(int port)
    {
        _dir = Path.GetDirectoryName(typeof(GameServer).Assembly.Location);
        _listener = new HttpListener();
        _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");

        // clips.txt: one clip a line, "FILE LENGTH_MS RESULT".
        List<string> videos = new List<string>();
        foreach (string line in File.ReadAllLines(Path.Combine(_dir, "clips.txt")))
        {
            string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 3)
            {
                videos.Add("{\"id\":\"" + (videos.Count + 1) + "\",\"video\":" + Quote(parts[0]) + ",\"length\":" + parts[1] + ",\"result\":" + parts[2] + "}");
            }
        }
        _videos = "[" + string.Join(",", videos) + "]";
    }

    public static void Main(string[] args)
    {
        GameServer server = new GameServer(int.Parse(args[0]));
        server.Start();
        Console.WriteLine("GameServer on http://127.0.0.1:" + args[0] + "/");
        Thread.Sleep(Timeout.Infinite);
    }

    public void Start()
    {
        _listener.Start();
        _thread = new Thread(Loop);
        _thread.IsBackground = true;
        _thread.Start();
    }

    public void Stop()
    {
        _listener.Close();
        _thread.Join(2000);
    }

    private void Loop()
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = _listener.GetContext();
            }
            catch (Exception)
            {
                return;
            }
            ThreadPool.QueueUserWorkItem(Handle, context);
        }
    }

    private void Handle(object state)
    {
        HttpListenerContext context = (HttpListenerContext)state;
        string path = context.Request.Url.AbsolutePath;
        string type = "text/plain";
        byte[] body = null;
        if (path == "/ping.txt")
        {
            body = Encoding.UTF8.GetBytes("1");
        }
        else if (path == "/api4.php")
        {
            type = "application/json";
            lock (_lock)
            {
                body = Encoding.UTF8.GetBytes(Api(context.Request.QueryString));
            }
        }
        else if (path.StartsWith("/videos/") && path.EndsWith(".mp4"))
        {
            type = "video/mp4";
            string file = Path.Combine(_dir, Path.GetFileName(path));
            body = File.Exists(file) ? File.ReadAllBytes(file) : null;
        }
        else if (path.StartsWith("/graph/") && path.EndsWith("/picture"))
        {
            // Every id gets the same picture.png here. The Graph API's /{id}/picture answers with
            // that user's own profile picture, by default as a redirect to the image.
            type = "image/png";
            body = File.ReadAllBytes(Path.Combine(_dir, "picture.png"));
        }

        try
        {
            if (body == null)
            {
                context.Response.StatusCode = 404;
            }
            else
            {
                context.Response.ContentType = type;
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
            }
            context.Response.Close();
        }
        catch (Exception)
        {
            // The client went away.
        }
    }

    private string Api(NameValueCollection query)
    {
        string method = query["method"];
        string sid = query["sid"];
        if (string.IsNullOrEmpty(sid))
        {
            return Error("no sid");
        }
        if (method == "login")
        {
            return Ok(Login(query, sid));
        }

        User user;
        if (!_sessions.TryGetValue(sid, out user))
        {
            return Error("unknown sid");
        }
        if (method == "save")
        {
            int score;
            if (!int.TryParse(query["score"], out score))
            {
                return Error("bad score");
            }
            user.Best = Math.Max(user.Best, score);
            return Ok("{\"score\":" + score + "}");
        }
        if (method == "topscore")
        {
            return Ok("{\"max\":" + user.Best + "}");
        }
        if (method == "scores")
        {
            return Ok(Scores(user));
        }
        if (method == "friends")
        {
            return Ok(Friends(user));
        }
        if (method == "logout")
        {
            user.Fbuid = null;
            User guest = NewUser();
            _sessions[sid] = guest;
            return Ok("{\"userId\":\"" + guest.Id + "\"}");
        }
        return Error("unknown method");
    }

    /// <summary>
    /// The fbuid's user first, then the userId's, else a new guest; an fbuid nobody has is linked
    /// to that user.
    /// </summary>
    private string Login(NameValueCollection query, string sid)
    {
        string fbuid = query["fbuid"];
        string userId = query["userId"];
        User user = null;
        if (!string.IsNullOrEmpty(fbuid))
        {
            user = _users.Find(delegate(User u) { return u.Fbuid == fbuid; });
        }
        if (user == null)
        {
            user = _users.Find(delegate(User u) { return u.Id.ToString() == userId; });
        }
        if (user == null)
        {
            user = NewUser();
        }
        if (!string.IsNullOrEmpty(fbuid))
        {
            user.Fbuid = fbuid;
        }
        _sessions[sid] = user;
        return "{\"userId\":\"" + user.Id + "\",\"updateDate\":\"" + UpdateDate + "\",\"videos\":" + _videos + "}";
    }

    /// <summary>
    /// The top 20; or, for a caller below them, the top 5 and then the caller's block with ranks.
    /// </summary>
    private string Scores(User caller)
    {
        List<User> ranked = Ranked();
        int index = ranked.IndexOf(caller);
        List<string> rows = new List<string>();
        if (index < 20)
        {
            for (int i = 0; i < ranked.Count && i < 20; i++)
            {
                rows.Add(Row(ranked[i], false, ""));
            }
        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                rows.Add(Row(ranked[i], false, ""));
            }
            for (int i = index - 1; i <= index + 1 && i < ranked.Count; i++)
            {
                rows.Add(Row(ranked[i], false, ",\"rank\":" + (i + 1)));
            }
        }
        return "[" + string.Join(",", rows) + "]";
    }

    private string Friends(User caller)
    {
        List<string> rows = new List<string>();
        foreach (User user in _users.FindAll(delegate(User u) { return u.Fbuid != null; }))
        {
            rows.Add(Row(user, true, user == caller ? ",\"user\":\"1\"" : ""));
        }
        return "[" + string.Join(",", rows) + "]";
    }

    private List<User> Ranked()
    {
        List<User> list = new List<User>(_users);
        list.Sort(delegate(User a, User b) { return a.Best != b.Best ? b.Best.CompareTo(a.Best) : a.Id.CompareTo(b.Id); });
        return list;
    }

    private string Row(User user, bool friend, string extra)
    {
        string row = "{" + (friend ? "" : "\"userId\":\"" + user.Id + "\",") + "\"name\":" + Quote(user.Name) + ",\"score\":" + user.Best;
        if (user.Fbuid != null)
        {
            row += ",\"fbuid\":" + Quote(user.Fbuid);
        }
        return row + extra + "}";
    }

    private User NewUser()
    {
        User user = new User();
        user.Id = _users.Count + 1;
        user.Name = "OYUNCU " + user.Id;
        _users.Add(user);
        return user;
    }

    private static string Ok(string response)
    {
        return "{\"error\":0,\"response\":" + response + "}";
    }

    private static string Error(string message)
    {
        return "{\"error\":1,\"message\":" + Quote(message) + "}";
    }

    private static string Quote(string text)
    {
        return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
    }
}
