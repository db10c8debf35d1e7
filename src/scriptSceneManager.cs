/*
 * Runs one level's scene. On wake it loads saved money and armor count, and on start it picks the
 * player's skin from that count. Each frame it shows money, turns the polled hurt and
 * playerMessage flags into a code on the current level's dialog, and checks on a one-second tick
 * whether the lives are gone or the boss is dead. Once the level is finished, GameOver fades out,
 * saves money and loads the next scene. Coins spawns pooled explosion and coin objects, one per
 * frame.
 */
using System.Collections;

[System.Serializable]
public class scriptSceneManager : UnityEngine.MonoBehaviour {

	
	/// <summary>
	/// Overwritten in Awake from the "ARMR" preference, so this inspector value never survives.
	/// Start maps values 3 to 6 onto the four skins.
	/// </summary>
	public int lives = 4;
	/// <summary>
	/// Selects which dialog field receives codes; only 1 to 30 match a dialog, so any other value
	/// notifies none. Only level 30 can route to the ending scene.
	/// </summary>
	public int level = 0;
	
	/// <summary>
	/// Only the dialog whose number equals level is touched, so the others may stay null. Its hurt
	/// field receives code 1, 2 or 3 from lives left after a hit, or 4 for a player message.
	/// </summary>
	public DialogSTSP01 dialog1 = null;
	public DialogSTSP02 dialog2 = null;
	public DialogSTSP03 dialog3 = null;
	public DialogSTSP04 dialog4 = null;
	public DialogSTSP05 dialog5 = null;
	public DialogSTSP06 dialog6 = null;
	public DialogSTSP07 dialog7 = null;
	public DialogSTSP08 dialog8 = null;
	public DialogSTSP09 dialog9 = null;
	public DialogSTSP10 dialog10 = null;
	public DialogSTSP11 dialog11 = null;
	public DialogSTSP12 dialog12 = null;
	public DialogSTSP13 dialog13 = null;
	public DialogSTSP14 dialog14 = null;
	public DialogSTSP15 dialog15 = null;
	public DialogSTSP16 dialog16 = null;
	public DialogSTSP17 dialog17 = null;
	public DialogSTSP18 dialog18 = null;
	public DialogSTSP19 dialog19 = null;
	public DialogSTSP20 dialog20 = null;
	public DialogSTSP21 dialog21 = null;
	public DialogSTSP22 dialog22 = null;
	public DialogSTSP23 dialog23 = null;
	public DialogSTSP24 dialog24 = null;
	public DialogSTSP25 dialog25 = null;
	public DialogSTSP26 dialog26 = null;
	public DialogSTSP27 dialog27 = null;
	public DialogSTSP28 dialog28 = null;
	public DialogSTSP29 dialog29 = null;
	public DialogSTSP30 dialog30 = null;
	
	
	
	/// <summary>
	/// Replaced in Awake by a lookup by object name, so the scene must contain that object.
	/// </summary>
	public UnityEngine.GameObject player = null;
	
	/// <summary>
	/// Once true, Update stops checking end conditions and only waits for the waitASec deadline
	/// before starting GameOver.
	/// </summary>
	public bool levelFinish = false;
	
	/// <summary>
	/// Polled each frame and cleared after handling, so each time it is set costs exactly one life.
	/// </summary>
	public bool hurt = false;
	/// <summary>
	/// Only the value 1 is acted on; it is reset to 0 afterwards, and other values are ignored.
	/// </summary>
	public int playerMessage = 0;
	
	public UnityEngine.GUIText guiMoney = null;
	
	/// <summary>
	/// Loaded from "MONEY" in Awake, shown every frame and written back in GameOver.
	/// </summary>
	public int money = 0;
	
	
	public int bossKillCount = 1; // 0 once the boss is dead; leave at 1 on levels without a boss.
	
	public UnityEngine.Texture skin0 = null;
	public UnityEngine.Texture skin1 = null;
	public UnityEngine.Texture skin2 = null;
	public UnityEngine.Texture skin3 = null;

