/*
 * Two xUnit tests each run a scene file with an input file through Jobs.Play, then check the
 * returned text for an absent scene change, for sound order, and for two object state lines handed
 * to Jobs.InOrder.
 */
using Xunit;

/// <summary>
/// The rules that the stages rest on, where a fault would hide.
/// </summary>
public class Rules {

	[Fact]
	public void Scene1NextBeforeItShowsDoesNothingAndADragLetGoShortGoesBack () {
		string output = Jobs.Play ("scene1.txt", "scene1-rules.txt");
		Assert.DoesNotContain ("scene Scene2", output);
		Jobs.InOrder (output, "digger at 3 3 scale 1 1 rot 0 sprite on animator on", "digger at -1.05 -2.5 scale 1 1 rot 0 sprite on animator on");
	}

	[Fact]
	public void Scene8StepsOutOfOrderDoNothingAndAPacketLetGoShortGoesBack () {
		string output = Jobs.Play ("scene8.txt", "scene8-rules.txt");
		// IndexOf gives -1 for absent text, so this passes only if the click sound appears after
		// the first chips sound or the chips sound is absent; the output becomes the failure
		// message.
		Assert.True (output.IndexOf ("audio play clickSound") > output.IndexOf ("audio play chips-falling-sound"), output);
		Jobs.InOrder (output, "packet1 at 2 0 scale 1 1 rot 0 sprite on animator on", "packet1 at -0.04 -1 scale 1 1 rot 0 sprite on animator on");
	}
}
