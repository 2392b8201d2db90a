using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each job of the plan, played by the player stand-in on a script of its own in scripts/.
/// </summary>
public class Jobs {

	/// <summary>
	/// Runs the scripts through a new player and returns what it printed.
	/// </summary>
	public static string Play (params string[] scripts) {
		StringWriter output = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (output);
		try {
			Player player = new Player ();
			foreach (string script in scripts) player.Run (File.OpenText (Path.Combine ("scripts", script)));
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	/// <summary>
	/// Asserts that the output holds these lines in this order.
	/// </summary>
	public static void InOrder (string output, params string[] lines) {
		string[] printed = output.Split ('\n', StringSplitOptions.TrimEntries);
		int at = 0;
		foreach (string line in lines) {
			at = Array.IndexOf (printed, line, at);
			Assert.True (at >= 0, "missing, or out of order: " + line + "\n" + output);
			at++;
		}
	}

	[Fact]
	public void J1_MenuPlayLoadsScene1ThroughLoadingScene () {
		InOrder (Play ("J1-menu-play.txt"), "particles play Liberate_02 Butterfly", "scene LoadingScene", "scene Scene1");
	}
}
