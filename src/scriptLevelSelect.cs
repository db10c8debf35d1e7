/*
 * Runs a two-page level-select screen with 15 cells per page. Awake reads the highest reached
 * level from the PlayerPrefs key "LVL" and picks the page and its texture. Start shows the money
 * count and calls initializePage, which sets the fifteen glow lights and the green marker from
 * level and page. Update turns each touch that has just begun into a shop, menu, play, website or
 * page-switch action, or, through selectOnGrid, into a level choice kept in select. Play runs
 * GoLevel, which fades out, removes the menu music object and loads the scene for select.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class scriptLevelSelect : MonoBehaviour
{
	/// <summary>
	/// Fifteen grid lights, one per cell on the current page. The number is the cell's position in
	/// the grid: 1 to 5 is the top row and 11 to 15 the bottom row. On page 1 the same lights stand
	/// for levels 16 to 30.
	/// </summary>
	public Transform glowLight1;

	public Transform glowLight2;

	public Transform glowLight3;

	public Transform glowLight4;

	public Transform glowLight5;

	public Transform glowLight6;

	public Transform glowLight7;

	public Transform glowLight8;

	public Transform glowLight9;

	public Transform glowLight10;

	public Transform glowLight11;

	public Transform glowLight12;

	public Transform glowLight13;

	public Transform glowLight14;

	public Transform glowLight15;

	/// <summary>
	/// Marker placed over the chosen cell's light at height 1.5. initializePage moves it to the
	/// highest reached level, and selectOnGrid moves it to a tapped cell.
	/// </summary>
	public Transform glowGreen;

	/// <summary>
	/// Shows the "MONEY" PlayerPrefs value. It is set once in Start.
	/// </summary>
	public GUIText MoneyTxt;

	/// <summary>
	/// Background textures for page 0 (levels 1–15) and page 1 (levels 16–30), swapped onto this
	/// object's material.
	/// </summary>
	public Texture page0;

	public Texture page1;

	/// <summary>
	/// Filled only in GoLevel, by looking the music object up by name just before it is destroyed.
	/// </summary>
	public GameObject gameMusic;

	/// <summary>
	/// Highest reached level, read once in Awake and never changed here. Cells with a number above
	/// it cannot be selected.
	/// </summary>
	private int level;

	/// <summary>
	/// Current page, 0 or 1. It sets both the grid's level offset and which branch of
	/// initializePage runs.
	/// </summary>
	private int page;

	/// <summary>
	/// Level number that GoLevel will load. It starts at level, then changes when a cell is tapped
	/// or when initializePage forces it to 15.
	/// </summary>
	private int select;

	private Transform tr;

	public virtual void Awake()
	{
		this.tr = this.transform;
		// GetInt returns 0 when the key is absent, so a fresh install has level 0. That gives page
		// 0 with no cell selectable.
		this.level = PlayerPrefs.GetInt("LVL");
		// Level 7 gives page 0 and level 20 gives page 1. A level of exactly 15, or above 30,
		// matches neither branch. In that case page keeps its default 0 and the material keeps the
		// texture it already had.
		if (this.level < 15)
		{
			this.page = 0;
			this.renderer.material.mainTexture = this.page0;
		}
		else if (this.level > 15 && this.level <= 30)
		{
			this.page = 1;
			this.renderer.material.mainTexture = this.page1;
		}
	}

	public virtual void Start()
	{
		// Concatenating with the empty string turns the stored integer into text.
		this.MoneyTxt.text = string.Empty + PlayerPrefs.GetInt("MONEY");
		// Preselects the highest reached level. This must come before initializePage, which may
		// overwrite it with 15 on page 0.
		this.select = this.level;
		this.initializePage();
	}

	public virtual void Update()
	{
		// Only touches in the Began phase act, so a finger held down triggers each button once,
		// not every frame.
		for (int touchIndex = 0; touchIndex < Input.touchCount; touchIndex++)
		{
			Touch touch = Input.GetTouch(touchIndex);
			if (touch.phase != TouchPhase.Began)
			{
				continue;
			}
			Vector2 position = touch.position;
			// Rects use pixel coordinates with the origin at the bottom left, matching touch
			// positions. On a 1280×720 screen the shop button spans x 256 to about 532 and y about
			// 493 to 608. This check is not part of the else-chain below, so the rest of the
			// checks still run for the same touch after LoadLevel is requested.
			Rect shopButton = new Rect((float)(Screen.width / 5), Screen.height / 1.46f, Screen.width / 4.63f, Screen.height / 6.275f);
			if (shopButton.Contains(position))
			{
				this.audio.Play();
				Application.LoadLevel("ScreenShop");
			}
			// The grid check runs for every touch before the button chain. The second argument is
			// the level number of the page's first cell: 1 on page 0, 16 on page 1.
			if (this.page == 0)
			{
				this.selectOnGrid(position, 1);
			}
			else if (this.page == 1)
			{
				this.selectOnGrid(position, 16);
			}
			// Menu, play, website, first-page and second-page buttons form one else-chain. At most
			// one of them reacts to a single touch, checked in that order.
			Rect menuButton = new Rect(Screen.width / 25.26f, 0f, Screen.width / 6.2f, Screen.height / 5.25f);
			if (menuButton.Contains(position))
			{
				this.audio.Play();
				Application.LoadLevel("MainMenu");
			}
			else
			{
				Rect playButton = new Rect(Screen.width / 2.28f, 0f, Screen.width / 6.2f, Screen.height / 5.25f);
				if (playButton.Contains(position))
				{
					this.audio.Play();
					// Started as a coroutine because GoLevel waits a second for the fade before
					// changing scene.
					this.StartCoroutine(this.GoLevel());
				}
				else
				{
					Rect websiteButton = new Rect(0f, Screen.height / 1.1f, Screen.width / 4.8f, Screen.height / 7.1f);
					if (websiteButton.Contains(position))
					{
						this.audio.Play();
						Application.OpenURL("http://studio.example");
					}
					else
					{
						Rect firstPageButton = new Rect(0f, Screen.height / 1.5f, Screen.width / 5.3f, Screen.height / 4.4f);
						if (firstPageButton.Contains(position))
						{
							this.audio.Play();
							this.page = 0;
							this.renderer.material.mainTexture = this.page0;
							// After switching page, initializePage must run again so the lights
							// and marker match the new page's levels.
							this.initializePage();
						}
						else
						{
							Rect secondPageButton = new Rect(Screen.width / 2.2f, Screen.height / 1.5f, Screen.width / 5.3f, Screen.height / 4.4f);
							// Page 1 can only be opened once level is above 15. Below that the
							// touch does nothing here.
							if (secondPageButton.Contains(position) && this.level > 15)
							{
								this.audio.Play();
								this.page = 1;
								this.renderer.material.mainTexture = this.page1;
								this.initializePage();
							}
						}
					}
				}
			}
		}
		// On Android the back key reports as Escape. It is polled with GetKey outside the touch
		// loop, so it works with no touch present.
		if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
		}
	}

	/// <summary>
	/// Finds which grid cell a touch falls in and, if its level is reached, selects it. Cell i sits
	/// in column i % 5 and row i / 5, and stands for level firstLevel + i. For example, i = 7 lies
	/// in column 2 and row 1, and means level 8 on page 0 or level 23 on page 1.
	/// </summary>
	private void selectOnGrid(Vector2 position, int firstLevel)
	{
		Transform[] lights = new Transform[]
		{
			this.glowLight1, this.glowLight2, this.glowLight3, this.glowLight4, this.glowLight5,
			this.glowLight6, this.glowLight7, this.glowLight8, this.glowLight9, this.glowLight10,
			this.glowLight11, this.glowLight12, this.glowLight13, this.glowLight14, this.glowLight15
		};
		// Left edges of the five columns as fractions of screen width. On a 1280-wide screen they
		// are about 51, 188, 332, 476 and 640.
		float[] columns = new float[]
		{
			Screen.width / 25.26f,
			Screen.width / 6.8f,
			Screen.width / 3.85f,
			Screen.width / 2.69f,
			(float)(Screen.width / 2)
		};
		// Bottom edges of the three rows. Touch y grows upward, so the first row (about 0.52 of
		// the height) is the top one on screen and the third (about 0.20) the bottom.
		float[] rows = new float[]
		{
			Screen.height / 1.93f,
			Screen.height / 2.78f,
			Screen.height / 4.9f
		};
		for (int i = 0; i < lights.Length; i++)
		{
			int number = firstLevel + i;
			// Cells past the highest reached level are skipped. On page 0 with level 3, only i =
			// 0, 1 and 2 can match.
			if (number > this.level)
			{
				continue;
			}
			// Every cell is width/11 wide, using integer division, and height/7.27 tall. On
			// 1280×720 that is 116 by about 99 pixels.
			Rect button = new Rect(columns[i % 5], rows[i / 5], (float)(Screen.width / 11), Screen.height / 7.27f);
			if (button.Contains(position))
			{
				this.audio.Play();
				// Keeps the light's x and z and fixes the marker's height at 1.5. Returning right
				// away means only the first matching cell counts.
				this.glowGreen.position = new Vector3(lights[i].position.x, 1.5f, lights[i].position.z);
				this.select = number;
				return;
			}
		}
	}

	public virtual IEnumerator GoLevel()
	{
		// Stores the sum of the "BLT" and "SS" values under "LT" before leaving the screen.
		// Missing keys count as 0.
		PlayerPrefs.SetInt("LT", PlayerPrefs.GetInt("BLT") + PlayerPrefs.GetInt("SS"));
		// SendMessage calls any method named fadeOut on components of the main camera's object.
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(1f);
		this.gameMusic = GameObject.Find("PrefabGameMusicMenu");
		UnityEngine.Object.Destroy(this.gameMusic);
		// Joins "Level" with the number in select to form the scene name, so select 8 loads
		// "Level8".
		Application.LoadLevel(RuntimeServices.op_Addition("Level", this.select));
	}

	/// <summary>
	/// Transform.position returns a Vector3 copy, so the height is changed on that copy and the
	/// whole vector is written back. Assigning position.y directly would not compile.
	/// </summary>
	private void setLightHeight(Transform light, float height)
	{
		Vector3 position = light.position;
		position.y = height;
		light.position = position;
	}

	/// <summary>
	/// Resets every light to height 12, then lowers to height 1 the lights for reached levels on
	/// the current page and moves the marker to the last lowered one. The number of lowered lights
	/// is level on page 0, capped at 15, and level minus 15 on page 1. Level 4 lowers lights 1–4,
	/// and level 20 on page 1 lowers lights 1–5.
	/// </summary>
	public virtual void initializePage()
	{
		// The reset to 12 must come first. When pages are switched, lights lowered for the other
		// page would otherwise stay down.
		this.setLightHeight(this.glowLight1, 12f);
		this.setLightHeight(this.glowLight2, 12f);
		this.setLightHeight(this.glowLight3, 12f);
		this.setLightHeight(this.glowLight4, 12f);
		this.setLightHeight(this.glowLight5, 12f);
		this.setLightHeight(this.glowLight6, 12f);
		this.setLightHeight(this.glowLight7, 12f);
		this.setLightHeight(this.glowLight8, 12f);
		this.setLightHeight(this.glowLight9, 12f);
		this.setLightHeight(this.glowLight10, 12f);
		this.setLightHeight(this.glowLight11, 12f);
		this.setLightHeight(this.glowLight12, 12f);
		this.setLightHeight(this.glowLight13, 12f);
		this.setLightHeight(this.glowLight14, 12f);
		this.setLightHeight(this.glowLight15, 12f);
		if (this.page == 0)
		{
			// With level 0 no branch matches, so every light stays at 12 and the marker keeps its
			// old position.
			if (this.level == 1)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.glowGreen.position = new Vector3(this.glowLight1.position.x, 1.5f, this.glowLight1.position.z);
			}
			else if (this.level == 2)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.glowGreen.position = new Vector3(this.glowLight2.position.x, 1.5f, this.glowLight2.position.z);
			}
			else if (this.level == 3)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.glowGreen.position = new Vector3(this.glowLight3.position.x, 1.5f, this.glowLight3.position.z);
			}
			else if (this.level == 4)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.setLightHeight(this.glowLight4, 1f);
				this.glowGreen.position = new Vector3(this.glowLight4.position.x, 1.5f, this.glowLight4.position.z);
			}
			else if (this.level == 5)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.setLightHeight(this.glowLight4, 1f);
				this.setLightHeight(this.glowLight5, 1f);
				this.glowGreen.position = new Vector3(this.glowLight5.position.x, 1.5f, this.glowLight5.position.z);
			}
			else if (this.level == 6)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.setLightHeight(this.glowLight4, 1f);
				this.setLightHeight(this.glowLight5, 1f);
				this.setLightHeight(this.glowLight6, 1f);
				this.glowGreen.position = new Vector3(this.glowLight6.position.x, 1.5f, this.glowLight6.position.z);
			}
			else if (this.level == 7)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.setLightHeight(this.glowLight4, 1f);
				this.setLightHeight(this.glowLight5, 1f);
				this.setLightHeight(this.glowLight6, 1f);
				this.setLightHeight(this.glowLight7, 1f);
				this.glowGreen.position = new Vector3(this.glowLight7.position.x, 1.5f, this.glowLight7.position.z);
			}
			else if (this.level == 8)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.setLightHeight(this.glowLight4, 1f);
				this.setLightHeight(this.glowLight5, 1f);
				this.setLightHeight(this.glowLight6, 1f);
				this.setLightHeight(this.glowLight7, 1f);
				this.setLightHeight(this.glowLight8, 1f);
				this.glowGreen.position = new Vector3(this.glowLight8.position.x, 1.5f, this.glowLight8.position.z);
			}
			else if (this.level == 9)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.setLightHeight(this.glowLight4, 1f);
				this.setLightHeight(this.glowLight5, 1f);
				this.setLightHeight(this.glowLight6, 1f);
				this.setLightHeight(this.glowLight7, 1f);
				this.setLightHeight(this.glowLight8, 1f);
				this.setLightHeight(this.glowLight9, 1f);
				this.glowGreen.position = new Vector3(this.glowLight9.position.x, 1.5f, this.glowLight9.position.z);
			}
			else if (this.level == 10)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.setLightHeight(this.glowLight4, 1f);
				this.setLightHeight(this.glowLight5, 1f);
				this.setLightHeight(this.glowLight6, 1f);
				this.setLightHeight(this.glowLight7, 1f);
				this.setLightHeight(this.glowLight8, 1f);
				this.setLightHeight(this.glowLight9, 1f);
				this.setLightHeight(this.glowLight10, 1f);
				this.glowGreen.position = new Vector3(this.glowLight10.position.x, 1.5f, this.glowLight10.position.z);
			}
			else if (this.level == 11)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.setLightHeight(this.glowLight4, 1f);
				this.setLightHeight(this.glowLight5, 1f);
				this.setLightHeight(this.glowLight6, 1f);
				this.setLightHeight(this.glowLight7, 1f);
				this.setLightHeight(this.glowLight8, 1f);
				this.setLightHeight(this.glowLight9, 1f);
				this.setLightHeight(this.glowLight10, 1f);
				this.setLightHeight(this.glowLight11, 1f);
				this.glowGreen.position = new Vector3(this.glowLight11.position.x, 1.5f, this.glowLight11.position.z);
			}
			else if (this.level == 12)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.setLightHeight(this.glowLight4, 1f);
				this.setLightHeight(this.glowLight5, 1f);
				this.setLightHeight(this.glowLight6, 1f);
				this.setLightHeight(this.glowLight7, 1f);
				this.setLightHeight(this.glowLight8, 1f);
				this.setLightHeight(this.glowLight9, 1f);
				this.setLightHeight(this.glowLight10, 1f);
				this.setLightHeight(this.glowLight11, 1f);
				this.setLightHeight(this.glowLight12, 1f);
				this.glowGreen.position = new Vector3(this.glowLight12.position.x, 1.5f, this.glowLight12.position.z);
			}
			else if (this.level == 13)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.setLightHeight(this.glowLight4, 1f);
				this.setLightHeight(this.glowLight5, 1f);
				this.setLightHeight(this.glowLight6, 1f);
				this.setLightHeight(this.glowLight7, 1f);
				this.setLightHeight(this.glowLight8, 1f);
				this.setLightHeight(this.glowLight9, 1f);
				this.setLightHeight(this.glowLight10, 1f);
				this.setLightHeight(this.glowLight11, 1f);
				this.setLightHeight(this.glowLight12, 1f);
				this.setLightHeight(this.glowLight13, 1f);
				this.glowGreen.position = new Vector3(this.glowLight13.position.x, 1.5f, this.glowLight13.position.z);
			}
			else if (this.level == 14)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.setLightHeight(this.glowLight4, 1f);
				this.setLightHeight(this.glowLight5, 1f);
				this.setLightHeight(this.glowLight6, 1f);
				this.setLightHeight(this.glowLight7, 1f);
				this.setLightHeight(this.glowLight8, 1f);
				this.setLightHeight(this.glowLight9, 1f);
				this.setLightHeight(this.glowLight10, 1f);
				this.setLightHeight(this.glowLight11, 1f);
				this.setLightHeight(this.glowLight12, 1f);
				this.setLightHeight(this.glowLight13, 1f);
				this.setLightHeight(this.glowLight14, 1f);
				this.glowGreen.position = new Vector3(this.glowLight14.position.x, 1.5f, this.glowLight14.position.z);
			}
			else if (this.level >= 15)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.setLightHeight(this.glowLight4, 1f);
				this.setLightHeight(this.glowLight5, 1f);
				this.setLightHeight(this.glowLight6, 1f);
				this.setLightHeight(this.glowLight7, 1f);
				this.setLightHeight(this.glowLight8, 1f);
				this.setLightHeight(this.glowLight9, 1f);
				this.setLightHeight(this.glowLight10, 1f);
				this.setLightHeight(this.glowLight11, 1f);
				this.setLightHeight(this.glowLight12, 1f);
				this.setLightHeight(this.glowLight13, 1f);
				this.setLightHeight(this.glowLight14, 1f);
				this.setLightHeight(this.glowLight15, 1f);
				this.glowGreen.position = new Vector3(this.glowLight15.position.x, 1.5f, this.glowLight15.position.z);
				this.select = 15;
			}
		}
		// Page 1 branches move the marker but never change select, so it keeps its earlier value
		// until a cell is tapped. Levels above 30 match no branch and leave every light at 12.
		if (this.page == 1)
		{
			if (this.level == 16)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.glowGreen.position = new Vector3(this.glowLight1.position.x, 1.5f, this.glowLight1.position.z);
			}
			else if (this.level == 17)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.glowGreen.position = new Vector3(this.glowLight2.position.x, 1.5f, this.glowLight2.position.z);
			}
			else if (this.level == 18)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.glowGreen.position = new Vector3(this.glowLight3.position.x, 1.5f, this.glowLight3.position.z);
			}
			else if (this.level == 19)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.setLightHeight(this.glowLight4, 1f);
				this.glowGreen.position = new Vector3(this.glowLight4.position.x, 1.5f, this.glowLight4.position.z);
			}
			else if (this.level == 20)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.setLightHeight(this.glowLight4, 1f);
				this.setLightHeight(this.glowLight5, 1f);
				this.glowGreen.position = new Vector3(this.glowLight5.position.x, 1.5f, this.glowLight5.position.z);
			}
			else if (this.level == 21)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.setLightHeight(this.glowLight4, 1f);
				this.setLightHeight(this.glowLight5, 1f);
				this.setLightHeight(this.glowLight6, 1f);
				this.glowGreen.position = new Vector3(this.glowLight6.position.x, 1.5f, this.glowLight6.position.z);
			}
			else if (this.level == 22)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.setLightHeight(this.glowLight4, 1f);
				this.setLightHeight(this.glowLight5, 1f);
				this.setLightHeight(this.glowLight6, 1f);
				this.setLightHeight(this.glowLight7, 1f);
				this.glowGreen.position = new Vector3(this.glowLight7.position.x, 1.5f, this.glowLight7.position.z);
			}
			else if (this.level == 23)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.setLightHeight(this.glowLight4, 1f);
				this.setLightHeight(this.glowLight5, 1f);
				this.setLightHeight(this.glowLight6, 1f);
				this.setLightHeight(this.glowLight7, 1f);
				this.setLightHeight(this.glowLight8, 1f);
				this.glowGreen.position = new Vector3(this.glowLight8.position.x, 1.5f, this.glowLight8.position.z);
			}
			else if (this.level == 24)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.setLightHeight(this.glowLight4, 1f);
				this.setLightHeight(this.glowLight5, 1f);
				this.setLightHeight(this.glowLight6, 1f);
				this.setLightHeight(this.glowLight7, 1f);
				this.setLightHeight(this.glowLight8, 1f);
				this.setLightHeight(this.glowLight9, 1f);
				this.glowGreen.position = new Vector3(this.glowLight9.position.x, 1.5f, this.glowLight9.position.z);
			}
			else if (this.level == 25)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.setLightHeight(this.glowLight4, 1f);
				this.setLightHeight(this.glowLight5, 1f);
				this.setLightHeight(this.glowLight6, 1f);
				this.setLightHeight(this.glowLight7, 1f);
				this.setLightHeight(this.glowLight8, 1f);
				this.setLightHeight(this.glowLight9, 1f);
				this.setLightHeight(this.glowLight10, 1f);
				this.glowGreen.position = new Vector3(this.glowLight10.position.x, 1.5f, this.glowLight10.position.z);
			}
			else if (this.level == 26)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.setLightHeight(this.glowLight4, 1f);
				this.setLightHeight(this.glowLight5, 1f);
				this.setLightHeight(this.glowLight6, 1f);
				this.setLightHeight(this.glowLight7, 1f);
				this.setLightHeight(this.glowLight8, 1f);
				this.setLightHeight(this.glowLight9, 1f);
				this.setLightHeight(this.glowLight10, 1f);
				this.setLightHeight(this.glowLight11, 1f);
				this.glowGreen.position = new Vector3(this.glowLight11.position.x, 1.5f, this.glowLight11.position.z);
			}
			else if (this.level == 27)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.setLightHeight(this.glowLight4, 1f);
				this.setLightHeight(this.glowLight5, 1f);
				this.setLightHeight(this.glowLight6, 1f);
				this.setLightHeight(this.glowLight7, 1f);
				this.setLightHeight(this.glowLight8, 1f);
				this.setLightHeight(this.glowLight9, 1f);
				this.setLightHeight(this.glowLight10, 1f);
				this.setLightHeight(this.glowLight11, 1f);
				this.setLightHeight(this.glowLight12, 1f);
				this.glowGreen.position = new Vector3(this.glowLight12.position.x, 1.5f, this.glowLight12.position.z);
			}
			else if (this.level == 28)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.setLightHeight(this.glowLight4, 1f);
				this.setLightHeight(this.glowLight5, 1f);
				this.setLightHeight(this.glowLight6, 1f);
				this.setLightHeight(this.glowLight7, 1f);
				this.setLightHeight(this.glowLight8, 1f);
				this.setLightHeight(this.glowLight9, 1f);
				this.setLightHeight(this.glowLight10, 1f);
				this.setLightHeight(this.glowLight11, 1f);
				this.setLightHeight(this.glowLight12, 1f);
				this.setLightHeight(this.glowLight13, 1f);
				this.glowGreen.position = new Vector3(this.glowLight13.position.x, 1.5f, this.glowLight13.position.z);
			}
			else if (this.level == 29)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.setLightHeight(this.glowLight4, 1f);
				this.setLightHeight(this.glowLight5, 1f);
				this.setLightHeight(this.glowLight6, 1f);
				this.setLightHeight(this.glowLight7, 1f);
				this.setLightHeight(this.glowLight8, 1f);
				this.setLightHeight(this.glowLight9, 1f);
				this.setLightHeight(this.glowLight10, 1f);
				this.setLightHeight(this.glowLight11, 1f);
				this.setLightHeight(this.glowLight12, 1f);
				this.setLightHeight(this.glowLight13, 1f);
				this.setLightHeight(this.glowLight14, 1f);
				this.glowGreen.position = new Vector3(this.glowLight14.position.x, 1.5f, this.glowLight14.position.z);
			}
			else if (this.level == 30)
			{
				this.setLightHeight(this.glowLight1, 1f);
				this.setLightHeight(this.glowLight2, 1f);
				this.setLightHeight(this.glowLight3, 1f);
				this.setLightHeight(this.glowLight4, 1f);
				this.setLightHeight(this.glowLight5, 1f);
				this.setLightHeight(this.glowLight6, 1f);
				this.setLightHeight(this.glowLight7, 1f);
				this.setLightHeight(this.glowLight8, 1f);
				this.setLightHeight(this.glowLight9, 1f);
				this.setLightHeight(this.glowLight10, 1f);
				this.setLightHeight(this.glowLight11, 1f);
				this.setLightHeight(this.glowLight12, 1f);
				this.setLightHeight(this.glowLight13, 1f);
				this.setLightHeight(this.glowLight14, 1f);
				this.setLightHeight(this.glowLight15, 1f);
				this.glowGreen.position = new Vector3(this.glowLight15.position.x, 1.5f, this.glowLight15.position.z);
			}
		}
	}
}
