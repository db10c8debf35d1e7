/*
 * Drives the level scenes end to end through the Play base class on the headless engine. Each test
 * starts Level1, Level7 or Level30 with save entries and feeds drags, taps, hits, keys and waits
 * through Steps. It then checks the ship's scriptPlayer, the scriptSceneManager on
 * PrefabSceneManager, clones counted by name, PlayerPrefs and the scene PlayerLoop ends on.
 * Several tests rely on engine rules: a coroutine runs to its first yield at once, and
 * WaitForSeconds stalls at timeScale 0.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	static scriptPlayer Ship()
	{
		return Script<scriptPlayer>("FeistyHamsterBase");
	}

	static scriptSceneManager Manager()
	{
		return Script<scriptSceneManager>("PrefabSceneManager");
	}

	[Fact]
	public void Job17_SetUpFromTheSave()
	{
		// Each save entry must show in the set-up: lives, socket spacing, the private fire rates,
		// lightning size, radius and depth, and the skin; ARMR=5 gives five lives and skin2.
		Start("Level1", Fresh + " BLT=4 SS=2 ARMR=5 LT=3");
		scriptPlayer ship = Ship();
		Assert.Equal(5, ship.lives);
		Assert.Equal(new[] { -2.5f, 2.5f }, new[] { ship.socketProjectileA.position.x, ship.socketProjectileB.position.x });
		Assert.Equal(new object[] { 0.1f, 0.16f }, new[] { Private(ship, "weaponARate"), Private(ship, "weaponBRate") });
		Assert.Equal(16, ship.lightnings.startSize);
		Assert.Equal(3.5f, ship.lightningsCollider.radius);
		Assert.Equal(3, ship.lightnings.transform.position.z);
		Assert.Same(Manager().skin2, ship.renderer.material.mainTexture);
		// Level1 restarts, and the camera is raised before the first Frame runs every Awake and
		// Start, so the horMax and vertMax read next come from that camera height.
		Host.Start("Level1");
		Find("Main Camera").transform.position = new Vector3(0, 2 * 41.80861f, 0);
		PlayerLoop.Frame();
		Assert.Equal(new[] { 68f, 44f }, new[] { Ship().horMax, Ship().vertMax });
		Steps("drag:640,300,50,25");
		Assert.Equal(new Vector3(30, 0, 15), At("FeistyHamsterBase"));
	}

	[Fact]
	public void Job18_Steering()
	{
		Start("Level1");
		Steps("drag:640,300,100,50");
		Assert.Equal(new Vector3(30, 0, 15), At("FeistyHamsterBase"));
		// The first drag of 100,50 moved the ship 30,15, which is 0.3 of it; this one, far past
		// the edge, must stop at (-34, 0, -22).
		Steps("drag:640,300,-1000,-1000");
		Assert.Equal(new Vector3(-34, 0, -22), At("FeistyHamsterBase"));
	}

	[Fact]
	public void Job19_Firing()
	{
		Start("Level1");
		Steps("wait:1");
		// After one second of twin fire there must be at least six BLT0 clones in an even count,
		// one of them at socketProjectileB; after the tap at 1100,600, SS0 clones come in sixes
		// and BLT0 grows by at most one pair.
		int twin = Clones("BLT0");
		Assert.True(twin >= 6 && twin % 2 == 0);
		Assert.Contains(PlayerLoop.objects, o => o.name == "BLT0(Clone)" && o.transform.position == Ship().socketProjectileB.position);
		Steps("tap:1100,600", "wait:1");
		Assert.True(Clones("SS0") >= 18 && Clones("SS0") % 6 == 0);
		Assert.True(Clones("BLT0") <= twin + 2);
	}

	[Fact]
	public void Job20_LightningBeam()
	{
		Start("Level1");
		scriptPlayer ship = Ship();
		// A bar of 0.2 is above the tenth that BeamRefusedAtATenthOfTheBarOrLess shows is refused;
		// the beam drains the bar, and once the beam ends the bar refills, with LightningBar's x
		// scale following it.
		ship.lightningBarLevel = 0.2f;
		Steps("tap:100,600", "wait:0.5");
		Assert.True(ship.lightnings.enableEmission && ship.lightningsCollider.enabled);
		Assert.True(ship.lightningBarLevel < 0.2f);
		Steps("wait:3");
		Assert.Equal(4, Manager().dialog1.hurt);
		Assert.False(ship.lightnings.enableEmission || ship.lightningsCollider.enabled);
		float bar = ship.lightningBarLevel;
		Steps("wait:1");
		Assert.True(ship.lightningBarLevel > bar);
		Assert.Equal(ship.lightningBarLevel, Find("LightningBar").transform.localScale.x, 3);
	}

	[Fact]
	public void Job21_HitCostsALife()
	{
		Start("Level1");
		scriptPlayer ship = Ship();
		Manager().money = 250;
		Steps("hit");
		Assert.Equal(new[] { 2, 2, 2 }, new[] { Manager().lives, ship.lives, Manager().dialog1.hurt });
		List<bool> shown = new List<bool>();
		// Sixty frames at 1/60 each cover one second, in which the ship must be both hidden and
		// shown, since it blinks after a hit.
		for (int i = 0; i < 60; i++)
		{
			PlayerLoop.Frame();
			shown.Add(ship.renderer.enabled);
		}
		Assert.Contains(false, shown);
		Assert.Contains(true, shown);
		// Each hit comes more than three seconds after the last, so none lands in a blink; the
		// third hit takes the last life, shuts the ship down, removes Shadow and saves the money
		// of 250 before the shop loads.
		Steps("wait:3", "hit", "wait:3.1", "hit");
		Assert.Equal(3, Manager().dialog1.hurt);
		Assert.False(ship.enabled || ship.collider.enabled || ship.renderer.enabled);
		Assert.Null(Find("Shadow"));
		Steps("wait:4");
		Assert.Equal("ScreenShop", PlayerLoop.scene);
		Assert.Equal(250, PlayerPrefs.GetInt("MONEY"));
	}

	[Fact]
	public void Job22_BossKilled()
	{
		Start("Level1");
		Steps("drag:640,300,50,50", "wait:0.5");
		Manager().bossKillCount = 0;
		Steps("wait:1.2");
		Assert.False(Ship().playerControl);
		Vector3 before = At("FeistyHamsterBase");
		Steps("drag:640,300,100,100");
		Assert.True(At("FeistyHamsterBase").z < before.z && At("FeistyHamsterBase").x < before.x);
		Steps("wait:3");
		Assert.Equal("ScreenShop", PlayerLoop.scene);
	}

	[Fact]
	public void Job23_Coins()
	{
		Start("Level1");
		scriptSceneManager manager = Manager();
		// Coins starts inside a Frame through the physics callback and runs to its first yield at
		// once, so the explosion already stands at the point raised by 1 in y. Each count is
		// copper × 10 + silver, so 10, 20, 21, 21 means one coin a frame, both coppers first.
		PlayerLoop.Frame(physics: () => manager.StartCoroutine(manager.Coins(2, 1, 0, new Vector3(5, 0, 5))));
		Assert.Equal(new Vector3(5, 1, 5), PlayerLoop.objects.Single(o => o.name == "xplsion(Clone)").transform.position);
		List<int> counts = new List<int>();
		for (int i = 0; i < 4; i++)
		{
			PlayerLoop.Frame();
			counts.Add(Clones("copperGO") * 10 + Clones("silverGO"));
		}
		Assert.Equal(new[] { 10, 20, 21, 21 }, counts);
	}

	[Fact]
	public void Job24_MoneyText()
	{
		Start("Level1");
		Manager().money = 777;
		PlayerLoop.Frame();
		Assert.Equal("777", Text("guiMoney"));
	}

	[Fact]
	public void Job25_PauseAndResume()
	{
		Start("Level1");
		Steps("tap:640,700");
		Assert.Equal(0, Time.timeScale);
		Assert.False(Ship().playerControl);
		Assert.Equal(-1.1f, At("pause").y);
		Steps("tap:1100,600", "tap:640,400");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Ship().playerControl);
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("INPUT"), 4);
		Assert.Equal(10, At("pause").y);
		Vector3 before = At("FeistyHamsterBase");
		// A drag of 50 must move x by 20, which is 50 × 0.4, the INPUT value saved while paused.
		Steps("drag:640,300,50,0");
		Assert.Equal(before.x + 20, At("FeistyHamsterBase").x, 3);
	}

	[Fact]
	public void Job26_PauseMenu()
	{
		Start("Level1");
		scriptPause pause = Script<scriptPause>("scriptPause");
		// Restart and quit both ask RUSure, which the tap at 400,300 cancels and the tap at
		// 800,300 confirms; each confirmation then waits two seconds for the fade.
		Steps("tap:640,700", "tap:300,670");
		Assert.Equal(0, PlayerPrefs.GetInt("FILTER"));
		Assert.False(pause.filter.active);
		Steps("tap:920,670", "tap:150,600");
		Assert.Equal(1, PlayerPrefs.GetInt("FILTER"));
		Assert.True(pause.filter.active);
		Assert.Equal(0.6f, pause.music.volume, 4);
		Assert.Equal(-0.5f, At("cursorL").z, 4);
		Steps("tap:1100,100");
		Assert.Equal(1.6667f, At("cursorR").z, 3);
		Steps("tap:350,200");
		Assert.Equal(-1, At("RUSure").y);
		Steps("tap:400,300");
		Assert.Equal(10, At("RUSure").y);
		GameObject ship = Find("FeistyHamsterBase");
		Steps("tap:350,200", "tap:800,300", "wait:2");
		Assert.Equal("Level1", PlayerLoop.scene);
		Assert.NotSame(ship, Find("FeistyHamsterBase"));
		Steps("tap:640,700", "tap:900,200", "tap:400,300");
		Assert.Equal(10, At("RUSure").y);
		Steps("tap:900,200", "tap:800,300", "wait:2");
		Assert.Equal("ScreenShop", PlayerLoop.scene);
		Assert.Equal(60, PlayerPrefs.GetInt("MUTE"));
	}

	[Fact]
	public void Job27_BackKey()
	{
		Start("Level1");
		Steps("tap:640,700", "key:Escape");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Ship().playerControl);
		Steps("key:Escape", "wait:2");
		Assert.Equal("ScreenShop", PlayerLoop.scene);
	}

	static void FadesOutBefore(string next, string scene, string save, params string[] steps)
	{
		Start(scene, save);
		// The fader's material is taken before the steps and still held after its scene is
		// cleared, so an alpha of 1 shows the old scene had fully faded out before the switch.
		Material fader = Script<Renderer>("fader").material;
		Steps(steps);
		Assert.Equal(next, PlayerLoop.scene);
		Assert.Equal(1, fader.color.a, 4);
	}

	[Fact]
	public void Job28_FadeBeforeSceneChanges()
	{
		FadesOutBefore("LevelSelect", "MainMenu", "", "tap:640,360", "wait:1");
		FadesOutBefore("Level1", "LevelSelect", Fresh, "tap:660,60", "wait:1");
		FadesOutBefore("ScreenShop", "Level1", Fresh, "key:Escape", "wait:2");
		FadesOutBefore("ScreenShop", "Level1", Fresh + " ARMR=1", "hit", "wait:4");
	}

	[Fact]
	public void SkinAndLivesFollowArmour()
	{
		for (int armour = 3; armour <= 6; armour++)
		{
			Start("Level1", Fresh + " ARMR=" + armour);
			scriptSceneManager manager = Manager();
			Assert.Equal(armour, Ship().lives);
			Assert.Same(new[] { manager.skin0, manager.skin1, manager.skin2, manager.skin3 }[armour - 3], Ship().renderer.material.mainTexture);
		}
	}

	[Fact]
	public void DialogCodeFollowsLivesLeftAndBlinkingShipCannotBeHit()
	{
		Start("Level7", Fresh + " ARMR=4");
		List<int> codes = new List<int>();
		foreach (int hit in new[] { 1, 2, 3 })
		{
			// The second hit of each pair lands during the blink and is ignored, so ARMR=4 loses
			// one life a round, to 3, 2 and 1, while dialog7.hurt reads 1, 2, 3.
			Steps("hit", "hit", "wait:3.1");
			codes.Add(Manager().dialog7.hurt);
		}
		Assert.Equal(new[] { 1, 2, 3 }, codes);
		Assert.Equal(new[] { 1, 1 }, new[] { Manager().lives, Ship().lives });
	}

	[Fact]
	public void BeamRefusedAtATenthOfTheBarOrLess()
	{
		Start("Level1");
		Ship().lightningBarLevel = 0.09f;
		Steps("tap:100,600", "wait:0.5");
		int twin = Clones("BLT0");
		Steps("wait:0.5");
		Assert.False(Ship().lightnings.enableEmission);
		Assert.True(Clones("BLT0") > twin);
	}

	[Fact]
	public void Level30EndsInTheShopOnDeathAndInTheEndOnABossKill()
	{
		Start("Level30", Fresh + " ARMR=1");
		Steps("hit", "wait:4");
		Assert.Equal("ScreenShop", PlayerLoop.scene);
		Start("Level30");
		Manager().bossKillCount = 0;
		Steps("wait:4");
		Assert.Equal("THEEND", PlayerLoop.scene);
	}

	[Fact]
	public void WaitForSecondsStopsWhilePaused()
	{
		Start("Level1");
		// Escape starts the exit to the shop, and the pause right after sets timeScale to 0; the
		// scene survives five seconds because WaitForSeconds stalls, and after resuming two
		// seconds finish the exit.
		Steps("key:Escape", "tap:640,700", "wait:5");
		Assert.Equal("Level1", PlayerLoop.scene);
		Steps("tap:640,400", "wait:2");
		Assert.Equal("ScreenShop", PlayerLoop.scene);
	}

	[Fact]
	public void PoolHandsBackAnInactiveInstance()
	{
		Start("MainMenu");
		GameObject prefab = (GameObject)Resources.Load("BLT0", typeof(GameObject));
		// Two calls made while the first instance is still active give two objects; once it is
		// inactive, the next call reuses it at the new position, so only two BLT0 clones ever
		// exist.
		GameObject first = ObjectPoolManager.CreatePooled(prefab, new Vector3(1, 0, 0), Quaternion.identity);
		Assert.NotSame(first, ObjectPoolManager.CreatePooled(prefab, new Vector3(2, 0, 0), Quaternion.identity));
		first.active = false;
		Assert.Same(first, ObjectPoolManager.CreatePooled(prefab, new Vector3(3, 0, 0), Quaternion.identity));
		Assert.True(first.active);
		Assert.Equal(new Vector3(3, 0, 0), first.transform.position);
		Assert.Equal(2, Clones("BLT0"));
	}
}