	/// <summary>
	/// Its volume is lowered once when GameOver begins.
	/// </summary>
	public UnityEngine.AudioSource levelMusic = null;

	public UnityEngine.GameObject copperGO = null;

	public UnityEngine.GameObject silverGO = null;

	public UnityEngine.GameObject goldGO = null;

	/// <summary>
	/// Awake swaps the texture on its shared material, which changes every object sharing that
	/// material, not just one instance.
	/// </summary>
	public UnityEngine.GameObject xplsion = null;

	/// <summary>
	/// Cached transform whose rotation is given to every object Coins spawns.
	/// </summary>
	private UnityEngine.Transform tr;
	
	private scriptPlayer scriptP;	
	/// <summary>
	/// Time deadline. Update acts only after Time.time passes it, and it is set to float.MaxValue
	/// once GameOver starts.
	/// </summary>
	private float waitASec = 0.0f;


	
	public virtual void Awake() {
	
		useGUILayout = false;
		player = UnityEngine.GameObject.Find("FeistyHamsterBase");
		scriptP = player.GetComponent(typeof(scriptPlayer)) as scriptPlayer;
		// PlayerPrefs.GetInt yields 0 for a missing key, so with no saved armor lives starts at 0
		// and the first tick in Update finishes the level.
		money = UnityEngine.PlayerPrefs.GetInt("MONEY");
		lives = UnityEngine.PlayerPrefs.GetInt("ARMR");
		tr = this.transform;
		// A main camera higher than 50 on y gets the low-definition explosion sprite; otherwise
		// the full sprite is used.
		if (UnityEngine.Camera.main.transform.position.y > 50)
		{
			this.xplsion.renderer.sharedMaterial.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load("ExplosionSprite_LowDef", typeof(UnityEngine.Texture2D));
		}
		else
	 	{
			this.xplsion.renderer.sharedMaterial.mainTexture = (UnityEngine.Texture2D)UnityEngine.Resources.Load("ExplosionSprite", typeof(UnityEngine.Texture2D));
 		}


	}
	
	public virtual void Start() {
		
		// Only lives 3 to 6 change the texture; any other count leaves the player's texture as it
		// was.
		if (lives == 3) {
			player.renderer.material.mainTexture
			 = skin0;
		}
		else if (lives == 4) {
			player.renderer.material.mainTexture
			 = skin1;
		}
		else if (lives == 5) {
			player.renderer.material.mainTexture
			 = skin2;
		}
		else if (lives == 6) {
			player.renderer.material.mainTexture
			 = skin3;
		}
	}
	
