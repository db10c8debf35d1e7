/*
 * Checks the ScreenShop scene. It has four upgrade rows priced from the saved levels, where a
 * first tap on a row shows its info and a second tap buys. The tests also cover the money and ship
 * display, leaving through buttons or Escape, and the shopkeeper's timed lines. Saves are set per
 * test through Start, and results are read back from PlayerPrefs and GUIText contents.
 */
using UnityEngine;
using Xunit;

public class ShopTests : Play
{
	[Fact]
	public void Job13_ShowsMoneyPricesAndShip()
	{
		Start("ScreenShop", Fresh + " MONEY=5000 BLT=2 SS=7 MM=1 ARMR=4");
		Assert.Equal("5000", Text("MoneyTxt"));
		Assert.Equal("Level 3             3000$", Text("Cost1"));
		// SS=7 is row 2's top level, so its cost is blank and its Buy and Info objects are parked
		// at y 15.
		Assert.Equal("", Text("Cost2"));
		Assert.Equal(15, At("Buy2").y);
		Assert.Equal(15, At("Info2").y);
		Assert.Equal("Level 2              900$", Text("Cost3"));
		Assert.Equal("Level 2             1000$", Text("Cost4"));
		// Only ship1 is shown, at y 0.5, and the other ships sit at y 15.
		Assert.Equal(new[] { 15, 0.5f, 15 }, new[] { At("ship0").y, At("ship1").y, At("ship2").y });
	}

	[Fact]
	public void Job14_Buying()
	{
		Start("ScreenShop", Fresh + " MONEY=5000");
		Steps("tap:400,540");
		Assert.StartsWith("More bullets", Text("ShopTxt"));
		Assert.Equal(-1, At("Info1").y);
		// The second tap on the same row buys. Row 1 at BLT 0 costs 700, so 5000 becomes 4300 and
		// the next level is priced at 1400.
		Steps("tap:400,540");
		Assert.Equal("4300", Text("MoneyTxt"));
		Assert.Contains("1400$", Text("Cost1"));
		Assert.Equal("OH YEAAH!!\nBREEGIDDON!!", Text("SelaTxt"));
		Assert.True(Script<GUIText>("SelaTxt").material.color.a > 0.9f);
		Steps("tap:400,420", "tap:400,420", "tap:400,300", "tap:400,300", "tap:400,170", "tap:400,170");
		Assert.Equal("3000", Text("MoneyTxt"));
		Assert.Contains("1350$", Text("Cost2"));
		Assert.Contains("900$", Text("Cost3"));
		Assert.Contains("1000$", Text("Cost4"));
		Assert.Equal(0.5f, At("ship1").y);
		// This save has no ARMR key, yet row 4 is priced at 400 as for ARMR 3, and leaving through
		// 100,60 leaves ARMR at 3.
		Start("ScreenShop", "MONEY=0");
		Assert.Contains("400$", Text("Cost4"));
		Steps("tap:400,170", "tap:400,170", "tap:100,60");
		Assert.Equal(3, PlayerPrefs.GetInt("ARMR"));
	}

	[Fact]
	public void Job15_LeavingSavesOnlyThroughTheButtons()
	{
		Start("ScreenShop", Fresh + " MONEY=1000");
		// The buttons at 100,60 and 700,60 save the purchase: 1000 - 700 = 300 after row 1, and
		// 1000 - 400 = 600 after row 4.
		Steps("tap:400,540", "tap:400,540", "tap:100,60");
		Assert.Equal("MainMenu", PlayerLoop.scene);
		Assert.Equal(1, PlayerPrefs.GetInt("BLT"));
		Assert.Equal(300, PlayerPrefs.GetInt("MONEY"));
		Start("ScreenShop", Fresh + " MONEY=1000");
		Steps("tap:400,170", "tap:400,170", "tap:700,60");
		Assert.Equal("LevelSelect", PlayerLoop.scene);
		Assert.Equal(4, PlayerPrefs.GetInt("ARMR"));
		Assert.Equal(600, PlayerPrefs.GetInt("MONEY"));
		Start("ScreenShop", Fresh + " MONEY=1000");
		// Escape leaves for MainMenu but discards the purchase, so BLT and MONEY keep their saved
		// values.
		Steps("tap:400,540", "tap:400,540", "key:Escape");
		Assert.Equal("MainMenu", PlayerLoop.scene);
		Assert.Equal(0, PlayerPrefs.GetInt("BLT"));
		Assert.Equal(1000, PlayerPrefs.GetInt("MONEY"));
	}

