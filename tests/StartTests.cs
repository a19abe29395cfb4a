/*
 * Checks the logo scene's timing: the text logo starts hidden, shows after 1.1 simulated seconds
 * with its tween aimed at the target point, and another 1.1 seconds later the scene becomes
 * MainPlay.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests {
	[Fact]
	public void Job01_LogoPlaysItsTextTweenThenLoadsMainPlay() {
		// start: false skips Restart, so Scenes.Start does not run and only the Logo scene is
		// loaded.
		using (new World(start: false)) {
			Host.Reset();
			Scenes.Register();
			Host.LoadScene("Logo");
			LogoController logo = World.Get<LogoController>("LogoController");
			Assert.False(logo.textLogo.activeSelf);
			Host.Wait(1.1f);
			Assert.True(logo.textLogo.activeSelf);
			Assert.Equal(logo.toPoint.transform.localPosition, logo.textLogo.GetComponent<TweenPosition>().to);
			Assert.Equal("Logo", Host.CurrentScene);
			Host.Wait(1.1f);
			Assert.Equal("MainPlay", Host.CurrentScene);
		}
	}
}
