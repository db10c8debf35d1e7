/*
 * Runs a touch-steered player ship. Awake reads upgrade levels from PlayerPrefs and derives from
 * them the projectile prefabs, fire intervals, lightning size, on-screen button rectangles and
 * movement bounds. Each frame, Update handles one-shot pause requests, clamps the position, turns
 * touches into weapon switches or steering, fires pooled projectiles and runs the damage blink.
 * Update keeps a weapon state in selectedWeapon, and lightningBarLevel is drained while the
 * lightning weapon fires and refills otherwise. OnTriggerEnter sets playerDamaged and Update
 * clears it, and DestroyPlayer switches the ship off once lives reaches zero.
 */
using UnityEngine;

/// <summary>
/// Script player.
/// </summary>
[System.Serializable]
public class scriptPlayer : MonoBehaviour 
{
	/// <summary>
	/// When false, Update stops firing and steering, makes the ship invincible and drifts it back
	/// to (0, 0, -5).
	/// </summary>
	public bool playerControl;
	public float horMax = 34;
	public float vertMax = 22;
	public AudioClip sfxBullet;
	public AudioClip sfxSpreadShot;
	public AudioClip sfxEnergyBall;
	public AudioClip sfxweaponSwitch;
	public AudioClip sfxOverHeat;
	public GameObject sceneManager;
	public Transform socketProjectileA;
	public Transform socketProjectileB;
	public Transform socketSSLA;
	public Transform socketSSLB;
	public Transform socketSSLC;
	public Transform socketSSRA;
	public Transform socketSSRB;
	public Transform socketSSRC;
	public float lightningBarLevel = 1;
	public ParticleSystem lightnings;
	public SphereCollider lightningsCollider;
	public GameObject lightningBar;
	public int lives = 4;
	public GameObject xplsion;
	bool invincible;
	GameObject bullet;
	GameObject SSBullet;
	/// <summary>
	/// A value of 1 pauses audio and removes control, and 2 resumes both; Update resets it to 0 in
	/// the same frame, so each value acts once.
	/// </summary>
	public int paused;
	/// <summary>
	/// 0 is twin bullets and 1 is spread shot. 2 and 3 are the lightning weapon entered from 0 and
	/// 1, and 4 is the overheated state that follows lightning.
	/// </summary>
	int selectedWeapon;
	bool selectWeaponOk;
	int weaponALevel;
	int weaponBLevel;
	/// <summary>
	/// When control is off, Update steps this toward zero by one each frame, rotating bankingSpeed
	/// degrees about z per step.
	/// </summary>
	int bankingLimiter;
	int bankingSpeed;
	float nextFire;
	float nextWpnChange;
	float weaponARate = 0.3f;
	float weaponBRate = 0.3f;
	scriptSceneManager scriptSM;
	Transform tr;
	bool playerDamaged;
	int LTLevel;
	float gamePlusBlinkTime;
	float blinkTime = 3;
	float gamePlusNextBlink;
	float nextBlink = 0.05f;
	int butWeapAX, butWeapAY, butWeapAw, butWeapAh;
	GameObject CreateBullet;
	float inputSensitivity = 0.3f;
	int i;
	/// <summary>
	/// Finger that steers the ship, or -1 when no finger is steering.
	/// </summary>
	int fingrID = -1;

