// Plays the game as a player would: example/'s start, fed typed commands, read from its output.
using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play {
	public const string Race = "click onPlayClick; run 40; click onSelectPlayClick; run 330";
	static readonly string PrefsFile = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

	/// <summary>A new player with these saved PlayerPrefs lines.</summary>
	public static void Saved(string prefs = "") => File.WriteAllText(PrefsFile, prefs.Replace("; ", "\n"));

	public static string Prefs => File.ReadAllText(PrefsFile);

	/// <summary>Starts the game, types the commands (separated by "; ") and returns all it printed.</summary>
	public static string Run(string commands, string flag = "") {
		ProcessStartInfo start = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "example.dll")}\" {flag}") {
			RedirectStandardInput = true, RedirectStandardOutput = true };
		using Process game = Process.Start(start);
		game.StandardInput.Write(commands.Replace("; ", "\n") + "\nquit\n");
		game.StandardInput.Close();
		string output = game.StandardOutput.ReadToEnd();
		game.WaitForExit();
		Assert.DoesNotContain("Exception", output);
		return output;
	}

	/// <summary>What each "show" printed, in order.</summary>
	public static string[] Screens(string output) => Regex.Split(output, "^UI$", RegexOptions.Multiline).Skip(1).ToArray();

	/// <summary>The x, y, z of each "where NAME" answer, in order.</summary>
	public static float[][] Where(string output, string name) => Regex.Matches(output, "^" + Regex.Escape(name) + @" \(([-\d.]+), ([-\d.]+), ([-\d.]+)\)", RegexOptions.Multiline)
		.Select(m => new[] { 1, 2, 3 }.Select(i => float.Parse(m.Groups[i].Value, CultureInfo.InvariantCulture)).ToArray()).ToArray();

	public static string[] Lines(string output, string start) => output.Split('\n').Where(l => l.StartsWith(start)).ToArray();

	public static int Count(string output, string line) => Regex.Matches(output, "^" + Regex.Escape(line) + "$", RegexOptions.Multiline).Count;

	public static int Number(string screen, string label) => int.Parse(Regex.Match(screen, label + @": x?(\d+)").Groups[1].Value);
}
