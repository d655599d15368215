/*
 * Moves a 2D player by keeping its own velocity and writing it into the Rigidbody2D each physics
 * step. FixedUpdate adds the summed external forces, pulls x toward a cruise speed, applies
 * gravity unless dashing, stops a glide from falling too fast, then caps the height. Jump, Dash,
 * StartGlide and EndGlide only change that velocity or its flags, and Pause/Unpause turn the
 * component and the body off and on. Start ends by calling Pause, so nothing moves until Unpause
 * is called. Taking damage starts a one-second blinking invulnerability that FixedUpdate advances.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
	/// <summary>
	/// This is the velocity that counts: FixedUpdate copies it onto the rigidbody, so velocity set
	/// on the body elsewhere is overwritten on the next step.
	/// </summary>
	private Vector2 velocity = Vector2.zero;
	private Vector2 externalForces = Vector2.zero;
	/// <summary>
	/// Cruise speed that x velocity relaxes toward; IsDashing also derives its threshold from it.
	/// </summary>
	private float speed = 1.5f;
	private float xDampingConstant = 5f;

	private CountDownTimer _timerAlpha = new CountDownTimer();
	public static bool isScoreAttack = false;

	private SpriteRenderer _spriteRedender;
	/// <summary>
	/// Each of these getters looks the component up once and caches it; if the component is
	/// missing, the field stays null and the lookup repeats on the next access.
	/// </summary>
	public SpriteRenderer spriteRedender
	{
		get
		{
			if (_spriteRedender == null)
			{
				_spriteRedender = GetComponent<SpriteRenderer>();
			}
			return _spriteRedender;
		}
	}

	private Rigidbody2D _rigidbody2d;
	/// <summary>
	/// The new modifier hides the inherited Component.rigidbody2D member behind this cached lookup.
	/// </summary>
	public new Rigidbody2D rigidbody2D
	{
		get
		{
			if (_rigidbody2d == null)
			{
				_rigidbody2d = GetComponent<Rigidbody2D>();
			}
			return _rigidbody2d;
		}
	}

	private Health _health;
	public Health health
	{
		get
		{
			if (_health == null)
			{
				_health = GetComponent<Health>();
			}
			return _health;
		}
	}

	private TweenAlpha _tweenAlpha;
	public TweenAlpha tweenAlpha
	{
		get
		{
			if (_tweenAlpha == null)
			{
				_tweenAlpha = GetComponent<TweenAlpha>();
			}
			return _tweenAlpha;
		}
	}

	private Animator _animator;
	public Animator animator
	{
		get
		{
			if (_animator == null)
			{
				_animator = GetComponent<Animator>();
			}
			return _animator;
		}
	}

	public Sprite deadSprite;

	public static bool isInvulnerable = false;
	public static bool canAttack = false;
	/// <summary>
	/// Seconds elapsed in the current invulnerability window, counted only in unpaused physics
	/// steps.
	/// </summary>
	private float invulnerableTime = 0f;
	public bool IsDashing
	{
		get
		{
			// With speed 1.5 the threshold is 2.25, so the player counts as dashing until damping
			// brings x velocity back under that.
			return velocity.x > speed * 1.5f;
		}
	}


	private bool glide = false;
	public bool isPosionCloud;
	public float countDashTime ;
	private static PlayerController _instance = null;
	public static PlayerController instance
	{
		get { return _instance; }
	}

	private Weapon weapon;
	private float   jumpPower;
	private float   driftSpeed;
	private float dashLength;
	private float gravity;
	public StateManager weapons;
	public StateManager options;

	[Header("VFX")]
	public int hitEffectPrefabPoolID;
	public ParticleSystem jumpVfx;
	public ParticleSystem sparkles;
	public ParticleSystem dashVfx;



	//  ***********
	//  DASH
	//  ***********
	private bool canDash = true;
	/// <summary>
	/// Seconds of cooldown after each dash before canDash is set again.
	/// </summary>
	private float TIME_TO_REFILL_DASH = 5;


	/// <summary>
	/// Play regeneration effect
	/// </summary>
	/// 
	public void PlayRegenEffect()
	{
		var pool = FastPoolManager.GetPool(1);
		var go = pool.FastInstantiate();
		// Parented at the player's local origin so the effect follows the player.
		go.transform.parent = transform;
		go.transform.localPosition = new Vector3(0, 0, 0);
		go.transform.localScale = Vector3.one;
	}

	/// <summary>
	/// Play hit effect
	/// </summary>
	/// 
	public void PlayHitEffect()
	{
		
		// Skipped while the player is inside a poison cloud, which sets this flag from its trigger
		// callbacks.
		if (!isPosionCloud)
		{
			var pool = FastPoolManager.GetPool(hitEffectPrefabPoolID);
			var go = pool.FastInstantiate();
			go.transform.position = transform.position;
			go.transform.localScale = Vector3.one;
		}
	}

	/// <summary>
	/// Play hit sound.
	/// </summary>
	public void PlayHitSound()
	{
		SoundManager.Instance.PlayEffectSound("Hit");
	}

	void Awake()
	{
		_instance = this;
	}

	void Start()
	{
		jumpPower = Game.JumpEngine;
		driftSpeed = Game.DriftForceEngine;
		dashLength = Game.DashLengthEngine;
		gravity = Game.GravityEngine;
		CameraFollower.target = transform;
		Boss.target = transform;

		ChangeWeapon();
		ChangeOption();

		//Start positions
		transform.localPosition = new Vector3(0.0f,1.5f,0.0f);
		//Life Testing
		if (BoostTime.Get("Boost2xHealth").isEnable)
		{
			health.x2Heal();
		}
		else
		{
			health.FullHeal();
		}
		Pause();
	}

	void Update()
	{
		// Attacks on every frame the weapon reports ready, but only while shooting is allowed or
		// the area is Score Attack.
		if (weapon != null && weapon.CanAttack)
		{
			//  Atirar só se tiver permitido.
			// For tutorial
			if (IntermissionUIState.canShoot || IntermissionUIState._area == "Score Attack")
			{
				weapon.Attack();
			}
			
			
		}

		// Dash cooldown counts down from the value set in Dash and plays dashVfx once when it
		// drops below zero.
		if(!canDash)
		{
			countDashTime -= Time.deltaTime;
			if(countDashTime < 0)
			{
				canDash = true;
				if(dashVfx != null)
					dashVfx.Play();
			}
		}
		

	}

	///--------------------------------------------------------------------------------------------------------------------------------------

	void FixedUpdate()
	{
		// Published even while Game._isPause is set, as long as this component stays enabled.
		LevelSpawnBuilder.levelTime = transform.localPosition.x;

		if (!Game._isPause)
		{
        
			if (isInvulnerable)
			{
				InvulnerableUpdate();
			}
			// Forces build up in velocity rather than resetting, so they act until
			// SubtractConstantForce or Pause removes them.
			velocity += externalForces * Time.fixedDeltaTime;
			// Pulls x toward speed: with vx 3.5 and a 0.02 s step, vx becomes 3.5 -
			// 5*(3.5-1.5)*0.02 = 3.3.
			velocity.x -= xDampingConstant * (velocity.x - speed) * Time.fixedDeltaTime;
			if (!IsDashing)
			{
				// Gravity is skipped while dashing, which keeps a dash level until x slows below
				// the dash threshold; the sparkles stop once neither dash nor glide is active.
				velocity.y -= 10 * SROptions.Current.GravityForce * Time.fixedDeltaTime;
				if (sparkles.isPlaying && !glide)
				{
					sparkles.Stop();
				}
			}

			if (glide)
			{
				// Gliding only limits falling: vertical speed may not drop below DrifForce, and
				// upward speed is left as it is.
				velocity.y = Mathf.Clamp(velocity.y, SROptions.Current.DrifForce, float.MaxValue);
			}

			rigidbody2D.velocity = velocity;
		}
		else
		{
			// While paused, the body is held still but the velocity field is kept, so motion
			// resumes where it left off.
			if (rigidbody2D != null)
			{
				rigidbody2D.velocity = new Vector2(0, 0);
			}
		}
		
		animator.SetFloat("velocityY", rigidbody2D.velocity.y);

		Vector2 position = rigidbody2D.position;
		// Hard ceiling: the body is pushed back to y 3.25 on every step, paused or not.
		if (position.y > 3.25f)
		{
			position.y = 3.25f;
		}

		rigidbody2D.position = position;
	}

	public void Pause()
	{
		CameraFollower.target = null;
		// A disabled MonoBehaviour receives no Update or FixedUpdate calls, so movement, the dash
		// cooldown and invulnerability all freeze.
		enabled = false;
		rigidbody2D.isKinematic = true;
		if (glide || IsDashing)
		{
			sparkles.Stop();
		}
		// External forces are dropped, not saved, and Unpause does not restore them.
		externalForces = Vector2.zero;
	}

	public void Unpause()
	{
		CameraFollower.target = transform;
		enabled = true;
		rigidbody2D.isKinematic = false;
		if (glide || IsDashing)
		{
			sparkles.Play();
		}
	}

	public void StartGlide()
	{
		// Ignored while disabled; EndGlide clears the flag in either case.
		if (enabled)
		{
			glide = true;
			sparkles.emissionRate = 75f;
			sparkles.Play();
		}
	}

	public void EndGlide()
	{
		glide = false;
		if (enabled)
		{
			sparkles.Stop();
		}
	}

	public void Dash()
	{
		// Needs a ready cooldown and a living player; the added DashForce pushes vx past the dash
		// threshold, and vertical speed is zeroed.
		if (enabled && !health.IsDead && canDash)
		{
			velocity.x = velocity.x + SROptions.Current.DashForce;
			velocity.y = 0;
			sparkles.emissionRate = 200f;
			sparkles.Play();
			canDash = false;
			countDashTime = TIME_TO_REFILL_DASH;
		}
	}

	public void StopDash()
	{
		// Zeroes both axes; the dash cooldown keeps running.
		velocity.x = 0;
		velocity.y = 0;
		sparkles.Stop();;
	}
	public void Jump()
	{
		if (enabled && !health.IsDead)
		{
			animator.SetTrigger("jump");

			float jumpVelocity = SROptions.Current.PowerJump * SROptions.Current.JumpForce;
			// Only raises vertical speed: with a jump velocity of 6, a vy of -2 becomes 6, but a
			// vy of 8 stays 8.
			if (velocity.y < jumpVelocity)
			{
				velocity.y = jumpVelocity;
			}
			
			SoundManager.Instance.PlayEffectSound("Flap");
			if (jumpVfx != null)
				jumpVfx.Play();
		}
	}

	public void AddConstantForce(Vector2 force)
	{
		externalForces += force;
	}

	public void SubtractConstantForce(Vector2 force)
	{
		externalForces -= force;
	}

	public void SetVelocityY(float value)
	{
		velocity.y = value;
	}

	public void OnDamaged()
	{
		animator.SetTrigger("damaged");
		PlayHitEffect();
		PlayHitSound();
		InvulnerableStart();
	}

	public void OnDied()
	{
		animator.SetTrigger("dead");
		Pause();
	}

	public void InvulnerableStart()
	{
		// Calling this again during invulnerability restarts the one-second window.
		invulnerableTime = 0f;
		isInvulnerable = true;
		health.IsInvulnerable = true;
		spriteRedender.color = new Color(255, 255, 255, 255);
		_timerAlpha.Start(0.03f);
	}

	private void InvulnerableUpdate()
	{
		// Ends after 1.0 s of summed fixed steps and restores full alpha, so the sprite is not
		// left hidden.
		if (invulnerableTime >= 1.0f)
		{
			isInvulnerable = false;
			health.IsInvulnerable = false;
			spriteRedender.color = new Color(255, 255, 255, 255);
		}
		else
		{
			ChangeAlpha();
			invulnerableTime += Time.fixedDeltaTime;
		}
	}

	void ChangeAlpha()
	{
		// Flips alpha between zero and full each time _timerAlpha reports zero, then restarts it
		// at 0.03.
		if (_timerAlpha.isZero)
		{
			_timerAlpha.Restart(0.03f);

			if (spriteRedender.color.a == 0)
			{
				spriteRedender.color = new Color(255, 255, 255, 255);
			}
			else
			{
				spriteRedender.color = new Color(255, 255, 255, 0);
			}
		}
	}

	public void OnClear()
	{
		// Unlike Pause, this leaves the body non-kinematic and keeps the forces and the camera
		// target.
		Game._isPause = true;
		LevelSpawnBuilder.levelTime = 0;
		canAttack = false;
		enabled = false;
	}

	private void ChangeWeapon()
	{
		// Game.Weapon values outside 0-4 leave the weapon state unchanged.
		if (Game.Weapon == 0)
		{
			weapons.ChangeState("NormalShot");
		}
		else if (Game.Weapon == 1)
		{	
			weapons.ChangeState("DoubleShot");
		}
		else if (Game.Weapon == 2)
		{	
			weapons.ChangeState("WideShot");
		}
		else if (Game.Weapon == 3)
		{	
			weapons.ChangeState("PiercingLazer");
		}
		else if (Game.Weapon == 4)
		{	
			weapons.ChangeState("ShortRange");
		}
		// weapon stays null when there is no current state, and Update then never attacks.
		if (weapons.current != null)
		{
			weapon = weapons.current.GetComponent<Weapon>();
		}
	}

	private void ChangeOption()
	{
		// Outside Score Attack with shooting disallowed, no option is equipped, whatever
		// Game.Options holds.
		if ((IntermissionUIState._area != "Score Attack") && (!IntermissionUIState.canShoot))
		{
			options.ChangeState("None");
		}
		else
		{
			// Game.Options values outside 0-6 leave the option state unchanged.
			if ((Game.Options == 0) )
			{
				
				options.ChangeState("None");
			}
			
			else if ((Game.Options == 1))
			{
				options.ChangeState("Item Magnet");
			}
			else if ((Game.Options == 2) )
			{
				options.ChangeState("Homing Missile");
			}
			else if ((Game.Options == 3))
			{
				options.ChangeState("Energy Barrier");
			}
			else if ((Game.Options == 4))
			{
				options.ChangeState("Shield Barrier");
			}
			else if ((Game.Options == 5) )
			{
				options.ChangeState("Rotating Shield");
			}
			else if (Game.Options == 6)
			{
				options.ChangeState("Health Regen");
			}
		}
	}
}