	[Fact]
	public void Job16_ShopkeeperTalksAndShoutFades()
	{
		Start("ScreenShop");
		Steps("wait:0.1");
		Assert.StartsWith("Hey there!", Text("ShopTxt"));
		Steps("wait:5");
		Assert.StartsWith("I made it", Text("ShopTxt"));
		// The waits add up from scene start: 0.1, then 5.1, then 40.3 seconds for the last line,
		// and 45.4 once the shout has faded.
		Steps("wait:35.2");
		Assert.Equal("My ears grew some hair and...", Text("ShopTxt"));
		Assert.Equal("SHADDAP AND\nTAKE MY MONEY!!", Text("SelaTxt"));
		Assert.True(Alpha("Exclam") > 0.9f);
		Steps("wait:5.1");
		Assert.True(Alpha("Exclam") <= 0);
		Assert.True(Script<GUIText>("SelaTxt").material.color.a <= 0);
	}

	[Fact]
	public void PurchaseRefusedForWantOfMoneyOrAnotherRowsTap()
	{
		Start("ScreenShop", Fresh + " MONEY=399");
		// 399 is one short of row 4's price of 400, so the purchase is refused and money stays at
		// 399.
		Steps("tap:400,170", "tap:400,170");
		Assert.Equal("Nooooo!! Not enough...\ndoooouuugh!!", Text("ShopTxt"));
		Assert.Equal(0.5f, At("whaat").y);
		Assert.Equal("399", Text("MoneyTxt"));
		Assert.Contains("400$", Text("Cost4"));
		Steps("wait:4.5");
		Assert.StartsWith("Nooooo", Text("ShopTxt"));
		// A first tap on another row only selects it, so these taps and the exit buy nothing.
		Steps("tap:400,300", "tap:400,420", "tap:100,60");
		Assert.Equal(0, PlayerPrefs.GetInt("MM") + PlayerPrefs.GetInt("SS"));
		Assert.Equal(3, PlayerPrefs.GetInt("ARMR"));
		Assert.Equal(399, PlayerPrefs.GetInt("MONEY"));
	}

	[Fact]
	public void EachRowHidesAtItsTopLevel()
	{
		Start("ScreenShop", Fresh + " MONEY=99999 BLT=7 SS=7 MM=4 ARMR=6");
		// At the top levels the second taps buy nothing, so money stays at 99999.
		Steps("tap:400,540", "tap:400,540", "tap:400,420", "tap:400,420", "tap:400,300", "tap:400,300", "tap:400,170", "tap:400,170");
		foreach (string row in new[] { "1", "2", "3", "4" })
		{
			Assert.Equal(15, At("Buy" + row).y);
			Assert.Equal(15, At("Info" + row).y);
			Assert.Equal("", Text("Cost" + row));
		}
		Assert.Equal(new[] { 15f, 15f, 15f }, new[] { At("ship0").y, At("ship1").y, At("ship2").y });
		Assert.Equal("99999", Text("MoneyTxt"));
		Start("ScreenShop", Fresh + " MONEY=200000 BLT=6 SS=6 MM=3 ARMR=5");
		Steps("tap:400,540", "tap:400,540", "tap:400,420", "tap:400,420", "tap:400,300", "tap:400,300", "tap:400,170", "tap:400,170");
		foreach (string row in new[] { "1", "2", "3", "4" })
			Assert.Equal(15, At("Buy" + row).y);
		// One level below the top, each row buys once for 173865 in total, which leaves 26135, and
		// then hides.
		Assert.Equal((200000 - 77777 - 88888 - 5000 - 2200).ToString(), Text("MoneyTxt"));
	}
}
