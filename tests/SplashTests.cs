using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SplashTests
{
	[Fact]
	public void SplashFillsTheBarThenAsksForTheMainMenu ()
	{
		Engine.Clear ();
		Application.levelAsked = -1;
		SplashScript splash = new SplashScript { filedbar = new Image ("filedbar") { fillAmount = 0 } };
		splash.SplashBtn ();
		for (int frame = 1; frame < 324; frame++)
			Engine.Frame ();
		Assert.Equal (-1, Application.levelAsked);
		Engine.Frame ();
		Assert.Equal (1f, splash.filedbar.fillAmount, 3);
		Assert.Equal (1, Application.levelAsked);
	}
}
