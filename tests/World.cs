using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Loader;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Test helper: a clean world for each test. The game and its stand-ins load anew in their own
/// AssemblyLoadContext, so every static starts fresh; the server stand-in runs on a free loopback
/// port; persistentDataPath is a new folder; frames are stepped 1/30 s at a time.
/// </summary>
public class World : IDisposable
{
    public const float Frame = 1f / 30;
    public readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    public readonly string BaseUrl;
    public GameServer Server;
    private readonly int _port;
    private readonly StringWriter _log = new StringWriter();
    private readonly TextWriter _console = Console.Out;
    private Assembly _stubs;
    private Assembly _game;
    private object _app;

    private class Context : AssemblyLoadContext
    {
        protected override Assembly Load(AssemblyName name)
        {
            if (name.Name == "Game" || name.Name == "Stubs")
            {
                return LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll"));
            }
            return null;
        }
    }

    public World(bool serve = true)
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        _port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        BaseUrl = "http://127.0.0.1:" + _port + "/";
        Console.SetOut(_log);
        if (serve)
        {
            Serve();
        }
    }

    public void Serve()
    {
        Server = new GameServer(_port);
        Server.Start();
    }

    /// <summary>
    /// A new start of the game (a later start when the data folder is kept), with PlayerPrefs
    /// given as key, value pairs set before AppController starts.
    /// </summary>
    public World Start(params string[] prefs)
    {
        Context context = new Context();
        _stubs = context.LoadFromAssemblyName(new AssemblyName("Stubs"));
        _game = context.LoadFromAssemblyName(new AssemblyName("Game"));
        Set("UnityEngine.Engine", "DataPath", DataPath);
        ((Dictionary<string, string>)Get("UnityEngine.Engine", "UrlMap"))["https://graph.facebook.com/"] = BaseUrl + "graph/";
        for (int i = 0; i < prefs.Length; i += 2)
        {
            Call("UnityEngine.PlayerPrefs", "SetString", prefs[i], prefs[i + 1]);
        }
        object main = Activator.CreateInstance(_stubs.GetType("UnityEngine.GameObject"), "Main");
        _app = main.GetType().GetMethod("AddComponent", System.Type.EmptyTypes).MakeGenericMethod(_game.GetType("AppController")).Invoke(main, null);
        _app.GetType().GetField("BaseUrl").SetValue(_app, BaseUrl);
        return this;
    }

    public System.Type Type(string name)
    {
        return _game.GetType(name) ?? _stubs.GetType(name);
    }

    public object Get(string type, string member)
    {
        return Member(Type(type), null, member);
    }

    public object Get(object target, string member)
    {
        return Member(target.GetType(), target, member);
    }

    private static object Member(System.Type type, object target, string member)
    {
        BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance | BindingFlags.FlattenHierarchy;
        for (; type != null; type = type.BaseType)
        {
            FieldInfo field = type.GetField(member, flags);
            if (field != null)
            {
                return field.GetValue(target);
            }
            PropertyInfo property = type.GetProperty(member, flags);
            if (property != null)
            {
                return property.GetValue(target);
            }
        }
        throw new MissingMemberException(member);
    }

    public void Set(string type, string member, object value)
    {
        Type(type).GetField(member).SetValue(null, value);
    }

    public object Call(string type, string method, params object[] args)
    {
        return Type(type).GetMethod(method, BindingFlags.Public | BindingFlags.Static).Invoke(null, args);
    }

    /// <summary>
    /// AppController's own member, as "UserId" or "Token".
    /// </summary>
    public object App(string member)
    {
        return Get(_app, member);
    }

    public void SetState(string state, params object[] data)
    {
        _app.GetType().GetMethod("SetState").Invoke(_app, new object[] { state, data });
    }

    public string Log
    {
        get { return _log.ToString(); }
    }

    public string Screen
    {
        get { return (string)Call("UnityEngine.Engine", "Describe"); }
    }

    /// <summary>
    /// The topmost layer's lines only.
    /// </summary>
    public string Top
    {
        get
        {
            string screen = Screen;
            return screen.Substring(screen.LastIndexOf("\n[", StringComparison.Ordinal) + 1);
        }
    }

    public void Step()
    {
        Call("UnityEngine.Engine", "Step", Frame);
    }

    /// <summary>
    /// Steps frames for this much game time, giving the network a moment each frame.
    /// </summary>
    public void Run(float seconds)
    {
        for (float time = 0; time < seconds; time += Frame)
        {
            Step();
            Thread.Sleep(1);
        }
    }

    /// <summary>
    /// Fails once both this much game time and 20 s of real time have passed.
    /// </summary>
    public void Until(Func<bool> condition, string what, float seconds = 30)
    {
        System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        for (float time = 0; !condition(); time += Frame)
        {
            Assert.True(time < seconds || clock.Elapsed.TotalSeconds < 20, "never came: " + what + "\n" + Screen + "\n" + Log);
            Step();
            Thread.Sleep(1);
        }
    }

    public void Until(string text, float seconds = 30)
    {
        Until(() => Screen.Contains(text), text, seconds);
    }

    public void Tap(string name)
    {
        Assert.True((bool)Call("UnityEngine.Engine", "Tap", name), "nothing to tap: " + name + "\n" + Screen);
    }

    /// <summary>
    /// Waits until a clip not yet answered stops at its pause point: the loader has given way, the
    /// replay button shows and both answer buttons are yellow.
    /// </summary>
    public void Paused()
    {
        Until(() => Top.StartsWith("[general]") && !Top.Contains("  Loader") && Top.Contains("  StartButton") && Top.Split("YellowButton").Length == 3, "the clip's pause point");
    }

    /// <summary>
    /// The clips come in the server's order: 1 goal, 2 miss, 3 goal, 4 miss.
    /// </summary>
    public static string RightAnswer(int clip)
    {
        return clip % 2 == 1 ? "GOL OLUR" : "KAÇIRIR";
    }

    public static string WrongAnswer(int clip)
    {
        return clip % 2 == 1 ? "KAÇIRIR" : "GOL OLUR";
    }

    /// <summary>
    /// From the splash: starts a round once the intro lets the start button answer.
    /// </summary>
    public void Play()
    {
        Until(() => Log.Contains("\"videos\""), "login");
        Run(2);
        Tap("StartButton");
        Paused();
    }

    public void Answer(string answer)
    {
        Paused();
        Tap(answer);
        Run(0.2f);
    }

    /// <summary>
    /// From a round's first clip: three misses, up to the extra-life popup.
    /// </summary>
    public void OutOfLives()
    {
        for (int clip = 1; clip <= 3; clip++)
        {
            Answer(WrongAnswer(clip));
        }
        Until("HAKKIN BİTTİ");
    }

    public string Api(string query)
    {
        using (HttpClient client = new HttpClient())
        {
            return client.GetStringAsync(BaseUrl + "api4.php?" + query).Result;
        }
    }

    /// <summary>
    /// The local y of the popup's score board row or bar that shows this line, as Screen prints it.
    /// </summary>
    public float RowY(string line)
    {
        object layouts = Get("LayoutSystem", "Instance");
        object popup = layouts.GetType().GetMethod("GetLayout", 0, new[] { typeof(string) }).Invoke(layouts, new object[] { "popup" });
        MethodInfo lines = Type("UnityEngine.Engine").GetMethod("Lines", BindingFlags.NonPublic | BindingFlags.Static);
        foreach (object row in (IEnumerable)Get(Get(popup, "_contentContainer"), "_children"))
        {
            if (((List<string>)lines.Invoke(null, new[] { Get(row, "gameObject") })).Contains("  " + line))
            {
                return (float)Get(Get(row, "localPosition"), "y");
            }
        }
        throw new Xunit.Sdk.XunitException("no row shows " + line + "\n" + Screen);
    }

    public List<object> FacebookEvents()
    {
        List<object> events = new List<object>();
        foreach (object e in (IEnumerable)Get("Facebook.Unity.FacebookStandIn", "Events"))
        {
            events.Add(e);
        }
        return events;
    }

    public void Dispose()
    {
        Console.SetOut(_console);
        if (Server != null)
        {
            Server.Stop();
        }
        if (Directory.Exists(DataPath))
        {
            Directory.Delete(DataPath, true);
        }
    }
}
