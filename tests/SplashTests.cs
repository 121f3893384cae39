/*
 * After SplashBtn, the splash stays up through 322 frames with its bar at 0.9. On frame 323 the
 * bar fills and the main menu opens.
 */
using UnityEngine.UI;
using Xunit;

public class SplashTests : SceneTest
{
	[Fact]
	public void SplashFillsTheBarThenOpensTheMainMenu ()
	{
		Image bar = (Image)Find ("filedbar");
		Host.Type ("SplashBtn");
		for (int frame = 1; frame < 323; frame++)
			Host.Frame ();
		Assert.Equal ("splash", Host.sceneName);
		Assert.Equal (0.9f, bar.fillAmount, 3);
		Host.Frame ();
		Assert.Equal (1f, bar.fillAmount, 3);
		Assert.Equal ("main menu", Host.sceneName);
	}
}
