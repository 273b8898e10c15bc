/*
 * xUnit tests that run the menu through MenuScene's Build, Start and Click against the stub engine
 * and check stored settings, spawned positions, the mute state and printed text. The constructor
 * gives each test an empty temp prefs file, resets the volume and redirects Console into a
 * StringWriter, so the stub's printed sounds, scene loads and quit can be compared as text.
 * Expected positions are given as viewport fractions through At, so they follow the camera that
 * Build sets.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	private readonly StringWriter output = new StringWriter();

	private readonly string prefsFile = Path.GetTempFileName();

	private spawnMenu menu;

	public MenuTests()
	{
		// GetTempFileName creates an empty file, so Load starts each test with no keys, and a
		// later Save writes back to that same file.
		PlayerPrefs.Load(prefsFile);
		AudioListener.volume = 1f;
		Console.SetOut(output);
	}

	private void Start()
	{
		menu = MenuScene.Build();
		menu.Start();
	}

	private static Transform Find(string name)
	{
		return MenuScene.Objects().FirstOrDefault(node => node.name == name);
	}

	/// <summary>
	/// Turns viewport fractions into world x and y and then replaces z; with Build's camera,
	/// At(0.5f, 0.5f, 10f) gives (0, 0, 10).
	/// </summary>
	private static Vector3 At(float x, float y, float z)
	{
		Vector3 point = Camera.main.ViewportToWorldPoint(new Vector3(x, y));
		return new Vector3(point.x, point.y, z);
	}

	private string Sound()
	{
		return AudioListener.volume + " " + MenuScene.SoundSprite(menu);
	}

	[Fact]
	public void NewPlayerGetsDefaultsFirstHintAndLayout()
	{
		Start();
		Assert.Equal(new[] { 1, 2, 0, 1 }, new[] { "CurrentLevel", "TotalGems", "PetCount", "FirstTimer" }.Select(PlayerPrefs.GetInt));
		Assert.Null(Find("PearlButtonInfo2(Clone)"));
		Assert.Equal(At(0.88f, 0.3f, 0f), Find("PearlButtonInfo(Clone)").position);
		Assert.Equal(new[] { At(0.5f, 0.35f, -4f), At(0.9f, 0.9f, -4f), At(0.5f, 0.8f, 0f), At(0.5f, 0.5f, 10f), At(0.82f, 0.115f, -4f), At(0.1f, 0.17f, 9f) },
			new[] { menu.InstancemenuButtons, menu.InstancesoundButton, menu.Instancethelogo, menu.instanceBG, menu.InstanceperlShopButton, menu.instanceKiste }.Select(instance => instance.position));
	}

	[Fact]
	public void SavedProgressIsKeptAndFirstHintShowsOnce()
	{
		PlayerPrefs.SetInt("CurrentLevel", 7);
		PlayerPrefs.SetInt("TotalGems", 0);
		Start();
		Assert.NotNull(Find("PearlButtonInfo(Clone)"));
		// Saving and loading again acts as a second launch that reads back whatever the first
		// Start stored.
		PlayerPrefs.Save();
		PlayerPrefs.Load(prefsFile);
		Start();
		Assert.Equal(new[] { 7, 0 }, new[] { "CurrentLevel", "TotalGems" }.Select(PlayerPrefs.GetInt));
		Assert.Null(Find("PearlButtonInfo(Clone)"));
		Assert.Equal(At(0.88f, 0.3f, 0f), Find("PearlButtonInfo2(Clone)").position);
	}

	[Fact]
	public void MuteClickFlipsVolumeAndSprite()
	{
		AudioListener.volume = 0f;
		Start();
		Assert.Equal("0 muted", Sound());
		// Pixel (720, 432) is viewport (0.9, 0.9), where the sound button is expected.
		MenuScene.Click(menu, 720, 432);
		Assert.Equal("1 notMuted", Sound());
		MenuScene.Click(menu, 720, 432);
		Assert.Equal("0 muted", Sound());
	}

	/// <summary>
	/// Rows 240, 192, 144 and 96 are world y 0, -1, -2 and -3, the four button centres under
	/// menuButtons at world y -1.5; pixel (656, 55) is viewport (0.82, about 0.115), the pearl shop
	/// button.
	/// </summary>
	[Theory]
	[InlineData(400, 240, "Play", "load scene ChooseLevelScene")]
	[InlineData(400, 192, "Shop", "load scene UnlockPetsScene")]
	[InlineData(400, 144, "mypets", "load scene mypetsScene")]
	[InlineData(656, 55, "perlShopButton(Clone)", "load scene buyPerlsScene")]
	[InlineData(400, 96, "Exit", "quit")]
	public void ButtonClickPlaysSoundThenActs(float x, float y, string button, string action)
	{
		Start();
		MenuScene.Click(menu, x, y);
		// The output must hold only the sound at the clicked object's position followed by the
		// action line.
		Assert.Equal("sound buttonsSound at " + Find(button).position + "\n" + action + "\n", output.ToString());
	}

	/// <summary>
	/// (100, 400) is viewport (0.125, about 0.83), clear of the buttons and logo; (400, 384) is
	/// (0.5, 0.8), the logo's centre.
	/// </summary>
	[Theory]
	[InlineData(100, 400)]
	[InlineData(400, 384)]
	public void ClickOnNothingOrLogoChangesNothing(float x, float y)
	{
		Start();
		MenuScene.Click(menu, x, y);
		Assert.Equal("", output.ToString());
		Assert.Equal("1 notMuted", Sound());
	}
}
