/*
 * Runs the title screen as a three-step touch menu, with the current step kept in loadOrNew. Step
 * 0 waits for a first tap, step 1 shows the continue/new panel with music-volume and
 * input-sensitivity buttons, and step 2 shows a confirmation that resets progress. Awake restores
 * the saved volume and sensitivity and places the two slider cursors to match. Update then tests
 * each new touch against rectangles sized as fractions of the screen and changes those same
 * fields. Each path that leaves the scene writes the settings to PlayerPrefs and then runs
 * GoLevel, which fades the main camera and loads the level-select scene after one second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scriptMainMenu : MonoBehaviour
{
	public Transform newOrContinue;
	public Transform RUSure;
	public Transform grey;
	
	public AudioSource music;
	
	public Transform cursorL;
	public Transform cursorR;
	
	/// <summary>
	/// Volume on a 0–100 scale that moves in steps of 10; music.volume gets one hundredth of it,
	/// and the MUTE preference stores it as an int.
	/// </summary>
	private float MusicVolume = 50;
	/// <summary>
	/// The buttons keep this between about 0.1 and 0.7, and both limits map to the ends of
	/// cursorR's track.
	/// </summary>
	private float inputSensitivity = 0.3f;
	/// <summary>
	/// Menu step: 0 before the first tap, 1 with the continue/new panel shown, 2 with the reset
	/// confirmation shown.
	/// </summary>
	private int loadOrNew;
	
	public virtual void Awake()
	{
		music = (AudioSource)(GameObject.Find("PrefabGameMusicMenu").GetComponent(typeof(AudioSource)));

		// -1234 marks an absent key, so on a first run nothing is restored and the 50 and 0.3
		// defaults and the cursors' scene positions stay.
		if(PlayerPrefs.GetInt("MUTE", -1234) != -1234)
		{
			MusicVolume = PlayerPrefs.GetInt("MUTE");
			inputSensitivity = PlayerPrefs.GetFloat("INPUT");
			
			Vector3 temp0;
			Vector3 temp1;
			
			temp0 = cursorL.localPosition;
			// Maps 0–100 onto z from 2.5 to -2.5: 50 gives 0 and 100 gives -2.5, so each 10-point
			// step is 0.5, the same move the volume buttons apply.
			temp0.z = -((MusicVolume/20)-2.5F);
			cursorL.localPosition = temp0;
			
			temp1 = cursorR.localPosition;
			// Maps 0.1–0.7 onto the same 2.5 to -2.5 track; for example 0.3 gives
			// -(0.2*5/0.6-2.5), about 0.83.
			temp1.z = -((inputSensitivity-0.1F)*5/0.6F-2.5F);
			cursorR.localPosition = temp1;
			
			music.volume = MusicVolume/100;
		}
	}
	
	public virtual void Update()
	{
		// loadOrNew is read again for each touch, so a second touch that begins in the same frame
		// is handled under whatever step the first touch just switched to.
		for(var i = 0; i < Input.touchCount; i++)
		{
			if(loadOrNew == 0)
			{
				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{
					music = (AudioSource)(GameObject.Find("PrefabGameMusicMenu").GetComponent(typeof(AudioSource)));
					audio.Play();
					
					// Without a MONEY key there is no progress, so all preferences are wiped, the
					// defaults are written and the game starts without showing the panel.
					if(PlayerPrefs.GetInt("MONEY", -1234) == -1234)
					{
						PlayerPrefs.DeleteAll();
						
						PlayerPrefs.SetInt("MUTE", (int)MusicVolume);
						PlayerPrefs.SetFloat("INPUT", inputSensitivity);
						PlayerPrefs.SetInt("MONEY", 0);
						PlayerPrefs.SetInt("FILTER", 1);
						PlayerPrefs.SetInt("BLT", 0);
						PlayerPrefs.SetInt("SS", 0);
						PlayerPrefs.SetInt("MM", 0);
						PlayerPrefs.SetInt("ARMR", 3);
						PlayerPrefs.SetInt("LT", 0);
						PlayerPrefs.SetInt("LVL", 1);
						
						StartCoroutine(GoLevel());
					}
					else
					{
						Vector3 temp200;
						
						temp200 = newOrContinue.position;
						temp200.y = 1;
						newOrContinue.position = temp200;
						
						Vector3 temp199;
						
						temp199 = grey.position;
						temp199.y = 0.5F;
						grey.position = temp199;
						
						loadOrNew = 1;
					}
				}
			}
			else if(loadOrNew == 1)
			{
				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{
					audio.Play();
					
					// Touch positions are in pixels from the bottom-left corner. This box covers
					// the middle half horizontally and about 0.44 to 0.72 of the height, while
					// rect1 covers about 0.21 to 0.50. A tap in the overlap goes to this box
					// because it is tested first.
					Rect rect0 = new Rect(Screen.width/4, Screen.height/(2.285714F), Screen.width/2, Screen.height/3.5F);
					
					if(rect0.Contains(Input.GetTouch(i).position))
					{
						PlayerPrefs.SetInt("MUTE", (int)MusicVolume);
						PlayerPrefs.SetFloat("INPUT", inputSensitivity);
						
						StartCoroutine(GoLevel());
					}	
					else
					{
						Rect rect1 = new Rect(Screen.width/4, Screen.height/(4.7F), Screen.width/2, Screen.height/3.5F);
						
						if(rect1.Contains(Input.GetTouch(i).position))
						{
							Vector3 temp195;
							
							temp195 = grey.position;
							temp195.y = 1.5F;
							grey.position = temp195;
							
							Vector3 temp200;
							temp200 = RUSure.position;
							temp200.y = 2;
							RUSure.position = temp200;
							
							loadOrNew = 2;
						}
						else
						{
							// Volume-up button near the top left; rect3 is volume-down near the
							// bottom left, and rect5 and rect4 are the matching sensitivity pair
							// on the right.
							Rect rect2 = new Rect(Screen.width/12.8F, Screen.height/(1.37F), Screen.width/8.2F, Screen.height/(5.5F));
							
							if(rect2.Contains(Input.GetTouch(i).position))
							{
								// At 100 the tap is ignored, which keeps the volume value and the
								// cursor in step.
								if(!(MusicVolume >= 100))
								{
									music.volume = music.volume+0.1F;
									MusicVolume += 10;
									
									Vector3 temp199;
									temp199 = cursorL.localPosition;
									temp199.z = temp199.z - 0.5F;
									cursorL.localPosition = temp199;
								}
							}
							else
							{
								Rect rect3 = new Rect(Screen.width/12.8F, Screen.height/(9.8F), Screen.width/8.2F, Screen.height/(5.5F));
								
								if(rect3.Contains(Input.GetTouch(i).position))
								{
									if(!(MusicVolume <= 0))
									{
										music.volume = music.volume-0.1F;
										MusicVolume -= 10;
										
										Vector3 temp199;
										temp199 = cursorL.localPosition;
										temp199.z = temp199.z + 0.5F;
										cursorL.localPosition = temp199;
									}
								}
								else
								{
									Rect rect5 = new Rect(Screen.width/1.24F, Screen.height/(1.37F), Screen.width/8.2F, Screen.height/(5.5F));	
									
									if(rect5.Contains(Input.GetTouch(i).position))
									{
										if(!(inputSensitivity >= 0.7F))
										{
										    inputSensitivity += 0.1F;
											
											Vector3 temp199;
											temp199 = cursorR.localPosition;
											// The cursor is placed from the value itself rather
											// than moved by a fixed step.
											temp199.z = -((inputSensitivity-0.1F)*5/0.6F-2.5F);
											cursorR.localPosition = temp199;
										}
									}
									else
									{
										Rect rect4 = new Rect(Screen.width/1.24F, Screen.height/(9.8F), Screen.width/8.2F, Screen.height/(5.5F));
									
										if(rect4.Contains(Input.GetTouch(i).position))
										{
											// The test is below 0.2, so the lowest value it can
											// reach is about 0.1, the left end of the track.
											if(!(inputSensitivity < 0.2F))
											{
												inputSensitivity -= 0.1F;
												
												Vector3 temp199;
												temp199 = cursorR.localPosition;
												temp199.z = -((inputSensitivity-0.1F)*5/0.6F-2.5F);
												cursorR.localPosition = temp199;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			else if(loadOrNew == 2)
			{
				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{
					audio.Play();
					
					// Cancel box: it drops the grey backdrop back to 0.5, moves RUSure to y 15 and
					// returns to step 1.
					Rect rect6 = new Rect(Screen.width/3.6F, Screen.height/2.7F, Screen.width/4.873096F, Screen.height/6.4F);
					
					if(rect6.Contains(Input.GetTouch(i).position))
					{
						Vector3 temp184;
						temp184 = grey.position;
						temp184.y = .5F;
						grey.position = temp184;
						
						Vector3 temp200;
						temp200 = RUSure.position;
						temp200.y = 15;
						RUSure.position = temp200;
						
						loadOrNew = 1;
					}
					else
					{
						Rect rect7 = new Rect(Screen.width/1.8F, Screen.height/2.7F, Screen.width/4.873096F, Screen.height/6.4F);
						
						if(rect7.Contains(Input.GetTouch(i).position))
						{
							// Unlike the first-run path, this keeps the other preferences and only
							// overwrites the progress keys with their starting values.
							PlayerPrefs.SetInt("MUTE", (int)MusicVolume);
							PlayerPrefs.SetFloat("INPUT", inputSensitivity);
							
							PlayerPrefs.SetInt("MONEY", 0);
							PlayerPrefs.SetInt("FILTER", 1);
							PlayerPrefs.SetInt("BLT", 0);
							PlayerPrefs.SetInt("SS", 0);
							PlayerPrefs.SetInt("MM", 0);
							PlayerPrefs.SetInt("ARMR", 3);
							PlayerPrefs.SetInt("LT", 0);
							PlayerPrefs.SetInt("LVL", 1);
							
							StartCoroutine(GoLevel());
						}
					}
				}
			}
		}
		
		// GetKey is true on every frame the Back key is held.
		if(Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKey(KeyCode.Escape))
			{
				Application.Quit();
			}
		}
	}

    public virtual IEnumerator GoLevel()
    {
		// SendMessage needs a fadeOut receiver on the main camera; the one-second wait lets the
		// fade play before the scene is replaced.
		Camera.main.SendMessage("fadeOut");
        yield return new WaitForSeconds(1);
		Application.LoadLevel("LevelSelect");
    }
}
