using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SplashTests {
	[Fact]
	public void SplashLoadsTheMenuThreeSecondsAfterItStarts () {
		Host.Reset();
		Host.build = Scenes.Build;
		SceneManager.LoadScene(0);
		Host.Frame(0.1f);
		Host.Frame(0.1f);
		Host.Frame(2.9f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Frame(0.2f);
		Assert.Equal(1, Application.loadedLevel);
	}
}
