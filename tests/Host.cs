// Runs the game through the host as a fresh process (the game keeps its state in static fields),
// with a command script on stdin and a PlayerPrefs file of its own, and returns what it printed.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

static class Host
{
	public static string NewPrefs() { return Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt"); }

	public static string Run(string script, string prefs = null, params string[] options)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
		foreach (string o in new[] { "--prefs", prefs ?? NewPrefs(), "--seed", "1" }.Concat(options)) start.ArgumentList.Add(o);
		using (Process p = Process.Start(start))
		{
			p.StandardInput.Write(script.Replace("\r", ""));
			p.StandardInput.Close();
			string output = p.StandardOutput.ReadToEnd();
			Assert.True(p.WaitForExit(600000), "the host did not end");
			Assert.DoesNotContain("ERROR:", output);
			Assert.DoesNotContain("nothing drawn or shown is called", output);
			return output;
		}
	}

	// The "screen" listing that follows the n-th "> screen" command of a transcript.
	public static string Screen(string output, int n = 0)
	{
		string[] parts = output.Split("> screen\n");
		return parts[n + 1].Split("\n> ")[0];
	}

	// The rect of the control drawn with that label in a screen listing: x, y, width, height.
	public static float[] Rect(string screen, string label)
	{
		Match m = Regex.Match(screen, @"\[(\S+) (\S+) (\S+) (\S+)\] " + Regex.Escape(label) + "(\n| \\()");
		Assert.True(m.Success, label + " is not on the screen:\n" + screen);
		return Enumerable.Range(1, 4).Select(i => float.Parse(m.Groups[i].Value)).ToArray();
	}
}
