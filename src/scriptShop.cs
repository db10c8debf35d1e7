/*
 * Runs the upgrade shop scene. Awake loads money and four upgrade levels from PlayerPrefs, Start
 * turns them into labels, prices and the visible ship model, and Update handles touches. Buying
 * takes two taps, tracked in playerAction. The first tap on a row sets 1–4, then the later part of
 * the same Update shows that row's info and changes the state to 5–8. A second tap on that row
 * pays the row's price and raises its level. In states 0 and 11 nothing is selected and the
 * shopkeeper text cycles on the waitASec timer. Levels and money are saved only when the menu or
 * missions button is tapped.
 */
using UnityEngine;

public class scriptShop : MonoBehaviour {
	public GUIText Cost1;
	public GUIText Cost2;
	public GUIText Cost3;
	public GUIText Cost4;
	public GUIText SelaTxt;
	public GUIText ShopTxt;
	public GUIText MoneyTxt;
	
	public Renderer Exclam;
	public ParticleSystem Upgrade;
	public Transform Buy1;
	public Transform Buy2;
	public Transform Buy3;
	public Transform Buy4;
	public Transform Info1;
	public Transform Info2;
	public Transform Info3;
	public Transform Info4;
	public Transform whaat;
	public Transform ship0;
	public Transform ship1;
	public Transform ship2;

	public AudioClip select;
	public AudioClip what;
	public AudioClip bought;
	
	/// <summary>
	/// Time.time deadline for the current shopkeeper line; the chatter does not advance until
	/// Time.time passes it. A value of 0 lets the next idle frame advance at once.
	/// </summary>
	private float waitASec;
	/// <summary>
	/// Selection state: 0 means the panels need resetting, 11 is idle, 1–4 means a row was just
	/// tapped, and 5–8 means that row is armed for purchase (row number plus 4).
	/// </summary>
	private int playerAction;
	private int changeBlabla;
	/// <summary>
	/// While true, Update fades Exclam and SelaTxt by 0.2 alpha per second, which takes five
	/// seconds from alpha 1. It clears itself once Exclam reaches zero.
	/// </summary>
	private bool Shaddap;

	private int money;
	private int bltlvl;
	private int sslvl;
	private int mmlvl;
	/// <summary>
	/// Armour counts from 3 to 6 rather than from 0; 3 is also the default passed to GetInt in
	/// Awake.
	/// </summary>
	private int amrlvl = 3;

	/// <summary>
	/// Price charged by the next purchase on each row. A purchase subtracts it first and only then
	/// replaces it with the following level's price.
	/// </summary>
	private int Cost1No;
	private int Cost2No;
	private int Cost3No;
	private int Cost4No;
	
	/// <summary>
	/// Reads saved progress before Start builds the labels and prices from it. PlayerPrefs.GetInt
	/// returns 0 for a key that has never been set; armour then keeps 3.
	/// </summary>
	public virtual void Awake () {
		money = PlayerPrefs.GetInt("MONEY");
		bltlvl = PlayerPrefs.GetInt("BLT");
		sslvl = PlayerPrefs.GetInt("SS");
		mmlvl = PlayerPrefs.GetInt("MM");
		amrlvl = PlayerPrefs.GetInt("ARMR", amrlvl);
	}
	