	public virtual void Update() {
		// Rebuilt every frame, so changes to money made elsewhere show on the next frame.
		guiMoney.text = (string.Empty + money);
		
		if (hurt == true) {
			
			// Both this counter and the player script's counter drop, keeping the two in step.
			lives -= 1;
			scriptP.lives = scriptP.lives - 1;
			
			// The code is chosen from lives after the decrement. Starting at 4, the first hit
			// leaves 3 and sends 1, the next sends 2, then 3. The fourth hit leaves 0, sends
			// nothing, and the end check picks it up.
			if (lives >= 3)  {
				
				if (level == 1)
				{
					dialog1.hurt = 1;
				}
				else if (level == 2)
				{
					dialog2.hurt = 1;
				}
				else if (level == 3)
				{
					dialog3.hurt = 1;
				}
				else if (level == 4)
				{
					dialog4.hurt = 1;
				}
				else if (level == 5)
				{
					dialog5.hurt = 1;
				}
				else if (level == 6)
				{
					dialog6.hurt = 1;
				}
				else if (level == 7)
				{
					dialog7.hurt = 1;
				}
				else if (level == 8)
				{
					dialog8.hurt = 1;
				}
				else if (level == 9)
				{
					dialog9.hurt = 1;
				}
				else if (level == 10)
				{
					dialog10.hurt = 1;
				}
				else if (level == 11)
				{
					dialog11.hurt = 1;
				}
				else if (level == 12)
				{
					dialog12.hurt = 1;
				}
				else if (level == 13)
				{
					dialog13.hurt = 1;
				}
				else if (level == 14)
				{
					dialog14.hurt = 1;
				}
				else if (level == 15)
				{
					dialog15.hurt = 1;
				}
				else if (level == 16)
				{
					dialog16.hurt = 1;
				}
				else if (level == 17)
				{
					dialog17.hurt = 1;
				}
				else if (level == 18)
				{
					dialog18.hurt = 1;
				}
				else if (level == 19)
				{
					dialog19.hurt = 1;
				}
				else if (level == 20)
				{
					dialog20.hurt = 1;
				}
				else if (level == 21)
				{
					dialog21.hurt = 1;
				}
				else if (level == 22)
				{
					dialog22.hurt = 1;
				}
				else if (level == 23)
				{
					dialog23.hurt = 1;
				}
				else if (level == 24)
				{
					dialog24.hurt = 1;
				}
				else if (level == 25)
				{
					dialog25.hurt = 1;
				}
				else if (level == 26)
				{
					dialog26.hurt = 1;
				}
				else if (level == 27)
				{
					dialog27.hurt = 1;
				}
				else if (level == 28)
				{
					dialog28.hurt = 1;
				}
				else if (level == 29)
				{
					dialog29.hurt = 1;
				}
				else if (level == 30)
				{
					dialog30.hurt = 1;
				}	
				
			}
			else if (lives == 2) {
				
				if (level == 1)
				{
					dialog1.hurt = 2;
				}
				else if (level == 2)
				{
					dialog2.hurt = 2;
				}
				else if (level == 3)
				{
					dialog3.hurt = 2;
				}
				else if (level == 4)
				{
					dialog4.hurt = 2;
				}
				else if (level == 5)
				{
					dialog5.hurt = 2;
				}
				else if (level == 6)
				{
					dialog6.hurt = 2;
				}
				else if (level == 7)
				{
					dialog7.hurt = 2;
				}
				else if (level == 8)
				{
					dialog8.hurt = 2;
				}
				else if (level == 9)
				{
					dialog9.hurt = 2;
				}
				else if (level == 10)
				{
					dialog10.hurt = 2;
				}
				else if (level == 11)
				{
					dialog11.hurt = 2;
				}
				else if (level == 12)
				{
					dialog12.hurt = 2;
				}
				else if (level == 13)
				{
					dialog13.hurt = 2;
				}
				else if (level == 14)
				{
					dialog14.hurt = 2;
				}
				else if (level == 15)
				{
					dialog15.hurt = 2;
				}
				else if (level == 16)
				{
					dialog16.hurt = 2;
				}
				else if (level == 17)
				{
					dialog17.hurt = 2;
				}
				else if (level == 18)
				{
					dialog18.hurt = 2;
				}
				else if (level == 19)
				{
					dialog19.hurt = 2;
				}
				else if (level == 20)
				{
					dialog20.hurt = 2;
				}
				else if (level == 21)
				{
					dialog21.hurt = 2;
				}
				else if (level == 22)
				{
					dialog22.hurt = 2;
				}
				else if (level == 23)
				{
					dialog23.hurt = 2;
				}
				else if (level == 24)
				{
					dialog24.hurt = 2;
				}
				else if (level == 25)
				{
					dialog25.hurt = 2;
				}
				else if (level == 26)
				{
					dialog26.hurt = 2;
				}
				else if (level == 27)
				{
					dialog27.hurt = 2;
				}
				else if (level == 28)
				{
					dialog28.hurt = 2;
				}
				else if (level == 29)
				{
					dialog29.hurt = 2;
				}
				else if (level == 30)
				{
					dialog30.hurt = 2;
				}
				
			}
			else if (lives == 1) {
				
				if (level == 1)
				{
					dialog1.hurt = 3;
				}
				else if (level == 2)
				{
					dialog2.hurt = 3;
				}
				else if (level == 3)
				{
					dialog3.hurt = 3;
				}
				else if (level == 4)
				{
					dialog4.hurt = 3;
				}
				else if (level == 5)
				{
					dialog5.hurt = 3;
				}
				else if (level == 6)
				{
					dialog6.hurt = 3;
				}
				else if (level == 7)
				{
					dialog7.hurt = 3;
				}
				else if (level == 8)
				{
					dialog8.hurt = 3;
				}
				else if (level == 9)
				{
					dialog9.hurt = 3;
				}
				else if (level == 10)
				{
					dialog10.hurt = 3;
				}
				else if (level == 11)
				{
					dialog11.hurt = 3;
				}
				else if (level == 12)
				{
					dialog12.hurt = 3;
				}
				else if (level == 13)
				{
					dialog13.hurt = 3;
				}
				else if (level == 14)
				{
					dialog14.hurt = 3;
				}
				else if (level == 15)
				{
					dialog15.hurt = 3;
				}
				else if (level == 16)
				{
					dialog16.hurt = 3;
				}
				else if (level == 17)
				{
					dialog17.hurt = 3;
				}
				else if (level == 18)
				{
					dialog18.hurt = 3;
				}
				else if (level == 19)
				{
					dialog19.hurt = 3;
				}
				else if (level == 20)
				{
					dialog20.hurt = 3;
				}
				else if (level == 21)
				{
					dialog21.hurt = 3;
				}
				else if (level == 22)
				{
					dialog22.hurt = 3;
				}
				else if (level == 23)
				{
					dialog23.hurt = 3;
				}
				else if (level == 24)
				{
					dialog24.hurt = 3;
				}
				else if (level == 25)
				{
					dialog25.hurt = 3;
				}
				else if (level == 26)
				{
					dialog26.hurt = 3;
				}
				else if (level == 27)
				{
					dialog27.hurt = 3;
				}
				else if (level == 28)
				{
					dialog28.hurt = 3;
				}
				else if (level == 29)
				{
					dialog29.hurt = 3;
				}
				else if (level == 30)
				{
					dialog30.hurt = 3;
				}
			}
			
			
			// Cleared only after the branches, so a hit at 0 lives still costs a life without
			// notifying a dialog.
			hurt = false;
		}
		
		// Sends code 4 whatever the lives count.
		if (playerMessage == 1) {
			
			if (level == 1)
			{
				dialog1.hurt = 4;
			}
			else if (level == 2)
			{
				dialog2.hurt = 4;
			}
			else if (level == 3)
			{
				dialog3.hurt = 4;
			}
			else if (level == 4)
			{
				dialog4.hurt = 4;
			}
			else if (level == 5)
			{
				dialog5.hurt = 4;
			}
			else if (level == 6)
			{
				dialog6.hurt = 4;
			}
			else if (level == 7)
			{
				dialog7.hurt = 4;
			}
			else if (level == 8)
			{
				dialog8.hurt = 4;
			}
			else if (level == 9)
			{
				dialog9.hurt = 4;
			}
			else if (level == 10)
			{
				dialog10.hurt = 4;
			}
			else if (level == 11)
			{
				dialog11.hurt = 4;
			}
			else if (level == 12)
			{
				dialog12.hurt = 4;
			}
			else if (level == 13)
			{
				dialog13.hurt = 4;
			}
			else if (level == 14)
			{
				dialog14.hurt = 4;
			}
			else if (level == 15)
			{
				dialog15.hurt = 4;
			}
			else if (level == 16)
			{
				dialog16.hurt = 4;
			}
			else if (level == 17)
			{
				dialog17.hurt = 4;
			}
			else if (level == 18)
			{
				dialog18.hurt = 4;
			}
			else if (level == 19)
			{
				dialog19.hurt = 4;
			}
			else if (level == 20)
			{
				dialog20.hurt = 4;
			}
			else if (level == 21)
			{
				dialog21.hurt = 4;
			}
			else if (level == 22)
			{
				dialog22.hurt = 4;
			}
			else if (level == 23)
			{
				dialog23.hurt = 4;
			}
			else if (level == 24)
			{
				dialog24.hurt = 4;
			}
			else if (level == 25)
			{
				dialog25.hurt = 4;
			}
			else if (level == 26)
			{
				dialog26.hurt = 4;
			}
			else if (level == 27)
			{
				dialog27.hurt = 4;
			}
			else if (level == 28)
			{
				dialog28.hurt = 4;
			}
			else if (level == 29)
			{
				dialog29.hurt = 4;
			}
			else if (level == 30)
			{
				dialog30.hurt = 4;
			}
			
			playerMessage = 0;
		}
		
		// At most one check per second. For example, at time 10.2 the deadline moves to 11.2, and
		// nothing here runs again until time passes that.
		if (levelFinish == false && UnityEngine.Time.time > waitASec) {
			
			waitASec = UnityEngine.Time.time
			 + 1;
			
			// Pushes the deadline to two seconds out. The else branch then waits those two seconds
			// before starting GameOver.
			if (lives <= 0) {
					waitASec = UnityEngine.Time.time
					 + 2;
					levelFinish = true;
			}		
			
			// A boss death also removes player control. If lives and boss end in the same tick,
			// both set the same two-second deadline.
			if (bossKillCount == 0) {
				waitASec = UnityEngine.Time.time
				 + 2;
				scriptP.playerControl = false;
				levelFinish = true;
			}				
		}
		
		else if (levelFinish == true && UnityEngine.Time.time > waitASec) {
			// Started once only, because float.MaxValue keeps this branch from ever matching
			// again.
			StartCoroutine(GameOver());
			waitASec = float.MaxValue;
		}
	}
	
