/*
 * Runs the in-game pause overlay, driven by a four-value state. State 0 is play, 1 shows the pause
 * panel, and 2 and 3 show the same confirmation box for restarting and for leaving to the shop
 * scene. A tap near the top centre pauses the game by setting Time.timeScale to 0 and flagging the
 * player script that Awake finds by name. Resume, Escape and both exits restore the time scale and
 * save volume and sensitivity to PlayerPrefs. Panels are shown or hidden by moving their local y
 * between on-screen values and 10, and the volume, sensitivity and filter buttons use the main
 * menu's layout and cursor mapping.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scriptPause : MonoBehaviour
{
	public Transform pause;
	public Transform RUSure;
	public Transform grey;
	
	public AudioSource music;
	
	public Transform cursorL;
	public Transform cursorR;
	
	/// <summary>
	/// Toggled by the pause panel's filter buttons; its visibility is saved as the FILTER
	/// preference, 0 for off and 1 for on.
	/// </summary>
	public GameObject filter;
	
	private float MusicVolume = 50;
	private float inputSensitivity = 0.3F;
	
	private GameObject player;
	/// <summary>
	/// Gets paused = 1 when the game pauses and paused = 2 when it resumes.
	/// </summary>
	private scriptPlayer scriptP;
	
	private int select;
	/// <summary>
	/// 0 playing, 1 pause panel, 2 restart confirmation, 3 leave confirmation.
	/// </summary>
	private int state;

	public virtual void Awake()
	{
		player = GameObject.Find("FeistyHamsterBase");
		
		scriptP = (scriptPlayer)player.GetComponent(typeof(scriptPlayer));

		// No default is passed, so if the keys are absent GetInt and GetFloat return 0 and both
		// settings start at 0.
		MusicVolume = PlayerPrefs.GetInt("MUTE");
		inputSensitivity = PlayerPrefs.GetFloat("INPUT");
	}
	
	public virtual void Start()
	{
		// GetInt also returns 0 for an absent key, so the filter is hidden in that case too.
		if(PlayerPrefs.GetInt("FILTER") == 0)
		{
			filter.active = false;
		}
		
		music.volume = MusicVolume/100;
		
		Vector3 cursorLPos = cursorL.localPosition;
		// Same mappings as the main menu: volume 0–100 and sensitivity 0.1–0.7 both map onto z
		// from 2.5 to -2.5.
		cursorLPos.z = -((MusicVolume/20)-2.5F);
		cursorL.localPosition = cursorLPos;
		
		Vector3 cursorRPos = cursorR.localPosition;
		cursorRPos.z = -((inputSensitivity-0.1F)*5/0.6F-2.5F);
		cursorR.localPosition = cursorRPos;
		
		state = 0;
	}
	
	public virtual void Update()
	{
		print(inputSensitivity);
		
		for(var i = 0; i < Input.touchCount; i++)
		{
			// Copied once per touch; rect26 and rect27 read the touch again by index and get the
			// same position.
			Touch touch = Input.GetTouch(i);
			if(state == 0)
			{
				if (touch.phase == TouchPhase.Began)
				{
					// The box starts at 7/8 of the height and is a quarter tall, so it runs past
					// the top edge and the hit area is the top eighth of the middle third.
					Rect rect20 = new Rect(Screen.width/(3), Screen.height/1.142857F, Screen.width/(3), Screen.height/(4));
					
					if(rect20.Contains(touch.position))
					{	
						scriptP.paused = 1;
						// A time scale of 0 freezes scaled time and physics, but Update keeps
						// running, so this menu still responds.
						Time.timeScale = 0;
						
						Vector3 pausePos = pause.localPosition;
						pausePos.y = -1.1F;
						pause.localPosition = pausePos;
						
						Vector3 greyPos = grey.localPosition;
						greyPos.y = -1.2F;
						grey.localPosition = greyPos;
						
						state = 1;
					}
				}
			}
			else if(state == 1)
			{			
				if (touch.phase == TouchPhase.Began)
				{
					// Resume box: it saves the settings, sends every panel to y 10 and sets the
					// time scale back to 1.
					Rect rect21 = new Rect(Screen.width/(5), Screen.height/(2.37F), Screen.width/1.5F, Screen.height/(3));
					
					if(rect21.Contains(touch.position))
					{
						PlayerPrefs.SetInt("MUTE", (int)MusicVolume);
						PlayerPrefs.SetFloat("INPUT", inputSensitivity);
						
						Vector3 pausePos = pause.localPosition;
						pausePos.y = 10;
						pause.localPosition = pausePos;
						
						Vector3 greyPos = grey.localPosition;
						greyPos.y = 10;
						grey.localPosition = greyPos;
						
						Vector3 RUSurePos = RUSure.localPosition;
						RUSurePos.y = 10;
						RUSure.localPosition = RUSurePos;
						
						scriptP.paused = 2;
						Time.timeScale = 1;
						state = 0;
					}	
					else
					{
						// rect22 on the left opens the confirmation for restarting and rect23 on
						// the right opens it for leaving; only the next state differs.
						Rect rect22 = new Rect(Screen.width/(4.45F), Screen.height/5.12F, Screen.width/4.84F, Screen.height/(4.7F));
						if(rect22.Contains(touch.position))
						{
							Vector3 RUSurePos = RUSure.localPosition;
							RUSurePos.y = -1;
							RUSure.localPosition = RUSurePos;
							
							Vector3 greyPos = grey.localPosition;
							greyPos.y = -1.05F;
							grey.localPosition = greyPos;
							
							state = 2;
						}
						else
						{
							Rect rect23 = new Rect(Screen.width/(1.7F), Screen.height/5.12F, Screen.width/4.84F, Screen.height/(4.7F));
							if(rect23.Contains(touch.position))
							{
								Vector3 RUSurePos = RUSure.localPosition;
								RUSurePos.y = -1;
								RUSure.localPosition = RUSurePos;
								
								Vector3 greyPos = grey.localPosition;
								greyPos.y = -1.05F;
								grey.localPosition = greyPos;
								
								state = 3;
							}
							else	
							{
								Rect rect24 = new Rect(Screen.width/12.8F, Screen.height/(1.37F), Screen.width/8.2F, Screen.height/(5.5F));
								
								if(rect24.Contains(touch.position))
								{
									// The volume and sensitivity buttons work as in the main menu,
									// with steps of 10 and 0.1 and the same limits and cursor
									// moves.
									if(!(MusicVolume >= 100))
								   	{
										music.volume = music.volume+0.1F;
										MusicVolume += 10;
										
										Vector3 cursorLPos = cursorL.localPosition;
										cursorLPos.z = cursorLPos.z - 0.5F;
										cursorL.localPosition = cursorLPos;
								   	}
								}
								else
								{
									Rect rect25 = new Rect(Screen.width/12.8F, Screen.height/(9.8F), Screen.width/8.2F, Screen.height/(5.5F));
									
									if(rect25.Contains(touch.position))
									{
										if(!(MusicVolume <= 0))
										{
											music.volume = music.volume-0.1F;
											MusicVolume -= 10;
											
											Vector3 cursorLPos = cursorL.localPosition;
											cursorLPos.z = cursorLPos.z + 0.5F;
											cursorL.localPosition = cursorLPos;
										}
									}
									else
									{
										Rect rect26 = new Rect(Screen.width/1.24F, Screen.height/(1.37F), Screen.width/8.2F, Screen.height/(5.5F));
										if(rect26.Contains(Input.GetTouch(i).position))
										{
											if(!(inputSensitivity >= 0.7F))
											{
												inputSensitivity += 0.1F;
												
												Vector3 cursorRPos = cursorR.localPosition;
												cursorRPos.z = -((inputSensitivity-0.1F)*5/0.6F-2.5F);
												cursorR.localPosition = cursorRPos;
											}
										}
										else
										{
											Rect rect27 = new Rect(Screen.width/1.24F, Screen.height/(9.8F), Screen.width/8.2F, Screen.height/(5.5F));
										
											if(rect27.Contains(Input.GetTouch(i).position))
											{
												if(!(inputSensitivity < 0.2F))
												{
													inputSensitivity -= 0.1F;
													
													Vector3 cursorRPos = cursorR.localPosition;
													cursorRPos.z = -((inputSensitivity-0.1F)*5/0.6F-2.5F);
													cursorR.localPosition = cursorRPos;
												}
											}
											else
											{
												// The filter off and on buttons sit near the top and
												// are tested one after the other rather than as else
												// branches. Their x ranges, about 0.21–0.32 and
												// 0.69–0.80 of the width, do not overlap.
												Rect rect28 = new Rect(Screen.width/(4.8F), Screen.height/(1.16F), Screen.width/(8.7F), Screen.height/(8));
												
												if(rect28.Contains(touch.position))
												{
													PlayerPrefs.SetInt("FILTER", 0);
													filter.active = false;
												}
												
												Rect rect29 = new Rect(Screen.width/(1.46F), Screen.height/(1.16F), Screen.width/(8.7F), Screen.height/(8));
												
												if(rect29.Contains(touch.position))
												{
													PlayerPrefs.SetInt("FILTER", 1);
													filter.active = true;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			else if(state == 2)
			{
				if (touch.phase == TouchPhase.Began)
				{
					// Cancel box on the left: it returns grey to the pause-panel depth, hides the
					// confirmation and goes back to state 1.
					Rect rect32 = new Rect(Screen.width/(4.13F), Screen.height/(2.7F), Screen.width/4.873096F, Screen.height/(6.4F));
					
					if(rect32.Contains(touch.position))
					{
						Vector3 greyPos = grey.localPosition;
						greyPos.y = -1.2F;
						grey.localPosition = greyPos;
						
						Vector3 RUSurePos = RUSure.localPosition;
						RUSurePos.y = 10;
						RUSure.localPosition = RUSurePos;
						
						state = 1;
					}
					else	
					{
						Rect rect34 = new Rect(Screen.width/(1.8F), Screen.height/(2.7F), Screen.width/4.873096F, Screen.height/(6.4F));
						
						if(rect34.Contains(touch.position))
						{
							// Restart waits with WaitForSeconds, which runs on scaled time, so the
							// time scale must be 1 first or the wait would never end while paused.
							Time.timeScale = 1;
							StartCoroutine(Restart());
						}
					}
				}
			}
			else if(state == 3)
			{
				// This state tests the left mouse press for the frame instead of the touch phase,
				// while the boxes still use the touch's position.
				if (Input.GetMouseButtonDown(0))
				{
					Rect rect37 = new Rect(Screen.width/(4.13F), Screen.height/(2.7F), Screen.width/4.873096F, Screen.height/(6.4F));
					
					if(rect37.Contains(touch.position))
					{
						Vector3 greyPos = grey.localPosition;
						greyPos.y = -1.2F;
						grey.localPosition = greyPos;
						
						Vector3 RUSurePos = RUSure.localPosition;
						RUSurePos.y = 10;
						RUSure.localPosition = RUSurePos;
						
						state = 1;
					}
					else	
					{
						Rect rect39 = new Rect(Screen.width/(1.8F), Screen.height/(2.7F), Screen.width/4.873096F, Screen.height/(6.4F));
						
						if(rect39.Contains(touch.position))
						{
							Time.timeScale = 1;
							StartCoroutine(MainMenu());
						}
					}
				}
			}
		}
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape during play leaves for the shop scene; while any pause state is open it acts
			// like the resume button.
			if(state == 0)
			{
				StartCoroutine(MainMenu());
			}
			else if(state != 0)
			{
				PlayerPrefs.SetInt("MUTE", (int)MusicVolume);
				PlayerPrefs.SetFloat("INPUT", inputSensitivity);
				
				Vector3 pausePos = pause.localPosition;
				pausePos.y = 10;
				pause.localPosition = pausePos;
				
				Vector3 greyPos = grey.localPosition;
				greyPos.y = 10;
				grey.localPosition = greyPos;
				
				Vector3 RUSurePos = RUSure.localPosition;
				RUSurePos.y = 10;
				RUSure.localPosition = RUSurePos;
				
				scriptP.paused = 2;
				Time.timeScale = 1;
				state = 0;
			}
		}
	}

    public virtual IEnumerator Restart()
    {
		PlayerPrefs.SetInt("MUTE", (int)MusicVolume);
		PlayerPrefs.SetFloat("INPUT", inputSensitivity);

		// The main camera needs a fadeOut receiver; the two-second wait lets the fade play before
		// the current level index is reloaded.
		Camera.main.SendMessage("fadeOut");
        yield return new WaitForSeconds(2);
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Saves the settings, fades, and after two seconds loads the scene named ScreenShop.
    /// </summary>
    public virtual IEnumerator MainMenu()
    {
		PlayerPrefs.SetInt("MUTE", (int)MusicVolume);
		PlayerPrefs.SetFloat("INPUT", inputSensitivity);

		Camera.main.SendMessage("fadeOut");
        yield return new WaitForSeconds(2);
        Application.LoadLevel("ScreenShop");
    }
}
