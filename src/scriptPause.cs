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
	
	public GameObject filter;
	
	private float MusicVolume = 50;
	private float inputSensitivity = 0.3F;
	
	private GameObject player;
	private scriptPlayer scriptP;
	
	private int select;
	private int state;

	public virtual void Awake()
	{
		// A GameObject named "FeistyHamsterBase" carrying scriptPlayer must be in the scene, or
		// Awake throws.
		player = GameObject.Find("FeistyHamsterBase");
		
		scriptP = (scriptPlayer)player.GetComponent(typeof(scriptPlayer));

		// No -1234 check here: missing keys read as 0, which gives silent music and sensitivity 0,
		// outside the 0.1..0.7 step range.
		MusicVolume = PlayerPrefs.GetInt("MUTE");
		inputSensitivity = PlayerPrefs.GetFloat("INPUT");
	}
	
	public virtual void Start()
	{
		Vector3 temp177;
		float dummy1;
		Vector3 temp174;
		float dummy0;
		Vector3 temp175;
		
		// Only an explicit 0 hides the filter, so an unset key leaves it showing.
		if(PlayerPrefs.GetInt("FILTER") == 0)
		{
			filter.active = false;
		}
		
		music.volume = MusicVolume/100;
		
		// Same volume and sensitivity to cursor mapping as the main menu. For example, volume 50
		// and sensitivity 0.3 give z 0 and 0.833.
		dummy0 = -((MusicVolume/20)-2.5F);
		temp174 = cursorL.localPosition;
		temp177 = temp174;
		temp177.z = dummy0;
		temp174 = temp177;
		cursorL.localPosition = temp177;
		
		dummy1 = -((inputSensitivity-0.1F)*5/0.6F-2.5F);
		temp175 = cursorR.localPosition;
		temp177 = temp175;
		temp177.z = dummy1;
		temp175 = temp177;
		cursorR.localPosition = temp177;
		
		state = 0;
	}
	
	public virtual void Update()
	{
		// This logs every frame.
		print(inputSensitivity);
		
		for(var i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if(state == 0)
			{
				if (touch.phase == TouchPhase.Began)
				{
					// The pause button is the top-centre strip. Its height of height/4 reaches
					// past the top edge, so only the top eighth of the screen can be hit.
					Rect rect20 = new Rect(Screen.width/(3), Screen.height/1.142857F, Screen.width/(3), Screen.height/(4));
					
					if(rect20.Contains(touch.position))
					{	
						scriptP.paused = 1;
						// Stopping timeScale freezes gameplay, but Update and touch input keep
						// running, so the menu still works.
						Time.timeScale = 0;
						
						Vector3 temp174;
						float dummy1;
						Vector3 temp175;
						float dummy0;
						Vector3 temp177;
						
						dummy1 = -1.1F;
						temp177 = pause.localPosition;
						temp174 = temp177;
						temp174.y = dummy1;
						temp177 = temp174;
						pause.localPosition = temp177;
						
						dummy0 = -1.2F;
						temp175 = grey.localPosition;
						temp177 = temp175;
						temp177.y = dummy0;
						temp175 = temp177;
						grey.localPosition = temp177;
						
						state = 1;
					}
				}
			}
			else if(state == 1)
			{			
				if (touch.phase == TouchPhase.Began)
				{
					Rect rect21 = new Rect(Screen.width/(5), Screen.height/(2.37F), Screen.width/1.5F, Screen.height/(3));
					
					if(rect21.Contains(touch.position))
					{
						// Resume saves the settings before closing, so a later scene load reads
						// the current values.
						PlayerPrefs.SetInt("MUTE", (int)MusicVolume);
						PlayerPrefs.SetFloat("INPUT", inputSensitivity);
						
						float dummy2;
						Vector3 temp174;
						Vector3 temp177;
						Vector3 temp175;
						float dummy3;
						Vector3 temp30;
						float dummy4;
						Vector3 temp31;
						
						// y 10 moves the pause, grey and confirm panels out of view. Every closing
						// path uses the same value.
						dummy2 = 10;
						temp174 = pause.localPosition;
						temp177 = temp174;
						temp177.y = dummy2;
						temp174 = temp177;
						pause.localPosition = temp177;
						
						dummy3 = 10;
						temp30 = grey.localPosition;
						temp175 = temp30;
						temp175.y = dummy3;
						temp30 = temp175;
						grey.localPosition = temp175;
						
						dummy4 = 10;
						temp31 = RUSure.localPosition;
						temp177 = temp31;
						temp177.y = dummy4;
						temp31 = temp177;
						RUSure.localPosition = temp177;
						
						// Resume sets 2 rather than 0. scriptPlayer reads paused, and only its own
						// code shows how 2 is handled.
						scriptP.paused = 2;
						Time.timeScale = 1;
						state = 0;
					}	
					else
					{
						Rect rect22 = new Rect(Screen.width/(4.45F), Screen.height/5.12F, Screen.width/4.84F, Screen.height/(4.7F));
						if(rect22.Contains(touch.position))
						{
							float dummy5;
							Vector3 temp174;
							Vector3 temp177;
							
							dummy5 = -1;
							temp174 = RUSure.localPosition;
							temp177 = temp174;
							temp177.y = dummy5;
							temp174 = temp177;
							RUSure.localPosition = temp177;
							
							float dummy6;
							Vector3 temp203;
							Vector3 temp205;
							
							dummy6 = -1.05F;
							temp203 = grey.localPosition;
							temp205 = temp203;
							temp205.y = dummy6;
							temp203 = temp205;
							grey.localPosition = temp205;
							
							state = 2;
						}
						else
						{
							Rect rect23 = new Rect(Screen.width/(1.7F), Screen.height/5.12F, Screen.width/4.84F, Screen.height/(4.7F));
							if(rect23.Contains(touch.position))
							{
								int I2000;
								Vector3 temp167;
								Vector3 temp216;
								float F2001;
								Vector3 temp168;
								Vector3 temp213;

								I2000 = -1;
								temp167 = RUSure.localPosition;
								temp216 = temp167;
								temp216.y = I2000;
								temp167 = temp216;
								RUSure.localPosition = temp216;
								
								F2001 = -1.05F;
								temp168 = grey.localPosition;
								temp213 = temp168;
								temp213.y = F2001;
								temp168 = temp213;
								grey.localPosition = temp213;
								
								state = 3;
							}
							else	
							{
								Rect rect24 = new Rect(Screen.width/12.8F, Screen.height/(1.37F), Screen.width/8.2F, Screen.height/(5.5F));
								
								if(rect24.Contains(touch.position))
								{
									if(!(MusicVolume >= 100))
								   	{
										music.volume = music.volume+0.1F;
										MusicVolume += 10;
										
										float temp188;
										Vector3 temp187;
										Vector3 temp216;
										
										temp188 = cursorL.localPosition.z - 0.5F;
										temp187 = cursorL.localPosition;
										temp216 = temp187;
										temp216.z = temp188;
										temp187 = temp216;
										cursorL.localPosition = temp216;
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
											
									   		float temp231;
											Vector3 temp232;
											Vector3 temp216;	
											
											temp231 = cursorL.localPosition.z + 0.5F;
											temp232 = cursorL.localPosition;
											temp216 = temp232;
											temp216.z = temp231;
											temp232 = temp216;
											cursorL.localPosition = temp216;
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
												
												float temp234;
												Vector3 temp235;
												Vector3 temp216;
												
												temp234 = -((inputSensitivity-0.1F)*5/0.6F-2.5F);
												temp235 = cursorR.localPosition;
												temp216 = temp235;
												temp216.z = temp234;
												temp235 = temp216;
												cursorR.localPosition = temp216;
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
													
													float temp239;
													Vector3 temp241;
													Vector3 temp216;
													
													temp239 = -((inputSensitivity-0.1F)*5/0.6F-2.5F);
													temp241 = cursorR.localPosition;
													temp216 = temp241;
													temp216.z = temp239;
													temp241 = temp216;
													cursorR.localPosition = temp216;
												}
											}
											else
											{
												// Filter toggles. These two checks are not chained
												// with else, unlike the rest, but the rects do not
												// overlap.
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
					// Restart confirm: the left box cancels and restores grey y to -1.2, the same
					// value used when pausing.
					Rect rect32 = new Rect(Screen.width/(4.13F), Screen.height/(2.7F), Screen.width/4.873096F, Screen.height/(6.4F));
					
					if(rect32.Contains(touch.position))
					{
						float dummy11;
						Vector3 temp294;
						Vector3 temp295;
						float dummy10;
						Vector3 temp299;
						Vector3 temp300;
						
						dummy11 = -1.2F;
						temp294 = grey.localPosition;
						temp295 = temp294;
						temp295.y = dummy11;
						temp294 = temp295;
						grey.localPosition = temp295;
						
						dummy10 = 10;
						temp299 = RUSure.localPosition;
						temp300 = temp299;
						temp300.y = dummy10;
						temp299 = temp300;
						RUSure.localPosition = temp300;
						
						state = 1;
					}
					else	
					{
						Rect rect34 = new Rect(Screen.width/(1.8F), Screen.height/(2.7F), Screen.width/4.873096F, Screen.height/(6.4F));
						
						if(rect34.Contains(touch.position))
						{
							// timeScale must be 1 before the coroutine starts, because
							// WaitForSeconds uses scaled time and would never finish at 0.
							Time.timeScale = 1;
							StartCoroutine(Restart());
						}
					}
				}
			}
			else if(state == 3)
			{
				// This state gates on the mouse button rather than touch phase. Unity mirrors the
				// first touch as mouse button 0 by default.
				if (Input.GetMouseButtonDown(0))
				{
					Rect rect37 = new Rect(Screen.width/(4.13F), Screen.height/(2.7F), Screen.width/4.873096F, Screen.height/(6.4F));
					
					if(rect37.Contains(touch.position))
					{
						Vector3 temp292;
						Vector3 temp293;
						float dummy12;
						
						dummy12 = -1.2F;
						temp292 = grey.localPosition;
						temp293 = temp292;
						temp293.y = dummy12;
						temp292 = temp293;
						grey.localPosition = temp293;
						
						Vector3 temp297;
						Vector3 temp298;
						float dummy13;
						
						dummy13 = 10;
						temp297 = RUSure.localPosition;
						temp298 = temp297;
						temp298.y = dummy13;
						temp297 = temp298;
						RUSure.localPosition = temp298;
						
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
		// Back key: from gameplay it leaves for the shop. From any menu state it saves the
		// settings and fully resumes, just like the resume button.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(state == 0)
			{
				// timeScale is already 1 in state 0, so the two-second WaitForSeconds ends
				// normally.
				StartCoroutine(MainMenu());
			}
			else if(state != 0)
			{
				PlayerPrefs.SetInt("MUTE", (int)MusicVolume);
				PlayerPrefs.SetFloat("INPUT", inputSensitivity);
				
				float dummy16;
				Vector3 temp174;
				Vector3 temp177;
				Vector3 temp175;
				float dummy17;
				Vector3 temp30;
				float dummy18;
				Vector3 temp31;
				
				dummy16 = 10;
				temp174 = pause.localPosition;
				temp177 = temp174;
				temp177.y = dummy16;
				temp174 = temp177;
				pause.localPosition = temp177;
				
				dummy17 = 10;
				temp30 = grey.localPosition;
				temp175 = temp30;
				temp175.y = dummy17;
				temp30 = temp175;
				grey.localPosition = temp175;
				
				dummy18 = 10;
				temp31 = RUSure.localPosition;
				temp177 = temp31;
				temp177.y = dummy18;
				temp31 = temp177;
				RUSure.localPosition = temp177;
				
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

		Camera.main.SendMessage("fadeOut");
        yield return new WaitForSeconds(2);
        // Reloads the current scene by index.
        Application.LoadLevel(Application.loadedLevel);
    }

    public virtual IEnumerator MainMenu()
    {
		PlayerPrefs.SetInt("MUTE", (int)MusicVolume);
		PlayerPrefs.SetFloat("INPUT", inputSensitivity);

		Camera.main.SendMessage("fadeOut");
        yield return new WaitForSeconds(2);
        Application.LoadLevel("ScreenShop");
    }
}