	public scriptPlayer()
	{
		// The cast truncates 2.5, so bankingSpeed becomes 2.
		float num = 2.5f;
		horMax = 34;
		vertMax = 22;
		lightningBarLevel = 1f;
		lives = 4;
		bankingSpeed = (int)num;
		weaponARate = 0.3f;
		weaponBRate = 0.3f;
		blinkTime = 3;
		nextBlink = 0.05f;
		inputSensitivity = 0.3f;
		fingrID = -1;
	}

	
	public virtual void Awake()
	{
		inputSensitivity = PlayerPrefs.GetFloat("INPUT");
		// Scaled by camera height over 41.80861, so a camera at that height keeps the saved value
		// and a camera twice as high doubles it.
		inputSensitivity = inputSensitivity * Camera.main.transform.position.y / 41.80861f;
		weaponALevel = PlayerPrefs.GetInt("BLT");
		weaponBLevel = PlayerPrefs.GetInt("SS");
		// The prefab name is the prefix plus the saved level, so level 3 loads "BLT3".
		bullet = (GameObject)Resources.Load("BLT" + weaponALevel, typeof(GameObject));
		SSBullet = (GameObject)Resources.Load("SS" + weaponBLevel, typeof(GameObject));
		sceneManager = GameObject.Find("PrefabSceneManager");
		this.lightningBar = GameObject.Find("LightningBar");
		scriptSM = sceneManager.GetComponent(typeof(scriptSceneManager)) as scriptSceneManager;
		tr = this.transform;
		lives = PlayerPrefs.GetInt("ARMR");
		LTLevel = PlayerPrefs.GetInt("LT");
		// For example, LTLevel 2 adds 10 to the particle start size, adds 2 to the collider radius
		// and moves the emitter 2 units along z.
		lightnings.startSize = lightnings.startSize + LTLevel * 5;
		lightningsCollider.radius = lightningsCollider.radius + LTLevel;
		Vector3 position = lightnings.transform.position;
		position.z = position.z + LTLevel;
		lightnings.transform.position = position;
		// Right-hand weapon button rectangle in touch pixels, with the origin at the bottom left.
		// On a 1280x720 screen it is x 960, y 450, width 320 and height 288, which covers the
		// top-right corner. The left button reuses the same y, width and height at x 0.
		butWeapAX = (int)(Screen.width / 1.33333f);
		butWeapAY = (int)(Screen.height / 1.6f);
		butWeapAw = Screen.width / 4;
		butWeapAh = (int)(Screen.height / 2.5f);
		// Higher levels shorten the fire interval from 0.3 s to 0.04 s. From level 4 on, the two
		// bullet sockets are also moved apart symmetrically. A level outside 0 to 7 keeps the 0.3
		// s default.
		if (weaponALevel == 0)
		{
			weaponARate = 0.3f;
		}
		else if (weaponALevel == 1)
		{
			weaponARate = 0.2f;
		}
		else if (weaponALevel == 2)
		{
			weaponARate = 0.16f;
		}
		else if (weaponALevel == 3)
		{
			weaponARate = 0.12f;
		}
		else if (weaponALevel == 4)
		{
			Vector3 socketA = this.socketProjectileA.position;
			socketA.x = -2.5f;
			this.socketProjectileA.position = socketA;
			Vector3 socketB = this.socketProjectileB.position;
			socketB.x = 2.5f;
			this.socketProjectileB.position = socketB;
			weaponARate = 0.1f;
		}
		else if (weaponALevel == 5)
		{
			Vector3 socketA = this.socketProjectileA.position;
			socketA.x = -3;
			this.socketProjectileA.position = socketA;
			Vector3 socketB = this.socketProjectileB.position;
			socketB.x = 3;
			this.socketProjectileB.position = socketB;
			weaponARate = 0.08f;
		}
		else if (weaponALevel == 6)
		{
			Vector3 socketA = this.socketProjectileA.position;
			socketA.x = -3.3f;
			this.socketProjectileA.position = socketA;
			Vector3 socketB = this.socketProjectileB.position;
			socketB.x = 3.3f;
			this.socketProjectileB.position = socketB;
			weaponARate = 0.06f;
		}
		else if (weaponALevel == 7)
		{
			Vector3 socketA = this.socketProjectileA.position;
			socketA.x = -3.5f;
			this.socketProjectileA.position = socketA;
			Vector3 socketB = this.socketProjectileB.position;
			socketB.x = 3.5f;
			this.socketProjectileB.position = socketB;
			weaponARate = 0.04f;
		}
		if (weaponBLevel == 0)
		{
			weaponBRate = 0.3f;
		}
		else if (weaponBLevel == 1)
		{
			weaponBRate = 0.2f;
		}
		else if (weaponBLevel == 2)
		{
			weaponBRate = 0.16f;
		}
		else if (weaponBLevel == 3)
		{
			weaponBRate = 0.12f;
		}
		else if (weaponBLevel == 4)
		{
			weaponBRate = 0.1f;
		}
		else if (weaponBLevel == 5)
		{
			weaponBRate = 0.08f;
		}
		else if (weaponBLevel == 6)
		{
			weaponBRate = 0.06f;
		}
		else if (weaponBLevel == 7)
		{
			weaponBRate = 0.04f;
		}
		// Bounds use the same camera-height ratio as sensitivity, so the playable area follows the
		// visible area.
		this.horMax = this.horMax * Camera.main.transform.position.y / 41.80861f;
		this.vertMax = this.vertMax * Camera.main.transform.position.y / 41.80861f;
	}

	
	public virtual void Start()
	{
		selectedWeapon = 0;
		invincible = false;
		animation["BulletArmsOut"].speed = 5f;
		animation["BulletArmsIn"].speed = 5f;
		animation["EnergyBallOut"].speed = 5f;
		animation["EnergyBallIn"].speed = 5f;
		animation["SpreadShotOut"].speed = 5f;
		animation["SpreadShotIn"].speed = 5f;
	}

	
	public virtual void Update()
	{
		if (paused == 1)
		{
			audio.Pause();
			playerControl = false;
			paused = 0;
		}
		else if (paused == 2)
		{
			audio.Play();
			inputSensitivity = PlayerPrefs.GetFloat("INPUT");
			inputSensitivity = inputSensitivity * Camera.main.transform.position.y / 41.80861f;
			playerControl = true;
			paused = 0;
		}
		// The clamp runs before this frame's drag, so a drag can push the ship past the bounds
		// until the next frame clamps it.
		Vector3 position = tr.position;
		position.x = Mathf.Clamp(position.x, -horMax, horMax);
		position.z = Mathf.Clamp(position.z, -vertMax, vertMax);
		tr.position = position;
		if (lightningBarLevel > 1f)
		{
			lightningBarLevel = 1f;
		}
		if (playerControl)
		{
			Vector3 localScale = lightningBar.transform.localScale;
			localScale.x = lightningBarLevel;
			lightningBar.transform.localScale = localScale;
			// Outside the lightning states the bar refills at 0.01 per second, so an empty bar
			// takes 100 seconds to fill. State 4 falls back to bullets as soon as the refill makes
			// the level positive.
			if (selectedWeapon != 2 && selectedWeapon != 3)
			{
				if (!(lightningBarLevel >= 1f))
				{
					lightningBarLevel += 0.01f * Time.deltaTime;
					if (selectedWeapon == 4)
					{
						if (!(lightningBarLevel <= 0f))
						{
							audio.clip = sfxweaponSwitch;
							audio.loop = false;
							audio.Play();
							animation.Play("EnergyBallOut");
							animation.PlayQueued("BulletArmsIn");
							selectedWeapon = 0;
						}
					}
				}
			}
			// Overheat happens when the bar is empty while lightning is selected. It sets message
			// 1 on the scene manager and enters state 4.
			if ((selectedWeapon == 2 || selectedWeapon == 3) && !(lightningBarLevel > 0f))
			{
				audio.clip = sfxOverHeat;
				audio.loop = false;
				audio.Play();
				scriptSM.playerMessage = 1;
				selectedWeapon = 4;
			}
			// Uses the field i as the loop counter, so the value of i outlives the loop.
			for (this.i = 0; this.i < Input.touchCount; this.i++)
			{
				Touch touch = Input.GetTouch(this.i);
				if (touch.phase == TouchPhase.Began)
				{
					// The right button swaps between bullets and spread shot, or leaves lightning
					// for the weapon it was entered from. The continue stops the touch from also
					// being taken as a steering finger, even during the 0.5 s cooldown.
					if (new Rect(butWeapAX, butWeapAY, butWeapAw, butWeapAh).Contains(touch.position))
					{
						if (!(Time.time <= nextWpnChange))
						{
							audio.clip = sfxweaponSwitch;
							audio.Play();
							if (selectedWeapon == 0)
							{
								animation.Play("BulletArmsOut");
								animation.PlayQueued("SpreadShotIn");
								selectedWeapon = 1;
							}
							else if (selectedWeapon == 1)
							{
								animation.Play("SpreadShotOut");
								animation.PlayQueued("BulletArmsIn");
								selectedWeapon = 0;
							}
							else if (selectedWeapon == 2 || selectedWeapon == 4)
							{
								animation.Play("EnergyBallOut");
								animation.PlayQueued("BulletArmsIn");
								selectedWeapon = 0;
							}
							else if (selectedWeapon == 3)
							{
								animation.Play("EnergyBallOut");
								animation.PlayQueued("SpreadShotIn");
								selectedWeapon = 1;
							}
							nextWpnChange = Time.time + 0.5f;
							// Delays the next shot by 0.3 s so the swap animation can play first.
							nextFire = Time.time + 0.3f;
						}
						continue;
					}
				}
				// The left button enters or leaves lightning. Entering needs the cooldown to be
				// over and the bar above 0.1. Firing is delayed by 0.3 s even when the toggle is
				// refused.
				if (touch.phase == TouchPhase.Began && new Rect(0f, butWeapAY, butWeapAw, butWeapAh).Contains(touch.position))
				{
					if (!(Time.time <= nextWpnChange) && !(lightningBarLevel <= 0.1f))
					{
						audio.clip = sfxweaponSwitch;
						audio.Play();
						if (selectedWeapon == 0)
						{
							animation.Play("BulletArmsOut");
							animation.PlayQueued("EnergyBallIn");
							selectedWeapon = 2;
						}
						else if (selectedWeapon == 1)
						{
							animation.Play("SpreadShotOut");
							animation.PlayQueued("EnergyBallIn");
							selectedWeapon = 3;
						}
						else if (selectedWeapon == 2 || selectedWeapon == 4)
						{
							animation.Play("EnergyBallOut");
							animation.PlayQueued("BulletArmsIn");
							selectedWeapon = 0;
						}
						else if (selectedWeapon == 3)
						{
							animation.Play("EnergyBallOut");
							animation.PlayQueued("SpreadShotIn");
							selectedWeapon = 1;
						}
						nextWpnChange = Time.time + 0.5f;
					}
					nextFire = Time.time + 0.3f;
				}
				else if (touch.phase == TouchPhase.Began)
				{
					// Any other new touch becomes the steering finger and replaces the previous
					// one.
					this.fingrID = touch.fingerId;
				}
				else if (touch.phase == TouchPhase.Moved)
				{
					if (touch.fingerId == this.fingrID)
					{
						Vector2 deltaPosition = touch.deltaPosition;
						// Moves in local x and z by the pixel delta times the sensitivity. A
						// 10-pixel drag at sensitivity 0.3 moves the ship 3 units.
						tr.Translate(deltaPosition.x * inputSensitivity, 0f, deltaPosition.y * inputSensitivity);
					}
				}
				else if (touch.phase == TouchPhase.Ended && touch.fingerId == this.fingrID)
				{
					this.fingrID = -1;
				}
			}
			// Lightning has no interval of its own, so once nextFire passes it drains every frame.
			if (!(Time.time <= nextFire))
			{
				if (selectedWeapon == 0)
				{
					audio.clip = sfxBullet;
					audio.Play();
					animation.Play("BulletArmsShot");
					nextFire = Time.time + weaponARate;
					CreateBullet = ObjectPoolManager.CreatePooled(this.bullet, socketProjectileA.position, socketProjectileA.rotation) as GameObject;
					// CreateBullet holds only the last projectile spawned; the pooled objects run
					// on their own.
					CreateBullet = ObjectPoolManager.CreatePooled(this.bullet, socketProjectileB.position, socketProjectileB.rotation) as GameObject;
				}
				else if (selectedWeapon == 1)
				{
					audio.clip = sfxSpreadShot;
					audio.Play();
					nextFire = Time.time + weaponBRate;
					CreateBullet = ObjectPoolManager.CreatePooled(this.SSBullet, socketSSLA.position, socketSSLA.rotation) as GameObject;
					CreateBullet = ObjectPoolManager.CreatePooled(this.SSBullet, socketSSLB.position, socketSSLB.rotation) as GameObject;
					CreateBullet = ObjectPoolManager.CreatePooled(this.SSBullet, socketSSLC.position, socketSSLC.rotation) as GameObject;
					CreateBullet = ObjectPoolManager.CreatePooled(this.SSBullet, socketSSRA.position, socketSSRA.rotation) as GameObject;
					CreateBullet = ObjectPoolManager.CreatePooled(this.SSBullet, socketSSRB.position, socketSSRB.rotation) as GameObject;
					CreateBullet = ObjectPoolManager.CreatePooled(this.SSBullet, socketSSRC.position, socketSSRC.rotation) as GameObject;
				}
				else if (selectedWeapon == 2 || selectedWeapon == 3)
				{
					// The drain is 0.07 per second, so a full bar lasts about 14.3 seconds. It
					// stops once the level is at or below 0, which can leave the level slightly
					// negative.
					if (!(lightningBarLevel <= 0f))
					{
						if (audio.clip != sfxEnergyBall)
						{
							audio.clip = sfxEnergyBall;
							audio.loop = true;
							audio.Play();
						}
						if (!lightnings.enableEmission)
						{
							lightnings.enableEmission = true;
						}
						else if (!lightningsCollider.enabled)
						{
							lightningsCollider.enabled = true;
						}
						lightningBarLevel -= 0.07f * Time.deltaTime;
					}
				}
			}
			// Stops the lightning effect and its collider whenever a non-lightning state is
			// selected, including right after overheat.
			if ((selectedWeapon < 2 || selectedWeapon == 4) && lightnings.enableEmission)
			{
				audio.loop = false;
				lightnings.enableEmission = false;
				lightningsCollider.enabled = false;
			}
			// Damage starts a 3-second blink that toggles the renderer every 0.05 s while
			// invincible, then restores visibility and clears the flags. A value of 0 in the two
			// timers means the blink has not started.
			if (lives != 0 && playerDamaged)
			{
				if (!invincible)
				{
					invincible = true;
				}
				if (gamePlusBlinkTime == 0f)
				{
					gamePlusBlinkTime = Time.time + blinkTime;
				}
				if (!(Time.time >= gamePlusBlinkTime) && gamePlusBlinkTime != 0f)
				{
					if (gamePlusNextBlink == 0f)
					{
						gamePlusNextBlink = Time.time + nextBlink;
					}
					if (!(Time.time <= gamePlusNextBlink) && gamePlusNextBlink != 0f)
					{
						if (!tr.renderer.enabled)
						{
							tr.renderer.enabled = true;
						}
						else
						{
							tr.renderer.enabled = false;
						}
						gamePlusNextBlink = Time.time + nextBlink;
					}
				}
				else if (!(Time.time <= gamePlusBlinkTime) && gamePlusBlinkTime != 0f)
				{
					tr.renderer.enabled = true;
					playerDamaged = false;
					gamePlusBlinkTime = 0f;
					gamePlusNextBlink = 0f;
					invincible = false;
				}
			}
			else if (lives != 0 && !playerDamaged)
			{
				if (invincible)
				{
					invincible = false;
				}
			}
			else if (lives == 0)
			{
				// Reached only when lives is exactly zero; this class never lowers lives itself.
				DestroyPlayer();
			}
		}
		else
		{
			// Without control the ship is invincible, levels out its banking, drops lightning back
			// to bullets and glides home.
			audio.Stop();
			if (!invincible)
			{
				invincible = true;
			}
			if (bankingLimiter != 0)
			{
				if (bankingLimiter < 0)
				{
					tr.Rotate(0f, 0f, -bankingSpeed);
					bankingLimiter++;
				}
				if (bankingLimiter > 0)
				{
					tr.Rotate(0f, 0f, bankingSpeed);
					bankingLimiter--;
				}
			}
			if (selectedWeapon == 2 || selectedWeapon == 3)
			{
				if (lightnings.enableEmission)
				{
					audio.loop = false;
					lightnings.enableEmission = false;
					lightningsCollider.enabled = false;
				}
				audio.clip = sfxweaponSwitch;
				audio.Play();
				animation.Play("EnergyBallOut");
				animation.PlayQueued("BulletArmsIn");
				selectedWeapon = 0;
			}
			if (tr.position != new Vector3(0f, 0f, -5f))
			{
				// Each frame moves a deltaTime fraction of the remaining distance, so the ship
				// slows as it nears (0, 0, -5).
				tr.position = Vector3.Lerp(tr.position, new Vector3(0f, 0f, -5f), Time.deltaTime);
			}
		}
	}

	/// <summary>
	/// Destroys the player.
	/// </summary>
	public virtual void DestroyPlayer()
	{
		// Turns the ship off rather than destroying it: it stops lightning and destroys the
		// objects named "Shadow" and "MoneyMagnet". It then disables the collider, the renderer
		// and this component, so Update no longer runs.
		audio.loop = false;
		lightnings.enableEmission = false;
		lightningsCollider.enabled = false;
		Destroy(GameObject.Find("Shadow"));
		Destroy(GameObject.Find("MoneyMagnet"));
		collider.enabled = false;
		tr.renderer.enabled = false;
		base.enabled = false;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Only objects on layer 12 hurt the ship, and nothing happens during the blink or while
		// control is off. The explosion spawns even when lives is already 0, but playerDamaged is
		// set only while lives is above 0.
		if (!invincible && other.gameObject.layer == 12)
		{
			scriptSM.hurt = true;
			if (lives > 0)
			{
				playerDamaged = true;
			}
			GameObject CreateXplsion = ObjectPoolManager.CreatePooled(xplsion, tr.position, Quaternion.identity) as GameObject;
		}
	}
}
