/*
 * Checks the level intros end to end through the host. Each test opens a build scene, advances
 * game time with wait lines or taps, then reads the objects' state straight from Player.objects.
 * Frames are 1/60 s of game time, so a check made 0.1 s before an intro's length and another 0.2 s
 * later pins down when it ends.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Finds inactive objects as well, and throws if no object has that name.
	/// </summary>
	static T Get<T>(string name) => Host.Find(name).GetComponent<T>();

	// The state that every intro, and the skip, ends in.
	static void AssertIntroEnded(bool ended)
	{
		// Md showing, Skip and fake hidden, TimeController on and the camera looking at Md
		// together mark the end of an intro.
		Assert.Equal(ended, Host.Find("Md").activeSelf);
		Assert.Equal(!ended, Host.Find("Skip").activeSelf);
		Assert.Equal(!ended, Host.Find("fake").activeSelf);
		Assert.Equal(ended, Get<TimeController>("Main Camera").enabled);
		Assert.Equal(ended, Get<LookAtTarget>("Main Camera").target == Host.Find("Md").transform);
	}

	[Fact]
	public void TheCarIntroStopsTheCarRetargetsThenHandsOver()
	{
		Host.Open(4);
		var car = Host.Find("ene1").transform;
		Host.Type("wait 0.5");
		// At 5 units a second, half a second moves the car to about z = 2.5.
		Assert.InRange(car.position.z, 2f, 3f);
		// At 360 degrees a second the tyre turns about 180 degrees about x in half a second, and
		// the quaternion's x is sin(90°) = 1.
		Assert.InRange(Host.Find("tyre4").transform.rotation.x, .9f, 1f);
		Host.Type("wait 4.1");
		Assert.Equal(Host.Find("ene3").transform, Get<LookAtTarget>("Main Camera").target);
		Assert.False(Get<CharterScript1>("ene1").enabled || Get<tyrerotate>("tyre4").enabled || Get<AudioSource>("ene1").enabled);
		Assert.True(Host.Find("ene2").activeSelf && Host.Find("ene3").activeSelf);
		float z = car.position.z;
		Host.Type("wait 1.8");
		// An unchanged z shows that the car has stopped for good.
		Assert.Equal(z, car.position.z);
		AssertIntroEnded(false);
		Host.Type("wait 0.2");
		AssertIntroEnded(true);
	}

	[Theory]
	[InlineData(3, 2, "ene1", null)]
	[InlineData(5, 3.3f, "ene1", "death")]
	[InlineData(6, 6.5f, "ene3", "death")]
	[InlineData(7, 4, "ene1", "death")]
	[InlineData(8, 4, "ene2", "idle")]
	[InlineData(9, 4, "ene2", "idle")]
	[InlineData(10, 2, "ene1", null)]
	[InlineData(11, 5, "ene4", "idle")]
	[InlineData(12, 5, "ene1", null)]
	public void EachLevelPlaysItsOwnIntroThenHandsOver(int scene, float seconds, string ene, string animation)
	{
		Host.Open(scene);
		Host.Type($"wait {seconds - .1f}");
		AssertIntroEnded(false);
		Host.Type("wait 0.2");
		AssertIntroEnded(true);
		// A null animation means nothing was cross-faded on that enemy.
		Assert.Equal(animation, Get<Animation>(ene).playing);
		Assert.True(Host.Find(ene).activeSelf);
	}

	[Fact]
	public void SkipEndsTheIntroAtOnceAndNothingLaterRuns()
	{
		Host.Open(7);
		Host.Type("wait 0.7", "click fake");
		// A tap on fake leaves the intro running; only Skip ends it.
		AssertIntroEnded(false);
		Host.Type("click Skip");
		AssertIntroEnded(true);
		Host.Type("wait 5");
		Assert.Equal("react", Get<Animation>("ene1").playing);
	}

	[Fact]
	public void TheMissionTextTypesOneWordAtATimeThenHides()
	{
		Host.Open(4);
		Assert.Contains("sound typewriter", Host.Type("wait 0.15"));
		Assert.Equal("Criminal", Get<TextMesh>("MissionText").text);
		string output = Host.Type("wait 0.6");
		Assert.Equal("Members ", Get<TextMesh>("MissionText").text);
		// Seven pieces mean six typewriter sounds in those 0.6 s.
		Assert.Equal(7, output.Split("sound typewriter").Length);
		Host.Type("wait 2");
		Assert.True(Host.Find("MissionText").activeSelf);
		Host.Type("wait 0.1");
		Assert.False(Host.Find("MissionText").activeSelf);
	}

	[Fact]
	public void TheCameraAndMdTurnTowardTheirTargetsALittleEachFrame()
	{
		Host.Open(3);
		var cam = Host.Find("Main Camera").transform;
		var md = Host.Find("Md").transform;
		var ene1 = Host.Find("ene1").transform;
		// After the first frame the camera has turned only 10 to 20 percent of the way toward
		// ene1.
		Assert.InRange(cam.rotation.y / Quaternion.LookRotation(ene1.position - cam.position).y, .1f, .2f);
		Host.Type("wait 3");
		Assert.Equal(Quaternion.LookRotation(md.position - cam.position).x, cam.rotation.x, 3);
		Assert.Equal(Quaternion.LookRotation(ene1.position - md.position).y, md.rotation.y, 3);
	}

	[Fact]
	public void ALookerOnTopOfItsTargetKeepsItsRotation()
	{
		Host.Open(3);
		Host.Type("click Skip", "wait 0.2");
		var cam = Host.Find("Main Camera").transform;
		var md = Host.Find("Md").transform;
		// Each looker is put on its target, so the direction it would look along is zero.
		md.position = Host.Find("ene1").transform.position;
		cam.position = md.position;
		var turns = (cam.rotation, md.rotation);
		Host.Type("wait 0.5");
		Assert.Equal(turns, (cam.rotation, md.rotation));
	}
}
