/*
 * Drives the main menu through the host with taps and the Escape key, then checks the button
 * tints, the loaded scene and the ad and Android calls that the stubs print.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	/// <summary>
	/// Clicked buttons show gray, and the tint goes back to white a short time later.
	/// </summary>
	static Color Tint(string button) => Host.Find(button).GetComponent<SpriteRenderer>().color;

	[Fact]
	public void PlayTintsTheButtonThenLoadsTheLevelSelection()
	{
		string output = Host.Start(false, "click Play");
		Assert.Contains("ads: Heyzap fetch interstitial default", output);
		Assert.Equal(Color.gray, Tint("Play"));
		Host.Type("wait 0.3");
		Assert.Equal(Color.white, Tint("Play"));
		// After 0.3 s the tint is back but the scene hasn't changed yet; the selection scene loads
		// by 0.6 s.
		Assert.Equal(0, Application.loadedLevel);
		Host.Type("wait 0.3");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void MoreExitAndBackCallTheAdServicesOnly()
	{
		string output = Host.Start(false, "click More", "click Exit", "key Escape");
		Assert.Equal(Color.gray, Tint("More"));
		Assert.Equal(Color.gray, Tint("Exit"));
		Assert.Contains("ads: open more apps link", output);
		Assert.Contains("ads: feedback mail asked, not sent", output);
		Assert.Contains("ads: AdMob show interstitial", output);
		// On the Linux platform no Android bridge call is made.
		Assert.DoesNotContain("android", output);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void OnAndroidBackReleasedShowsTheExitDialogMadeAtStart(int scene)
	{
		Host.Start(true);
		string output = Host.Type("scene " + scene);
		Assert.Contains("CreateExitDialog()", output);
		// The exit dialog is created when the scene loads but shows only once Escape is released.
		Assert.DoesNotContain("ShowExitDialog()", output);
		Assert.Contains("ShowExitDialog()", Host.Type("key Escape"));
	}
}
