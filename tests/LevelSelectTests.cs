/*
 * Drives the LevelSelect scene through the Play base class. Each test starts the scene with save
 * entries and sends taps, waits and the Escape key through Steps. It then checks the money text,
 * which page texture the scriptLevelSelect renderer shows, which glow lights are lit, where
 * glowGreen is and which scene PlayerLoop moves to.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectTests : Play
{
	/// <summary>
	/// Expects At("glowLightN").y to be 1 for N up to count and 12 above it; so Lit(7) needs lights
	/// 1 to 7 at 1 and lights 8 to 15 at 12.
	/// </summary>
	static void Lit(int count)
	{
		Assert.Equal(Enumerable.Range(1, 15).Select(n => n <= count ? 1f : 12f), Enumerable.Range(1, 15).Select(n => At("glowLight" + n).y));
	}

	static Texture Page()
	{
		return Script<Renderer>("scriptLevelSelect").material.mainTexture;
	}

	[Fact]
	public void Job08_ShowsMoneyPageAndUnlockedLevels()
	{
		Start("LevelSelect", Fresh + " MONEY=1234 LVL=7");
		Assert.Equal("1234", Text("MoneyTxt"));
		Assert.Same(Script<scriptLevelSelect>("scriptLevelSelect").page0, Page());
		Lit(7);
		Assert.Equal(new Vector3(1, 1.5f, -1), At("glowGreen"));
	}

	[Fact]
	public void Job09_TapUnlockedCellSelectsIt()
	{
		Start("LevelSelect", Fresh + " LVL=7");
		// The cell at 390,423 must move glowGreen so that Play then loads Level3, after the
		// one-second fade.
		Steps("tap:390,423");
		Assert.Equal(new Vector3(2, 1.5f, 0), At("glowGreen"));
		Steps("tap:660,60", "wait:1");
		Assert.Equal("Level3", PlayerLoop.scene);
	}

	[Fact]
	public void Job10_PlayStartsTheSelectedLevel()
	{
		Start("LevelSelect", Fresh + " BLT=2 SS=3");
		GameObject music = Find("PrefabGameMusicMenu");
		Steps("tap:660,60");
		Assert.Equal(5, PlayerPrefs.GetInt("LT"));
		Assert.True(Alpha("fader") > 0);
		Steps("wait:1");
		Assert.True(music == null);
		Assert.Equal("Level1", PlayerLoop.scene);
	}

	[Fact]
	public void Job11_PageButtons()
	{
		Start("LevelSelect", Fresh + " LVL=20");
		scriptLevelSelect select = Script<scriptLevelSelect>("scriptLevelSelect");
		Assert.Same(select.page1, Page());
		Lit(5);
		Steps("tap:100,560");
		Assert.Same(select.page0, Page());
		Lit(15);
		Assert.Equal(new Vector3(4, 1.5f, -2), At("glowGreen"));
		Steps("tap:700,560");
		Assert.Same(select.page1, Page());
		Assert.Equal(new Vector3(4, 1.5f, 0), At("glowGreen"));
	}

	[Fact]
	public void Job12_ShopMenuBackKeyAndWebsite()
	{
		string opened = null;
		PlayerLoop.urlOpened = url => opened = url;
		Start("LevelSelect");
		Steps("tap:100,700");
		Assert.Equal("http://studio.example", opened);
		Steps("tap:400,550");
		Assert.Equal("ScreenShop", PlayerLoop.scene);
		Start("LevelSelect");
		Steps("tap:150,60");
		Assert.Equal("MainMenu", PlayerLoop.scene);
		Start("LevelSelect");
		Steps("key:Escape");
		Assert.Equal("MainMenu", PlayerLoop.scene);
	}

	[Fact]
	public void LockedCellsAndTheSecondPageStayShutUpToLevel15()
	{
		Start("LevelSelect", Fresh + " LVL=7");
		// With LVL=7 the cell at 390,309 chooses Level7; with LVL=15 the button at 700,560 must
		// not bring up page1.
		Steps("tap:390,309", "tap:660,60", "wait:1");
		Assert.Equal("Level7", PlayerLoop.scene);
		Start("LevelSelect", Fresh + " LVL=15");
		scriptLevelSelect select = Script<scriptLevelSelect>("scriptLevelSelect");
		Steps("tap:700,560");
		Assert.NotSame(select.page1, Page());
		Lit(15);
	}
}
