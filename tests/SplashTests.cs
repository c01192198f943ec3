using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SplashTests {
	[Fact]
	public void SplashLoadsTheMenuThreeSecondsAfterItStarts () {
		Host.Reset();
		new GameObject("Splash").AddComponent<Splashs>();
		Host.Frame(0.1f);
		Host.Frame(2.9f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Frame(0.2f);
		Assert.Equal(1, Application.loadedLevel);
	}
}
