/*
 * Checks the table's visual and sound effects, prompt removal and background cycling, all from the
 * printed output.
 */
using UnityEngine;
using Xunit;

public class EffectTests
{
	[Fact]
	public void CardOnAFoundationFiresTheScoreOncePerCard ()
	{
		Scene.Start ("wait 1");
		Scene.Lay ("", "AH", "2H", "3S");

		string output = Scene.Do ("click AH", "wait 0.5", "click 3S", "wait 0.5", "click 2H", "wait 0.5");
		// AH and 2H reach the foundation and 3S stays, so two triggers split the output into three
		// parts.
		Assert.Equal (3, output.Split ("FlyingScore animator trigger ScoreTrigger").Length);
	}

	[Fact]
	public void FlyingCardEmitsParticlesUntilItsAnimatorReachesTheEndState ()
	{
		string output = Scene.Start ("wait 1");
		Assert.Contains ("sound drawOneCard at volume 0.2", output);
		Assert.Contains ("10 particles emitted", output);

		// Once the flying card's animator is in End, later waits emit no particles.
		Scene.Do ("play FlyingCard End", "wait 0.2");
		Assert.DoesNotContain ("particles", Scene.Do ("wait 1"));
		Assert.Contains ("sound drawOneCard", Scene.Do ("send FlyingCard PlaySound"));
	}

	[Fact]
	public void ChangingToAListedStateDestroysThePrompt ()
	{
		Scene.Start ();
		UIManager.Instance.ChangeState (UIState.GAME);
		Assert.NotNull (GameObject.Find ("Prompt"));
		// With the state set to GAME, pressing H destroys the prompt.
		Assert.Contains ("Prompt destroyed", Scene.Do ("key H"));
		Assert.Null (GameObject.Find ("Prompt"));
	}

	[Fact]
	public void LeavingThePromptAnimationStateDestroysThePrompt ()
	{
		Assert.Contains ("Prompt destroyed", Scene.Start ("play Prompt Closed"));
	}

	[Fact]
	public void BackgroundClicksCycleAndWrap ()
	{
		Assert.Contains ("BackgroundName text: Green", Scene.Start ("wait 0.1"));
		string output = Scene.Do ("click Background1", "click Background2", "click Background3");
		// Across three clicks the name reaches Blue and wraps back to Green.
		Assert.Contains ("BackgroundName text: Blue\nBackground2 shown", output);
		Assert.Contains ("BackgroundName text: Green\nBackground1 shown", output);
	}
}
