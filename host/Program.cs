// The start example: does the host's part that Unity does for the game, and no more. It puts
// AppController on a GameObject, points it at the server, runs frames in real time and reads
// `tap NAME`, `wait SECONDS`, `screen` and `quit` from standard input.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public class Program
{
	public static void Main(string[] args)
	{
		string baseUrl = args[0].TrimEnd('/') + "/";
		if (args.Length > 1)
		{
			Engine.DataPath = args[1];
		}
		Engine.UrlMap["https://graph.facebook.com/"] = baseUrl + "graph/";

		GameObject main = new GameObject("Main");
		main.AddComponent<AppController>().BaseUrl = baseUrl;

		BlockingCollection<string> commands = new BlockingCollection<string>();
		Thread reader = new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				commands.Add(line.Trim());
			}
			commands.Add("quit");
		});
		reader.IsBackground = true;
		reader.Start();

		Stopwatch clock = Stopwatch.StartNew();
		double frameTime = 0;
		double waitUntil = 0;
		while (true)
		{
			string command;
			if (clock.Elapsed.TotalSeconds >= waitUntil && commands.TryTake(out command))
			{
				if (command == "quit")
				{
					return;
				}
				if (command == "screen")
				{
					Console.Write(Engine.Describe());
				}
				else if (command.StartsWith("tap "))
				{
					string name = command.Substring(4);
					Console.WriteLine(Engine.Tap(name) ? "tapped " + name : "nothing to tap: " + name);
				}
				else if (command.StartsWith("wait "))
				{
					waitUntil = clock.Elapsed.TotalSeconds + double.Parse(command.Substring(5), System.Globalization.CultureInfo.InvariantCulture);
				}
				else if (command.Length > 0)
				{
					Console.WriteLine("commands: tap NAME, wait SECONDS, screen, quit");
				}
			}

			float step = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
			Engine.Step(step);
			frameTime += step;
			double ahead = frameTime - clock.Elapsed.TotalSeconds;
			if (ahead > 0)
			{
				Thread.Sleep(TimeSpan.FromSeconds(ahead));
			}
		}
	}
}