	/// <summary>
	/// The volume cut runs once, by 0.4 times one frame's duration; at 60 fps that is about 0.0067.
	/// </summary>
	public virtual IEnumerator GameOver() {
		((UnityEngine.AudioSource)levelMusic.GetComponent(typeof(UnityEngine.AudioSource))).volume = ((UnityEngine.AudioSource)levelMusic.GetComponent(typeof(UnityEngine.AudioSource))).volume
		 - 0.4f * UnityEngine.Time.deltaTime;
		UnityEngine.Camera.main.SendMessage("fadeOut");
		// Saving and scene loading wait one second after the fade is requested.
		yield return new UnityEngine.WaitForSeconds(1);

		// Only money is saved here; lives are not written back.
		UnityEngine.PlayerPrefs.SetInt("MONEY", money);
		
		// Level 30 with the boss dead goes to the ending scene. Every other case, including a lost
		// level 30, goes to the shop.
		if(level != 30) {
			UnityEngine.Application.LoadLevel("ScreenShop");
		}
		else {
			if(bossKillCount == 0) {
			 	UnityEngine.Application.LoadLevel("THEEND");
			}
			else {
		 		UnityEngine.Application.LoadLevel("ScreenShop");
			}
		}
	}

	/// <summary>
	/// Must be run with StartCoroutine. It spawns the explosion one unit above pos, then copper,
	/// silver and gold coins at pos, one per frame. For example, Coins(2, 1, 0, p) spreads four
	/// spawns over four frames. Zero or negative counts spawn none of that kind.
	/// </summary>
	public virtual IEnumerator Coins(int copper, int silver, int gold, UnityEngine.Vector3 pos) {
		UnityEngine.GameObject spawner = null;
		spawner = ObjectPoolManager.CreatePooled(this.xplsion, pos + new UnityEngine.Vector3(0f, 1f, 0f), tr.rotation) as UnityEngine.GameObject;
		// Waits a frame so the first coin appears after the explosion's frame.
		yield return null;
		int i = 0;
		while (i < copper) {
			spawner = ObjectPoolManager.CreatePooled(this.copperGO, pos, tr.rotation) as UnityEngine.GameObject;
			yield return null;
			i++;
		}
		i = 0;
		while (i < silver) {
			spawner = ObjectPoolManager.CreatePooled(this.silverGO, pos, tr.rotation) as UnityEngine.GameObject;
			yield return null;
			i++;
		}
		i = 0;
		while (i < gold) {
			spawner = ObjectPoolManager.CreatePooled(this.goldGO, pos, tr.rotation) as UnityEngine.GameObject;
			yield return null;
			i++;
		}
	}

}