	/// <summary>
	/// Sets up each row from its saved level. The level picks the price and label text. At a row's
	/// top level, Start instead moves the row's Info and Buy objects to local y 15 and blanks the
	/// label, the same steps Update takes after the last purchase.
	/// </summary>
	public virtual void Start () {
		waitASec = 0;
		
		//hide texts and blabla window
		Color selaStart = SelaTxt.material.color;
		selaStart.a = 0;
		SelaTxt.material.color = selaStart;
		MoneyTxt.text = string.Empty + money;
		
		//set upgrade levels and costs
		if(bltlvl == 0){Cost1No = 700;Cost1.text = "Level 1              " + Cost1No + "$";}
		else if(bltlvl == 1){Cost1No = 1400; Cost1.text = "Level 2             " + Cost1No + "$";}
		else if(bltlvl == 2){Cost1No = 3000; Cost1.text = "Level 3             " + Cost1No + "$";}
		else if(bltlvl == 3){Cost1No = 6500; Cost1.text = "Level 4             " + Cost1No + "$";}
		else if(bltlvl == 4){Cost1No = 13500; Cost1.text = "Level 5            " + Cost1No + "$";}
		else if(bltlvl == 5){Cost1No = 30000; Cost1.text = "Level 6            " + Cost1No + "$";}
		else if(bltlvl == 6){Cost1No = 77777; Cost1.text = "Level 7            " + Cost1No + "$";}
		else if(bltlvl == 7){
			// Level 7 is this row's maximum. Update only accepts taps while bltlvl < 7 and only
			// repositions Info1 while bltlvl <= 6, so these objects stay where they are put here.
			Vector3 pos1 = Info1.localPosition;
   			pos1.y = 15;
   			Info1.localPosition = pos1;
   			
   			Vector3 posBuy1 = Buy1.localPosition;
   			posBuy1.y = 15;
   			Buy1.localPosition = posBuy1;
			Cost1.text = string.Empty;
		}
		
		// Same table for the second row, also capped at level 7.
		if(sslvl == 0){Cost2No = 600;Cost2.text = "Level 1              " + Cost2No + "$";}
		else if(sslvl == 1){Cost2No = 1350; Cost2.text = "Level 2             " + Cost2No + "$";}
		else if(sslvl == 2){Cost2No = 3300; Cost2.text = "Level 3             " + Cost2No + "$";}
		else if(sslvl == 3){Cost2No = 7000; Cost2.text = "Level 4             " + Cost2No + "$";}
		else if(sslvl == 4){Cost2No = 15000; Cost2.text = "Level 5            " + Cost2No + "$";}
		else if(sslvl == 5){Cost2No = 35000; Cost2.text = "Level 6           " + Cost2No + "$";}
		else if(sslvl == 6){Cost2No = 88888; Cost2.text = "Level 7           " + Cost2No + "$";}
		else if(sslvl == 7){
			Vector3 pos2 = Info2.localPosition;
   			pos2.y = 15;
   			Info2.localPosition = pos2;
			
			Vector3 posBuy2 = Buy2.localPosition;
   			posBuy2.y = 15;
   			Buy2.localPosition = posBuy2;
			Cost2.text = string.Empty;
		}
		
		// The third row has only four purchasable levels; level 4 is its maximum.
		if(mmlvl == 0){Cost3No = 300;Cost3.text = "Level 1              " + Cost3No + "$";}
		else if(mmlvl == 1){Cost3No = 900; Cost3.text = "Level 2              " + Cost3No + "$";}
		else if(mmlvl == 2){Cost3No = 2200; Cost3.text = "Level 3             " + Cost3No + "$";}
		else if(mmlvl == 3){Cost3No = 5000; Cost3.text = "Level 4             " + Cost3No + "$";}
		else if(mmlvl == 4){
			// At mmlvl 4 the row is maxed, matching the mmlvl < 4 tap check in Update.
			Vector3 pos3 = Info3.localPosition;
   			pos3.y = 15;
   			Info3.localPosition = pos3;
			
			Vector3 posBuy3 = Buy3.localPosition;
   			posBuy3.y = 15;
   			Buy3.localPosition = posBuy3;
			Cost3.text = string.Empty;
		}
		
		// The armour level also decides which one of the three ship models sits at y 0.5; the
		// other two are moved to y 15.
		if(amrlvl == 3){
			//change models
			Vector3 shpos1 = ship0.position;
   			shpos1.y = 0.5f;
   			ship0.position = shpos1;
   			
   			Vector3 shpos2 = ship1.position;
   			shpos2.y = 15;
   			ship1.position = shpos2;
   			
   			Vector3 shpos3 = ship2.position;
   			shpos3.y = 15;
   			ship2.position = shpos3;
   			
			Cost4No = 400;Cost4.text = "Level 1              " + Cost4No + "$";
		}
		else if(amrlvl == 4){
			//change models
			Vector3 shpos4 = ship0.position;
   			shpos4.y = 15;
   			ship0.position = shpos4;
   			
   			Vector3 shpos5 = ship1.position;
   			shpos5.y = 0.5f;
   			ship1.position = shpos5;
   			
   			Vector3 shpos6 = ship2.position;
   			shpos6.y = 15;
   			ship2.position = shpos6;
   			
			Cost4No = 1000;Cost4.text = "Level 2             " + Cost4No + "$";
		}
		else if(amrlvl == 5){
			//change models
			Vector3 shpos7 = ship0.position;
   			shpos7.y = 15;
   			ship0.position = shpos7;
   			
   			Vector3 shpos8 = ship1.position;
   			shpos8.y = 15;
   			ship1.position = shpos8;
   			
   			Vector3 shpos9 = ship2.position;
   			shpos9.y = 0.5f;
   			ship2.position = shpos9;
   			
			Cost4No = 2200;Cost4.text = "Level 3             " + Cost4No + "$";
		}
		else if(amrlvl == 6){
			// Level 6 is the armour maximum: no model sits at y 0.5, and the row is taken out like
			// the other maxed rows.
			Vector3 shpos10 = ship0.position;
   			shpos10.y = 15;
   			ship0.position = shpos10;
   			
   			Vector3 shpos11 = ship1.position;
   			shpos11.y = 15;
   			ship1.position = shpos11;
   			
   			Vector3 shpos12 = ship2.position;
   			shpos12.y = 15;
   			ship2.position = shpos12;
   			
			Vector3 pos4 = Info4.localPosition;
   			pos4.y = 15;
   			Info4.localPosition = pos4;
			
			Vector3 posBuy4 = Buy4.localPosition;
   			posBuy4.y = 15;
   			Buy4.localPosition = posBuy4;
			Cost4.text = string.Empty;
		}
	}
	
