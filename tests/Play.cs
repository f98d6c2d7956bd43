// Runs the game as the example does, from a prefs file and typed commands, and keeps what it printed.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	static readonly int responder = Respond();

	/// <summary>Launches with these saved prefs ("key type value" a line); online, the internet check reaches a responder here.</summary>
	public Play(string prefs = "", string device = "en-US", bool online = false)
	{
		CultureInfo.CurrentUICulture = new CultureInfo(device);
		Console.SetOut(output);
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + (online ? responder : 1));
		File.WriteAllLines(Game.PrefsFile, prefs.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => string.Join("\t", l.Trim().Split(' ', 3))));
		Game.Start(Game.PrefsFile);
	}

	/// <summary>Launched and past the loading scene, in the Garage.</summary>
	public static Play Garage(string prefs = "", bool online = false)
	{
		Play play = new Play(prefs, "en-US", online);
		play.Run("frames 12");
		return play;
	}

	/// <summary>From the Garage into a race scene: the mode buttons, then the map.</summary>
	public static Play Race(string map, string prefs = "", params string[] modes)
	{
		Play play = Garage(prefs);
		play.Run(modes.Select(m => "call MenuScript." + m).Concat(new[] { map == "DriftArena" ? "call MenuScript.DriftMode" : "call MenuScript.OpenScene " + map, "frames 3" }).ToArray());
		Assert.StartsWith(map, Application.loadedLevelName);
		return play;
	}

	/// <summary>Quits and launches again from the saved prefs.</summary>
	public void Relaunch()
	{
		Run("quit");
		Game.Start(Game.PrefsFile);
		Run("frames 12");
	}

	/// <summary>Runs the commands and returns what they printed.</summary>
	public string Run(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string c in commands) Game.Run(c);
		return output.ToString().Substring(from);
	}

	public string Get(string path) { return Run("get " + path).Trim(); }
	public string All { get { return output.ToString(); } }

	public void Dispose()
	{
		Console.SetOut(console);
		CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
		Assert.DoesNotContain("Exception", All);
		Assert.DoesNotContain("command failed", All);
	}

	// A web server on this machine that answers every request with 200, standing in for the internet.
	static int Respond()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		Task.Run(async () =>
		{
			while (true)
			{
				using TcpClient client = await listener.AcceptTcpClientAsync();
				NetworkStream stream = client.GetStream();
				await stream.ReadAsync(new byte[4096]);
				await stream.WriteAsync("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"u8.ToArray());
			}
		});
		return ((IPEndPoint)listener.LocalEndpoint).Port;
	}
}
