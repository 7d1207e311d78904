/*
 * Drives the Levels and LevelSelection scenes through the host, with the unlocked count set in
 * PlayerPrefs before each one, and checks which locks show, which taps load a level and how the
 * locked-level dialogue blocks taps.
 */
using UnityEngine;
using Xunit;

public class SelectionTests
{
	static void Open(int scene, int unlocked)
	{
		// Clears any count left by earlier tests, which share the static preferences.
		PlayerPrefs.DeleteAll();
		// With 0, the key stays unset, as on a first run.
		if (unlocked > 0) PlayerPrefs.SetInt("levels", unlocked);
		Host.Open(scene);
	}

	[Fact]
	public void LevelsOpensTheUnlockedLevelsAndLoadsTheTappedOne()
	{
		Open(1, 3);
		Assert.True(Host.Find("Level3").GetComponent<BoxCollider>().enabled);
		Assert.False(Host.Find("Lock3").activeSelf);
		Assert.False(Host.Find("Level4").GetComponent<BoxCollider>().enabled);
		Assert.True(Host.Find("Lock4").activeSelf);
		// Level5's collider is off and Lock5 has none, so the tap hits nothing and prints nothing.
		Assert.Equal("", Host.Type("click Level5"));
		Assert.Contains("sound buttonsound", Host.Type("click Level2"));
		// Level2 is build scene 4.
		Assert.Equal(4, Application.loadedLevel);
		Open(1, 3);
		Host.Type("click Back");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectionLoadsTheTappedPicturesLevel()
	{
		Open(2, 3);
		Assert.False(Host.Find("Lock3").activeSelf);
		Assert.True(Host.Find("Lock4").activeSelf);
		Assert.Contains("sound sound_touch", Host.Type("click Picture2"));
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void ALockedPictureOpensTheDialogThatHoldsOffTapsUntilOk()
	{
		Open(2, 3);
		Host.Type("click Picture5");
		Assert.True(Host.Find("levelLockedDialogue").activeSelf);
		Host.Type("click Picture1", "click Backbutton");
		// While the dialogue is open, the tap on Backbutton leaves scene 2 loaded.
		Assert.Equal(2, Application.loadedLevel);
		Host.Type("click OK");
		Assert.False(Host.Find("levelLockedDialogue").activeSelf);
		Host.Type("click Backbutton");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void TheFirstRunStoresOneUnlockedLevel(int scene)
	{
		Open(scene, 0);
		// A missing key is saved as 1, which leaves only Lock1 hidden.
		Assert.Equal(1, PlayerPrefs.GetInt("levels"));
		Assert.False(Host.Find("Lock1").activeSelf);
		Assert.True(Host.Find("Lock2").activeSelf);
	}
}
