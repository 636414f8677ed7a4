/*
 * Runs a first launch, from the naming prompt to entering a name and then tapping food three times
 * for 3 food, with the name saved to PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstLaunchNamesTheRulerAndTheGameTicks()
	{
		Play p = new Play();
		Assert.Contains("Would you kindly tell me your name?", p.Output.ToString());
		p.Do("yes", "type Ada", "yes", "wait 2");
		Assert.Contains("We are famished", p.Output.ToString());
		p.Do("yes", "increment food", "increment food", "increment food", "wait 2");
		Assert.Equal(3, p.Owned("food"));
		Assert.Equal("Ada", PlayerPrefs.GetString("RulerName"));
	}
}
