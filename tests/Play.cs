// Runs the game as the example does, from a prefs file and typed commands, and keeps what it printed.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	readonly string folder = Directory.CreateTempSubdirectory().FullName;

	/// <summary>Launches with these saved prefs ("key type value" a line), then runs the commands.</summary>
	public Play(string prefs = "", string ui = "en-US", params string[] commands)
	{
		CultureInfo.CurrentUICulture = new CultureInfo(ui);
		Console.SetOut(output);
		Directory.SetCurrentDirectory(folder);
		File.WriteAllLines(Game.PrefsFile, prefs.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => string.Join("\t", l.Trim().Split(' ', 3))));
		Game.Start(Game.PrefsFile);
		Run(commands);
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
		CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
		Assert.DoesNotContain("Exception", All);
	}
}