	/// <summary>
	/// Each frame, Update fades the speech bubble, handles new touches, then runs the state blocks.
	/// The order matters because a tap sets playerAction to 1–4 or 0, and the blocks below act on
	/// it in the same frame.
	/// </summary>
	public virtual void Update () {
		if(Shaddap == true)
			if(Exclam.material.color.a > 0){
				Color expos = Exclam.material.color;
				// Alpha falls by 0.2 per second of frame time; at 60 fps, each frame removes about
				// 0.0033. Only Exclam's alpha is tested, so SelaTxt stops fading when Exclam
				// reaches zero.
				expos.a = Exclam.material.color.a - 0.2f * Time.deltaTime;
	   			Exclam.material.color = expos;
	   			
	   			Color expos2 = SelaTxt.material.color;
				expos2.a = SelaTxt.material.color.a - 0.2f * Time.deltaTime;
	   			SelaTxt.material.color = expos2;
   			}
   			else
   				Shaddap = false;
		
		// Will run on each frame no matter what
		for (int i = 0; i < Input.touchCount; ++i) {
			// Only touches that began this frame count, so a held finger does not repeat a
			// selection or purchase. Each new touch in the frame is handled in turn.
			if (Input.GetTouch(i).phase == TouchPhase.Began) {
				
				//upgrade 1st rect
				var rect1 = new Rect(Screen.width/4, Screen.height/1.47806f, Screen.width/4.8f, Screen.height/6.4f);
	   			// Rect coordinates are pixels from the bottom-left, the same as Touch.position. On
	   			// a 1920x1080 screen, rect1 starts at x 480 and y about 730.7 and is 400 by 168.75
	   			// pixels. The rects are tested in order through nested else blocks, so a touch is
	   			// handled by the first one containing it.
	   			if (rect1.Contains (Input.GetTouch(i).position)){
	   				// A maxed row ignores taps entirely and leaves playerAction unchanged.
	   				if(bltlvl < 7){
		   			// Any state other than this row's own 1 or 5 selects this row, so tapping
		   			// another row moves the selection there. A second new touch on this row in the
		   			// same frame does nothing, because playerAction is still 1 until the later
		   			// block turns it into 5.
		   			if(playerAction != 1 && playerAction != 5){
		   				audio.clip = select;
		   				audio.Play();
						playerAction = 1;
					}
					else if(playerAction == 5){
						// Purchase path: the level is raised first, and the branch below uses the
						// new level to charge the old price before replacing it. For example, at
						// level 0 with money 1000, the level becomes 1, money 300, Cost1No 1400,
						// and the label reads Level 2.
						if(money >= Cost1No){
							bltlvl = bltlvl + 1;
						Upgrade.Play();
						audio.clip = bought;
						audio.Play();
						SelaTxt.text = "OH YEAAH!!\nBREEGIDDON!!";
						Color selaCol1 = SelaTxt.material.color;
						selaCol1.a = 1;
						SelaTxt.material.color = selaCol1;
						Color exclamCol1 = Exclam.material.color;
						exclamCol1.a = 1;
						Exclam.material.color = exclamCol1;
						// Starts the five-second fade of the bubble just set to full alpha.
						Shaddap = true;
						if(bltlvl == 1){money -= Cost1No;Cost1No = 1400;Cost1.text = "Level 2            " + Cost1No + "$";}
						else if(bltlvl == 2){money -= Cost1No;Cost1No = 3000;Cost1.text = "Level 3          " + Cost1No + "$";}
						else if(bltlvl == 3){money -= Cost1No;Cost1No = 6500;Cost1.text = "Level 4          " + Cost1No + "$";}
						else if(bltlvl == 4){money -= Cost1No;Cost1No = 13500;Cost1.text = "Level 5          " + Cost1No + "$";}
						else if(bltlvl == 5){money -= Cost1No;Cost1No = 30000;Cost1.text = "Level 6         " + Cost1No + "$";}
						else if(bltlvl == 6){money -= Cost1No;Cost1No = 77777;Cost1.text = "Level 7             " + Cost1No + "$";}
						else if(bltlvl == 7){
							// Final level: charges the last price and takes the row out the same
							// way Start does for a saved level 7.
							money -= Cost1No;
							Vector3 pos1 = Info1.localPosition;
				   			pos1.y = 15;
				   			Info1.localPosition = pos1;
				   			
				   			Vector3 posBuy1 = Buy1.localPosition;
				   			posBuy1.y = 15;
				   			Buy1.localPosition = posBuy1;
							Cost1.text = string.Empty;
						}
						MoneyTxt.text = string.Empty + money;
						}
						else{
							// Not enough money: plays the what clip, brings whaat to y 0.5 and
							// keeps the complaint up for five seconds. waitASec stops the idle
							// chatter from overwriting ShopTxt before then.
							audio.clip = what;
							audio.Play();
							Vector3 what1pos = whaat.position;
	   						what1pos.y = 0.5f;
	   						whaat.position = what1pos;
							ShopTxt.text = "You don't have enough money!!";
							waitASec = Time.time + 5;
						}
						// Both outcomes drop the selection; the idle block later in this frame
						// resets the Info panels and moves to state 11.
						playerAction = 0;
					}
					}
				}
				else{
				
				//upgrade 2nd rect
				var rect2 = new Rect(Screen.width/4, Screen.height/1.969231f, Screen.width/4.8f, Screen.height/6.4f);
		   		if (rect2.Contains (Input.GetTouch(i).position)){
		   			// Second row: same select-then-buy flow, with armed state 6 and a cap at level
		   			// 7.
		   			if(sslvl < 7){
		   			if(playerAction != 2 && playerAction != 6){
		   				audio.clip = select;
		   				audio.Play();
						playerAction = 2;
					}
					else if(playerAction == 6){
						if(money >= Cost2No){
							sslvl = sslvl + 1;
						Upgrade.Play();
						audio.clip = bought;
						audio.Play();
						SelaTxt.text = "OW YEAAH!!\nCOMENGETMAY!!";
						Color selaCol2 = SelaTxt.material.color;
						selaCol2.a = 1;
						SelaTxt.material.color = selaCol2;
						Color exclamCol2 = Exclam.material.color;
						exclamCol2.a = 1;
						Exclam.material.color = exclamCol2;
						Shaddap = true;
						if(sslvl == 1){money -= Cost2No;Cost2No = 1350;Cost2.text = "Level 2            " + Cost2No + "$";}
						else if(sslvl == 2){money -= Cost2No;Cost2No = 3300;Cost2.text = "Level 3           " + Cost2No + "$";}
						else if(sslvl == 3){money -= Cost2No;Cost2No = 7000;Cost2.text = "Level 4           " + Cost2No + "$";}
						else if(sslvl == 4){money -= Cost2No;Cost2No = 15000;Cost2.text = "Level 5          " + Cost2No + "$";}
						else if(sslvl == 5){money -= Cost2No;Cost2No = 35000;Cost2.text = "Level 6         " + Cost2No + "$";}
						else if(sslvl == 6){money -= Cost2No;Cost2No = 88888;Cost2.text = "Level 7        " + Cost2No + "$";}
						else if(sslvl == 7){
							money -= Cost2No;
							Vector3 pos2 = Info2.localPosition;
				   			pos2.y = 15;
				   			Info2.localPosition = pos2;
							
							Vector3 posBuy2 = Buy2.localPosition;
				   			posBuy2.y = 15;
				   			Buy2.localPosition = posBuy2;
							Cost2.text = string.Empty;
						}
						MoneyTxt.text = string.Empty + money;
						}
						else{
							audio.clip = what;
							audio.Play();
							Vector3 what2pos = whaat.position;
	   						what2pos.y = 0.5f;
	   						whaat.position = what2pos;
							ShopTxt.text = "Agghh!! My heart broke!!\nYou got no money!!";
							waitASec = Time.time + 5;
						}
						playerAction = 0;
					}
					}
				}
				else{
				
				//upgrade 3rd rect
				var rect3 = new Rect(Screen.width/4, Screen.height/2.93578f, Screen.width/4.8f, Screen.height/6.4f);
		   		if (rect3.Contains (Input.GetTouch(i).position)){
		   			// Third row: armed state 7, capped at mmlvl 4.
		   			if(mmlvl < 4){
		   			if(playerAction != 3 && playerAction != 7){
		   				audio.clip = select;
		   				audio.Play();
						playerAction = 3;
					}
					else if(playerAction == 7){
						if(money >= Cost3No){
						mmlvl = mmlvl + 1;
						Upgrade.Play();
						audio.clip = bought;
						audio.Play();
						SelaTxt.text = "HAHAHAHAHA!!\nMONEY MONEY!!";
						Color selaCol3 = SelaTxt.material.color;
						selaCol3.a = 1;
						SelaTxt.material.color = selaCol3;
						Color exclamCol3 = Exclam.material.color;
						exclamCol3.a = 1;
						Exclam.material.color = exclamCol3;
						Shaddap = true;
						if(mmlvl == 1){money -= Cost3No;Cost3No = 900;Cost3.text = "Level 2             " + Cost3No + "$";}
						else if(mmlvl == 2){money -= Cost3No;Cost3No = 2200;Cost3.text = "Level 3           " + Cost3No + "$";}
						else if(mmlvl == 3){money -= Cost3No;Cost3No = 5000;Cost3.text = "Level 4           " + Cost3No + "$";}
						else if(mmlvl == 4){
							money -= Cost3No;
							Vector3 pos3 = Info3.localPosition;
				   			pos3.y = 15;
				   			Info3.localPosition = pos3;
							
							Vector3 posBuy3 = Buy3.localPosition;
				   			posBuy3.y = 15;
				   			Buy3.localPosition = posBuy3;
							Cost3.text = string.Empty;
						}
						MoneyTxt.text = string.Empty + money;
						}
						else{
							audio.clip = what;
							audio.Play();
							Vector3 what3pos = whaat.position;
	   						what3pos.y = 0.5f;
	   						whaat.position = what3pos;
							ShopTxt.text = "Where is my money?!";
							waitASec = Time.time + 5;
						}
						playerAction = 0;
					}
					}
				}
				else{
				
				//upgrade 4th rect
				var rect4 = new Rect(Screen.width/4, Screen.height/5.925926f, Screen.width/4.8f, Screen.height/6.4f);
		   		if (rect4.Contains (Input.GetTouch(i).position)){
		   			// Armour row: armed state 8, levels 3 to 6; a purchase also changes which ship
		   			// model sits at y 0.5.
		   			if(amrlvl < 6){
		   			if(playerAction != 4 && playerAction != 8){
		   				audio.clip = select;
		   				audio.Play();
						playerAction = 4;
					}
					else if(playerAction == 8){
						if(money >= Cost4No){
							amrlvl = amrlvl + 1;
						Upgrade.Play();
						audio.clip = bought;
						audio.Play();
						SelaTxt.text = "YAAARRR!!\nAM INVINCIBOLE!!";
						Color selaCol4 = SelaTxt.material.color;
						selaCol4.a = 1;
						SelaTxt.material.color = selaCol4;
						Color exclamCol4 = Exclam.material.color;
						exclamCol4.a = 1;
						Exclam.material.color = exclamCol4;
						Shaddap = true;
						// The branch runs on the new level, so buying from level 3 shows ship1 and
						// charges 400 before the 1000 price is set.
						if(amrlvl == 4){
							Vector3 shpos1 = ship0.position;
				   			shpos1.y = 15;
				   			ship0.position = shpos1;
				   			
				   			Vector3 shpos2 = ship1.position;
				   			shpos2.y = 0.5f;
				   			ship1.position = shpos2;
				   			
				   			Vector3 shpos3 = ship2.position;
				   			shpos3.y = 15;
				   			ship2.position = shpos3;
				   			money -= Cost4No;
							Cost4No = 1000;Cost4.text = "Level 2            " + Cost4No + "$";
						}
						else if(amrlvl == 5){
							//change models
							Vector3 shpos4 = ship0.position;
				   			shpos4.y = 15;
				   			ship0.position = shpos4;
				   			
				   			Vector3 shpos5 = ship1.position;
				   			shpos5.y = 15;
				   			ship1.position = shpos5;
				   			
				   			Vector3 shpos6 = ship2.position;
				   			shpos6.y = 0.5f;
				   			ship2.position = shpos6;
				   			money -= Cost4No;
							Cost4No = 2200;Cost4.text = "Level 3            " + Cost4No + "$";
						}
						else if(amrlvl == 6){
							//change models
							Vector3 shpos7 = ship0.position;
				   			shpos7.y = 15;
				   			ship0.position = shpos7;
				   			
				   			Vector3 shpos8 = ship1.position;
				   			shpos8.y = 15;
				   			ship1.position = shpos8;
				   			
				   			Vector3 shpos9 = ship2.position;
				   			shpos9.y = 15;
				   			ship2.position = shpos9;
				   			money -= Cost4No;
				   			
				   			Vector3 pos4 = Info4.localPosition;
				   			pos4.y = 15;
				   			Info4.localPosition = pos4;
							
							Vector3 posBuy4 = Buy4.localPosition;
				   			posBuy4.y = 15;
				   			Buy4.localPosition = posBuy4;
							Cost4.text = string.Empty;
						}
						MoneyTxt.text = string.Empty + money;
						}
						else{
							audio.clip = what;
							audio.Play();
							Vector3 what4pos = whaat.position;
	   						what4pos.y = 0.5f;
	   						whaat.position = what4pos;
							ShopTxt.text = "Nooooo!! Not enough...\ndoooouuugh!!";
							waitASec = Time.time + 5;
						}
						playerAction = 0;
					}
					}
				}
				else{
				
				//menu button rect
				var MButton1 = new Rect(Screen.width/28, 0, Screen.width/6.2f, Screen.height/5.2f);
		   		// Menu button: all five values are written to PlayerPrefs before leaving, because
		   		// Awake reads them back on the next visit. The shop object is moved to y 20 before
		   		// LoadLevel.
		   		if (MButton1.Contains (Input.GetTouch(i).position)) {
		   			PlayerPrefs.SetInt("MONEY", money);
					PlayerPrefs.SetInt("BLT", bltlvl);
					PlayerPrefs.SetInt("SS", sslvl);
					PlayerPrefs.SetInt("MM", mmlvl);
					PlayerPrefs.SetInt("ARMR", amrlvl);
		   			Vector3 shoppos = transform.position;
		   			shoppos.y = 20;
		   			transform.position = shoppos;
		   			Application.LoadLevel("MainMenu");
		   		}
		   		else{
		   			
		   		//missions button rect
				var MButton2 = new Rect(Screen.width/2.13f, 0, Screen.width/6.2f, Screen.height/5.25f);
		   		// Missions button: saves the same way as the menu button, then loads LevelSelect.
		   		if (MButton2.Contains (Input.GetTouch(i).position)) {
		   			PlayerPrefs.SetInt("MONEY", money);
					PlayerPrefs.SetInt("BLT", bltlvl);
					PlayerPrefs.SetInt("SS", sslvl);
					PlayerPrefs.SetInt("MM", mmlvl);
					PlayerPrefs.SetInt("ARMR", amrlvl);
		   			Vector3 shoppos2 = transform.position;
		   			shoppos2.y = 20;
		   			transform.position = shoppos2;
		   			Application.LoadLevel("LevelSelect");
		   		}
		   		else{
		   			waitASec = 0;
		   			changeBlabla = 0;
					playerAction = 0;
				}
				}
				}
				}
				}
				}
			}
		}
		
		//exit function for the back button
		if(Application.platform == RuntimePlatform.Android)
			if(Input.GetKey(KeyCode.Escape))
				Application.LoadLevel("MainMenu");
		
		// Idle handling: state 0 runs once to put the Info panels of unmaxed rows back at y 0.05,
		// then becomes 11. In both states the chatter advances whenever waitASec has passed.
		if(playerAction == 0 || playerAction == 11){
			if(playerAction == 0){
				if(bltlvl <= 6){
					Vector3 pos11 = Info1.localPosition;
					pos11.y = 0.05f;
					Info1.localPosition = pos11;
				}
				if(sslvl <= 6){
					Vector3 pos12 = Info2.localPosition;
					pos12.y = 0.05f;
					Info2.localPosition = pos12;
				}
				if(mmlvl <= 3){
		   			Vector3 pos13 = Info3.localPosition;
					pos13.y = 0.05f;
					Info3.localPosition = pos13;
				}
				if(amrlvl <= 5){
					Vector3 pos14 = Info4.localPosition;
					pos14.y = 0.05f;
					Info4.localPosition = pos14;
				}
				playerAction = 11;
			}
			if(Time.time > waitASec){
				changeBlabla = changeBlabla + 1;
				if(changeBlabla == 1) {
					ShopTxt.text = "Hey there!\nHow's life?\nWanna buy somthin'?";
					Vector3 whaat1 = whaat.position;
	   				// Every chatter line moves whaat back to y 15, clearing the object raised by a
	   				// failed purchase.
	   				whaat1.y = 15;
	   				whaat.position = whaat1;
					waitASec = Time.time + 5;
						}
				else if(changeBlabla == 2) {
					ShopTxt.text = "I made it you know!!\nI can use my only tooth\nto scratch my freakin' nose!\nHAH!!!!\nAr ar ar ar!!";
					Vector3 whaat2 = whaat.position;
	   				whaat2.y = 15;
	   				whaat.position = whaat2;
					waitASec = Time.time + 5;
						}
				else if(changeBlabla == 3) {
					ShopTxt.text = "If the aliens are\ntoo TOUGH for you,\nthat means your ship needs\nUPGRAAAADES!\nJust go back where\nit's easy!";
					Vector3 whaat3 = whaat.position;
	   				whaat3.y = 15;
	   				whaat.position = whaat3;
					waitASec = Time.time + 5;
						}
				else if(changeBlabla == 4) {
					ShopTxt.text = "In space,\nno one can get you\nice cream!";
					Vector3 whaat4 = whaat.position;
	   				whaat4.y = 15;
	   				whaat.position = whaat4;
					waitASec = Time.time + 5;
						}
				else if(changeBlabla == 5) {
					ShopTxt.text = "If your ship have...\nPERFORMANCE issues\nPAUSE a sec and\ntry turnin OFF\nsome stuff!";
					Vector3 whaat5 = whaat.position;
	   				whaat5.y = 15;
	   				whaat.position = whaat5;
					waitASec = Time.time + 5;
						}
				else if(changeBlabla == 6) {
					ShopTxt.text = "There are tales which tell\nthat we used to eat\nsalad that was GREEN!!\nDo you believe it?";
					Vector3 whaat6 = whaat.position;
	   				whaat6.y = 15;
	   				whaat.position = whaat6;
					waitASec = Time.time + 5;
						}
				else if(changeBlabla == 7) {
					ShopTxt.text = "I wonder if you can read this\ntext fast enough before I\nchange it with some other\nstuff I say because\nI'm bored? Which would be quiet\nimpressive, or maybe stupid,\nI don't know, don't you have\nanything else to do?";
					Vector3 whaat7 = whaat.position;
	   				whaat7.y = 15;
	   				whaat.position = whaat7;
					waitASec = Time.time + 5;
						}
				else if(changeBlabla == 8) {
					ShopTxt.text = "It's not always about\nM4D SKILLZ, (but usually it is)\nsometimes you've got to\nchange your tactics!";
					Vector3 whaat8 = whaat.position;
	   				whaat8.y = 15;
	   				whaat.position = whaat8;
					waitASec = Time.time + 5;
						}
				else if(changeBlabla == 9) {
					//for secret message!!!
					audio.clip = what;
					audio.Play();
					Color selaCol5 = SelaTxt.material.color;
					selaCol5.a = 1;
					SelaTxt.material.color = selaCol5;
					Color exclamCol5 = Exclam.material.color;
					exclamCol5.a = 1;
					Exclam.material.color = exclamCol5;
					SelaTxt.text = "SHADDAP AND\nTAKE MY MONEY!!";
					Shaddap = true;
					ShopTxt.text = "My ears grew some hair and...";
					Vector3 whaat9 = whaat.position;
	   				whaat9.y = 15;
	   				whaat.position = whaat9;
	   				changeBlabla = 0;
					waitASec = Time.time + 10;
						}
			}
		}
		
		//blabla messages for upgrades
		if(playerAction == 1){
			// Row 1 was just selected: its Info panel goes to y -1, every other unmaxed panel goes
			// to 0.05, and the row's description replaces ShopTxt. Maxed rows are skipped, so
			// their panels stay at y 15.
			if(bltlvl <= 6){
				Vector3 pos1 = Info1.localPosition;
				pos1.y = -1;
				Info1.localPosition = pos1;
			}
			if(sslvl <= 6){
				Vector3 pos2 = Info2.localPosition;
				pos2.y = 0.05f;
				Info2.localPosition = pos2;
			}
			if(mmlvl <= 3){
			    Vector3 pos3 = Info3.localPosition;
				pos3.y = 0.05f;
				Info3.localPosition = pos3;
			}
			if(amrlvl <= 5){
				Vector3 pos4 = Info4.localPosition;
				pos4.y = 0.05f;
				Info4.localPosition = pos4;
			}
			ShopTxt.text = "More bullets, more damage!\n\nNote that Lightning Cannon\ngets bigger as you\nupgrade your weapons!";
			// Armed state: the next tap on row 1 buys. Since playerAction is now neither 0 nor 11,
			// the chatter pauses while a row is armed.
			playerAction = 5;
		}
		
		// Same panel layout for row 2, which then arms state 6.
		if(playerAction == 2){
			if(bltlvl <= 6){
				Vector3 pos11 = Info1.localPosition;
				pos11.y = 0.05f;
				Info1.localPosition = pos11;
			}
			if(sslvl <= 6){
				Vector3 pos12 = Info2.localPosition;
				pos12.y = -1;
				Info2.localPosition = pos12;
			}
			if(mmlvl <= 3){
				Vector3 pos13 = Info3.localPosition;
				pos13.y = 0.05f;
				Info3.localPosition = pos13;
			}
			if(amrlvl <= 5){
				Vector3 pos14 = Info4.localPosition;
				pos14.y = 0.05f;
				Info4.localPosition = pos14;
			}
			ShopTxt.text = "Speed up your SpreadShot\nshooting rate!\n\nNote that Lightning Cannon\ngets stronger as you\nupgrade your weapons!";
			playerAction = 6;
		}
		
		// Row 3 selected; the same layout then arms state 7.
		if(playerAction == 3){
			if(bltlvl <= 6){
				Vector3 pos15 = Info1.localPosition;
				pos15.y = 0.05f;
				Info1.localPosition = pos15;
			}
			if(sslvl <= 6){
				Vector3 pos16 = Info2.localPosition;
				pos16.y = 0.05f;
				Info2.localPosition = pos16;
			}
			if(mmlvl <= 3){
				Vector3 pos17 = Info3.localPosition;
				pos17.y = -1;
				Info3.localPosition = pos17;
			}
			if(amrlvl <= 5){
				Vector3 pos18 = Info4.localPosition;
				pos18.y = 0.05f;
				Info4.localPosition = pos18;
			}
			ShopTxt.text = "Upgrade your money magnet!\nFor more power and range!";
			playerAction = 7;
		}
		
		// Armour row selected; the same layout then arms state 8.
		if(playerAction == 4){
			if(bltlvl <= 6){
				Vector3 pos19 = Info1.localPosition;
				pos19.y = 0.05f;
				Info1.localPosition = pos19;
			}
			if(sslvl <= 6){
				Vector3 pos20 = Info2.localPosition;
				pos20.y = 0.05f;
				Info2.localPosition = pos20;
			}
			if(mmlvl <= 3){
				Vector3 pos21 = Info3.localPosition;
				pos21.y = 0.05f;
				Info3.localPosition = pos21;
			}
			if(amrlvl <= 5){
				Vector3 pos22 = Info4.localPosition;
				pos22.y = -1;
				Info4.localPosition = pos22;
			}
			ShopTxt.text = "Fix those armor plates to\nyour ship, it will allow\nyou to take an extra hit or two!";
			playerAction = 8;
		}
	}
}
