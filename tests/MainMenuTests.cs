/*
 * Drives the MainMenu scene through taps, waits and keys, then checks what it shows, plays and
 * saves. The tests cover settings applied at load, defaults written on a first start, the continue
 * and new-game paths into LevelSelect, the two sliders and their bounds, and the back key. Each
 * test builds its save with Start and reads results from PlayerPrefs, object positions and the
 * music AudioSource.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : Play
{
	[Fact]
	public void Job01_SettingsLoad()
	{
		// Fresh sets MUTE=50 and INPUT=0.3 first, and the later pairs overwrite them, so the scene
		// loads with MUTE 80 and INPUT 0.5.
		Start("MainMenu", Fresh + " MUTE=80 INPUT=0.5");
		// Music volume is MUTE divided by 100, so 80 gives 0.8.
		Assert.Equal(0.8f, Script<AudioSource>("PrefabGameMusicMenu").volume, 4);
		// cursorL z follows (50 - MUTE) / 20: 80 gives -1.5, 60 gives -0.5 and 40 gives 0.5, as
		// the music volume test also checks.
		Assert.Equal(-1.5f, At("cursorL").z, 4);
		// cursorR z moves 0.8333 for each 0.1 of INPUT and sits at 0 when INPUT is 0.4, so 0.5
		// gives -0.8333 and 0.2 gives 1.6667.
		Assert.Equal(-0.8333f, At("cursorR").z, 3);
	}

	[Fact]
	public void Job02_FirstStart()
	{
		// An empty save leaves PlayerPrefs with no keys, so the first tap must write every default
		// itself.
		Start("MainMenu", "");
		Steps("tap:640,360");
		Assert.Equal(new[] { "ARMR=3", "BLT=0", "FILTER=1", "INPUT=0.3", "LT=0", "LVL=1", "MM=0", "MONEY=0", "MUTE=50", "SS=0" }, PlayerPrefs.Lines());
		Assert.True(Alpha("fader") < 0.1f);
		// The scene change falls between 0.8 and 1.0 seconds after the tap, and the two waits
		// bracket it.
		Steps("wait:0.8");
		Assert.Equal("MainMenu", PlayerLoop.scene);
		Steps("wait:0.2");
		Assert.Equal("LevelSelect", PlayerLoop.scene);
	}

	[Fact]
	public void Job03_Continue()
	{
		Start("MainMenu", Fresh + " MONEY=900 MUTE=30");
		Steps("tap:640,360");
		Assert.Equal(1, At("newOrContinue").y);
		// From MUTE 30, one tap at 150,600 raises it by 10 to 40, and money survives the continue
		// path.
		Steps("tap:150,600", "tap:640,400", "wait:1");
		Assert.Equal(40, PlayerPrefs.GetInt("MUTE"));
		Assert.Equal(900, PlayerPrefs.GetInt("MONEY"));
		Assert.Equal("LevelSelect", PlayerLoop.scene);
	}

	[Fact]
	public void Job04_NewGame()
	{
		Start("MainMenu", Fresh + " MONEY=900 LVL=7 BLT=3 LT=5 MUTE=70 INPUT=0.6");
		Steps("tap:640,360", "tap:640,250");
		Assert.Equal(2, At("RUSure").y);
		// A tap at 400,300 backs out of the RUSure prompt, which moves it to y 15 and resets
		// nothing.
		Steps("tap:400,300");
		Assert.Equal(15, At("RUSure").y);
		Assert.Equal(900, PlayerPrefs.GetInt("MONEY"));
		Steps("tap:640,250", "tap:800,300", "wait:1");
		// Confirming at 800,300 resets progress to the defaults but keeps MUTE 70 and INPUT 0.6.
		Assert.Equal(new[] { "ARMR=3", "BLT=0", "FILTER=1", "INPUT=0.6", "LT=0", "LVL=1", "MM=0", "MONEY=0", "MUTE=70", "SS=0" }, PlayerPrefs.Lines());
		Assert.Equal("LevelSelect", PlayerLoop.scene);
	}

	[Fact]
	public void Job05_MusicVolume()
	{
		Start("MainMenu");
		Steps("tap:640,360", "tap:150,600");
		Assert.Equal(0.6f, Script<AudioSource>("PrefabGameMusicMenu").volume, 4);
		Assert.Equal(-0.5f, At("cursorL").z, 4);
		Steps("tap:150,100", "tap:150,100");
		Assert.Equal(0.4f, Script<AudioSource>("PrefabGameMusicMenu").volume, 4);
		Assert.Equal(0.5f, At("cursorL").z, 4);
	}

	[Fact]
	public void Job06_Sensitivity()
	{
		Start("MainMenu");
		Steps("tap:640,360", "tap:1100,600");
		Assert.Equal(0, At("cursorR").z, 4);
		Steps("tap:1100,100", "tap:1100,100", "tap:640,400");
		Assert.Equal(0.2f, PlayerPrefs.GetFloat("INPUT"), 4);
		Assert.Equal(1.6667f, At("cursorR").z, 3);
	}

	[Fact]
	public void Job07_BackKeyQuits()
	{
		Start("MainMenu");
		Steps("key:Escape");
		Assert.True(PlayerLoop.quit);
	}

	[Fact]
	public void VolumeAndSensitivityStayInTheirBounds()
	{
		Start("MainMenu", Fresh + " MUTE=90 INPUT=0.6");
		// Two raises from 90 and 0.6 stop at the caps of 100 and 0.7, and two lowers from 10 and
		// 0.2 stop at 0 and 0.1.
		Steps("tap:640,360", "tap:150,600", "tap:150,600", "tap:1100,600", "tap:1100,600", "tap:640,400");
		Assert.Equal(100, PlayerPrefs.GetInt("MUTE"));
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("INPUT"), 4);
		Assert.Equal(1, Script<AudioSource>("PrefabGameMusicMenu").volume, 4);
		Start("MainMenu", Fresh + " MUTE=10 INPUT=0.2");
		Steps("tap:640,360", "tap:150,100", "tap:150,100", "tap:1100,100", "tap:1100,100", "tap:640,400");
		Assert.Equal(0, PlayerPrefs.GetInt("MUTE"));
		Assert.Equal(0.1f, PlayerPrefs.GetFloat("INPUT"), 4);
		Assert.Equal(0, Script<AudioSource>("PrefabGameMusicMenu").volume, 4);
	}
}
