/*
 * Checks that Splash gives way to Taxi Selection between 3.4 and 3.6 seconds after it starts.
 */
using Xunit;

public class SplashTests : Play
{
	[Fact]
	public void SplashOpensTaxiSelectionAfterThreeAndAHalfSeconds()
	{
		Start("Splash");
		Run("wait 3.4");
		Assert.Equal("Splash", Scene);
		Run("wait 0.2");
		Assert.Equal("Taxi Selection", Scene);
	}
}
