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
	internal static string Play (params string[] scripts) {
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
	internal static void InOrder (string output, params string[] lines) {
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
		InOrder (Play ("menu.txt", "J1-menu-play.txt"), "particles play Liberate_02 Butterfly", "scene LoadingScene", "scene Scene1");
	}

	[Fact]
	public void J2_MenuRateUsOpensTheStorePageAndTapsBesideDoNothing () {
		string output = Play ("menu.txt", "J2-menu-rate.txt");
		InOrder (output, "scene MainScene", "audio play clickSound", "particles play Liberate_02 Butterfly", "url https://play.google.com/store/apps/details?id=com.example.funapp&hl=en");
		Assert.Single (output.Split ('\n'), line => line.StartsWith ("audio play clickSound"));
	}

	[Fact]
	public void J3_MenuMoreFunOpensTheDeveloperPage () {
		InOrder (Play ("menu.txt", "J3-menu-more.txt"), "url https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}

	[Fact]
	public void J12_LastSceneBikeMovesWhileHeldAndHomeGoesToTheMenu () {
		InOrder (Play ("J12-last-scene.txt"), "audio play single clap", "audio stop single clap",
			"audio play bikeSound", "background at -2.1 0 scale 1 1 rot 0 sprite on animator on", "tyer at 0 0 scale 1 1 rot 210 sprite on animator on",
			"audio stop bikeSound", "background at -2.17 0 scale 1 1 rot 0 sprite on animator on", "scene LoadingScene", "scene MainScene");
	}

	[Fact]
	public void J13_EscapeInAStageGoesToTheMenu () {
		InOrder (Play ("J13-escape.txt"), "scene Scene5", "scene MainScene", "bgSound at 0 0 scale 1 1 rot 0 sprite on animator on",
			"scene LastScene", "scene MainScene", "bgSound at 0 0 scale 1 1 rot 0 sprite on animator on");
	}

	[Fact]
	public void J4_Scene1PlantingEndsInScene2 () {
		InOrder (Play ("scene1.txt", "J4-scene1.txt"), "log condition 1", "log condition 2", "particles play seedParticles", "particles play shower_particl1",
			"particles play Gud (2)", "particles play Gud (3)", "audio play time to decorate the plants", "audio play conveyer-belt",
			"log count val : 16", "p8 at 7.77 -1.52 scale 1 1 rot 0 sprite on animator on", "particles play Liberate_02 Butterfly", "scene Scene2");
	}

	[Fact]
	public void J5_Scene2HarvestEndsInScene3 () {
		InOrder (Play ("J5-scene2.txt"), "particles play Gud", "particles play Gud (1)", "audio play cart moving", "audio stop cart moving", "scene Scene3");
	}

	[Fact]
	public void J6_Scene3WashingEndsInScene4ThroughLoadingScene () {
		InOrder (Play ("J6-scene3.txt"), "audio stop water-fall-sound", "audio stop water-fall-sound (1)", "audio stop water-fall-sound (2)",
			"particles play bubbles_particals", "audio play brush machineSound", "audio stop brush machineSound", "scene LoadingScene", "scene Scene4");
	}

	[Fact]
	public void J7_Scene4PeelingEndsInScene5 () {
		InOrder (Play ("J7-scene4.txt"), "log countProcess1", "log countProcess5", "particles play Gud", "scene Scene5");
	}

	[Fact]
	public void J8_Scene5SlicingEndsInScene6 () {
		InOrder (Play ("J8-scene5.txt"), "particles play Gud (1)", "audio play cuttingMachineSound", "audio stop cuttingMachineSound",
			"particles play Gud (1)", "audio play cuttingMachineSound", "audio stop cuttingMachineSound", "scene Scene6");
	}

	[Fact]
	public void J9_Scene6SeasoningEndsInScene7ThroughLoadingScene () {
		InOrder (Play ("J9-scene6.txt"), "particles play Steam", "particles play saltParticles", "particles play black-paperParticles",
			"particles stop Steam", "particles stop saltParticles", "particles stop black-paperParticles", "scene LoadingScene", "scene Scene7");
	}

	[Fact]
	public void J10_Scene7FryingEndsInScene8 () {
		InOrder (Play ("J10-scene7.txt"), "audio play water-fall-sound", "audio stop water-fall-sound", "audio play fryingSound", "audio stop fryingSound", "scene Scene8");
	}

	[Fact]
	public void J11_Scene8PackingEndsInLastScene () {
		InOrder (Play ("scene8.txt", "J11-scene8.txt"), "log countProcess1", "particles play Gud", "log countProcess2", "particles play Gud (1)",
			"log countProcess3", "particles play Gud (2)", "scene LastScene");
	}
}
