using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The menu, each stage and the closing scene, played by the player stand-in on a script of its own in scripts/.
/// </summary>
public class Jobs {

	/// <summary>
	/// Runs the scripts through a new player and returns what it printed.
	/// </summary>
	internal static string Play (params string[] scripts) {
		StringWriter output = new StringWriter ();
		TextWriter console = Console.Out;
		// Every stub reports through Console.WriteLine, so swapping Console.Out captures the whole
		// run.
		Console.SetOut (output);
		try {
			Player player = new Player ();
			// All scripts of one call share this player. Layout lines defined by an earlier
			// script, such as menu.txt, therefore still apply to the scenes that later scripts
			// load. The paths are relative to the working directory.
			foreach (string script in scripts) player.Run (File.OpenText (Path.Combine ("scripts", script)));
		} finally {
			// This restores the real console even if a script throws, so later tests and runner
			// output are not swallowed.
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	/// <summary>
	/// Asserts that the output holds these lines in this order.
	/// </summary>
	internal static void InOrder (string output, params string[] lines) {
		// TrimEntries strips the "\r" that WriteLine leaves on Windows, so exact comparison still
		// matches.
		string[] printed = output.Split ('\n', StringSplitOptions.TrimEntries);
		int at = 0;
		foreach (string line in lines) {
			// The search starts just past the previous match. Unrelated lines may sit in between,
			// and a line expected twice (as in the Scene5 test) needs two separate printed
			// occurrences.
			at = Array.IndexOf (printed, line, at);
			Assert.True (at >= 0, "missing, or out of order: " + line + "\n" + output);
			at++;
		}
	}

	[Fact]
	public void MenuPlayLoadsScene1ThroughLoadingScene () {
		InOrder (Play ("menu.txt", "menu-play.txt"), "particles play Liberate_02 Butterfly", "scene LoadingScene", "scene Scene1");
	}

	[Fact]
	public void MenuRateUsOpensTheStorePageAndTapsBesideDoNothing () {
		string output = Play ("menu.txt", "menu-rate.txt");
		InOrder (output, "scene MainScene", "audio play clickSound", "particles play Liberate_02 Butterfly", "url https://play.google.com/store/apps/details?id=com.example.funapp&hl=en");
		// Exactly one line of the whole output may start with the click sound, so no other command
		// in the script may play it.
		Assert.Single (output.Split ('\n'), line => line.StartsWith ("audio play clickSound"));
	}

	[Fact]
	public void MenuMoreFunOpensTheDeveloperPage () {
		InOrder (Play ("menu.txt", "menu-more.txt"), "url https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}

	[Fact]
	public void LastSceneBikeMovesWhileHeldAndHomeGoesToTheMenu () {
		// The show lines use Player.Show's format with values rounded to two decimals. So
		// background at -2.1 and then -2.17 only shows movement of at least about 0.005.
		InOrder (Play ("last-scene.txt"), "audio play single clap", "audio stop single clap",
			"audio play bikeSound", "background at -2.1 0 scale 1 1 rot 0 sprite on animator on", "tyer at 0 0 scale 1 1 rot 210 sprite on animator on",
			"audio stop bikeSound", "background at -2.17 0 scale 1 1 rot 0 sprite on animator on", "scene LoadingScene", "scene MainScene");
	}

	[Fact]
	public void EscapeInAStageGoesToTheMenu () {
		// The second "scene MainScene" must follow "scene LastScene", so each escape is checked
		// separately.
		InOrder (Play ("escape.txt"), "scene Scene5", "scene MainScene", "bgSound at 0 0 scale 1 1 rot 0 sprite on animator on",
			"scene LastScene", "scene MainScene", "bgSound at 0 0 scale 1 1 rot 0 sprite on animator on");
	}

	[Fact]
	public void Scene1PlantingEndsInScene2 () {
		// Debug.Log lines carry the "log " prefix that the Debug stub adds.
		InOrder (Play ("scene1.txt", "scene1-planting.txt"), "log condition 1", "log condition 2", "particles play seedParticles", "particles play shower_particl1",
			"particles play Gud (2)", "particles play Gud (3)", "audio play time to decorate the plants", "audio play conveyer-belt",
			"log count val : 16", "p8 at 7.77 -1.52 scale 1 1 rot 0 sprite on animator on", "particles play Liberate_02 Butterfly", "scene Scene2");
	}

	[Fact]
	public void Scene2HarvestEndsInScene3 () {
		InOrder (Play ("scene2-harvest.txt"), "particles play Gud", "particles play Gud (1)", "audio play cart moving", "audio stop cart moving", "scene Scene3");
	}

	[Fact]
	public void Scene3WashingEndsInScene4ThroughLoadingScene () {
		InOrder (Play ("scene3-washing.txt"), "audio stop water-fall-sound", "audio stop water-fall-sound (1)", "audio stop water-fall-sound (2)",
			"particles play bubbles_particals", "audio play brush machineSound", "audio stop brush machineSound", "scene LoadingScene", "scene Scene4");
	}

	[Fact]
	public void Scene4PeelingEndsInScene5 () {
		InOrder (Play ("scene4-peeling.txt"), "log countProcess1", "log countProcess5", "particles play Gud", "scene Scene5");
	}

	[Fact]
	public void Scene5SlicingEndsInScene6 () {
		InOrder (Play ("scene5-slicing.txt"), "particles play Gud (1)", "audio play cuttingMachineSound", "audio stop cuttingMachineSound",
			"particles play Gud (1)", "audio play cuttingMachineSound", "audio stop cuttingMachineSound", "scene Scene6");
	}

	[Fact]
	public void Scene6SeasoningEndsInScene7ThroughLoadingScene () {
		InOrder (Play ("scene6-seasoning.txt"), "particles play Steam", "particles play saltParticles", "particles play black-paperParticles",
			"particles stop Steam", "particles stop saltParticles", "particles stop black-paperParticles", "scene LoadingScene", "scene Scene7");
	}

	[Fact]
	public void Scene7FryingEndsInScene8 () {
		InOrder (Play ("scene7-frying.txt"), "audio play water-fall-sound", "audio stop water-fall-sound", "audio play fryingSound", "audio stop fryingSound", "scene Scene8");
	}

	[Fact]
	public void Scene8PackingEndsInLastScene () {
		InOrder (Play ("scene8.txt", "scene8-packing.txt"), "log countProcess1", "particles play Gud", "log countProcess2", "particles play Gud (1)",
			"log countProcess3", "particles play Gud (2)", "scene LastScene");
	}
}
