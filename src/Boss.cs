/*
 * Drives a boss body for three boss kinds. Each unpaused frame it holds the boss at a fixed x
 * offset ahead of the player. The third boss instead runs a dash that closes in on the player and
 * then drifts back, and this state is shared through statics with Boss3AttackController. Once the
 * player passes x -4 the boss is fully healed and marked started. Only after that do hits update
 * the HP bar and start a red and white invulnerability flash in FixedUpdate. On death the game is
 * paused, a fade or Boss5Controller's ending runs, and a collection event is sent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameSparks.Api.Responses;
using GameSparks.Core;

public class Boss : MonoBehaviour 
{

	public enum BossType 
	{
		Boss3 = 0,
		Boss4  = 1,
		Boss5 = 2
	}

	/// <summary>
	/// This is set once, when the player first reaches x -4 or less. It gates OnDame.
	/// </summary>
	bool started = false;

	public BossType type = BossType.Boss3;
	public static Transform target;

	public static float boss3DistanceWhenDash;
	public static float boss3PercentWhenReturnTheRoot;
	/// <summary>
	/// Another class sets this when a bullet hits. Update pushes the dash back when it is above 2.1
	/// and then resets it to -10.
	/// </summary>
	public static float bulletHitY = -10f;

	public Animation boss4anim;

	bool wasPaused=false;

	float invulnerableTime = 0f;
	private bool isInvulnerable = false;
	public SpriteRenderer[] spriteRenderers;
	public SpriteRenderer head;

	private CountDownTimer _timerAlpha = new CountDownTimer();

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{

		// Only the fourth boss sets wasPaused, so boss4anim is only touched for that type.
		if (!Game._isPause && wasPaused) {
			boss4anim.enabled = true;
			wasPaused=false;
		}
		
		if (Game._isPause && type == BossType.Boss4) {
			boss4anim.enabled = false;
			wasPaused=true;
		}


		if(Game._isPause)
			return;

		// There are no braces, so only the inner if belongs to this null check. The target block
		// below runs without it.
		if(PlayerController.instance != null)
		if(PlayerController.instance.transform.position.x <= -4f && started == false)
		{
			gameObject.GetComponent<Health>().FullHeal();
				Debug.Log("Healing Boss");
				started = true;
		}
		if(target != null)
		{
			if(type == BossType.Boss4)
			{
				this.transform.position = new Vector3(PlayerController.instance.transform.position.x+ 6.8f,this.transform.position.y,0);
			}
			else if(type == BossType.Boss3)
			{
				if(Boss3AttackController.isDashing == false)
				{
					this.transform.position = new Vector3(PlayerController.instance.transform.position.x+ 5.8f,this.transform.position.y,0);
				}
				else if (Boss3AttackController.isDashing == true)
				{
					if(Boss3AttackController.isReturnToRoot == false)
					{
						// The dash closes 1.3 units per second. From a distance of 5.8 it reaches
						// the player in about 4.5 seconds, less any 0.35 pushbacks from bullet
						// hits.
						boss3DistanceWhenDash -= Time.deltaTime*1.3f;

						if(bulletHitY > 2.1f)
						{
							boss3DistanceWhenDash += 0.35f;
							bulletHitY = -10f;
						}
						this.transform.position = new Vector3(PlayerController.instance.transform.position.x + boss3DistanceWhenDash,this.transform.position.y,0);

						// When the boss reaches or passes the player, it switches to returning.
						// The return rate is 0.058 units per frame.
						if(this.transform.position.x - PlayerController.instance.transform.position.x <= 0)
						{
							boss3PercentWhenReturnTheRoot = 0.058f;
							Boss3AttackController.isReturnToRoot = true;
						}
					}
					else
					{
						// The return adds a fixed amount per frame with no upper limit here, so
						// the distance keeps growing until the attack controller clears the flags.
						boss3DistanceWhenDash += boss3PercentWhenReturnTheRoot;
						this.transform.position = new Vector3(PlayerController.instance.transform.position.x + boss3DistanceWhenDash,this.transform.position.y,0);
					}
				}
			}
			else if (type == BossType.Boss5)
				if(gameObject.GetComponent<Health>().currentHealth > 0)
			{
				if(Boss5Controller.instance.boss5Phase == Boss5Controller.Boss5AttackPhase.FrontPhase)
				{
					this.transform.position = new Vector3(PlayerController.instance.transform.position.x+ 4.5f,this.transform.position.y,0);
				}
				else
				{
					this.transform.position = new Vector3(PlayerController.instance.transform.position.x + 4.7f,this.transform.position.y,0);
				}
			}
		}
	}

	void FixedUpdate()
	{
		// The flash runs on fixed steps, so its length does not depend on frame rate.
		if(isInvulnerable && !Game._isPause)
			InvulnerableUpdate();
	}
	
	public void OnDame()
	{

		// Hits before the fight has started, or while paused, change neither the HP bar nor the
		// flash.
		if(!Game._isPause && started)
		{
			GamePlayUIState.instance.bossHPBar.value = gameObject.GetComponent<Health>().percent;

			InvulnerableStart();

		}
	}

	public void InvulnerableStart()
	{
		invulnerableTime = 0;
		isInvulnerable = true;
		if (spriteRenderers!=null && spriteRenderers.Length>0) {
			foreach (SpriteRenderer t in spriteRenderers) {
				t.color = new Color (255f,255f,255f,255f);
			}
		}
		_timerAlpha.Start(0.03f);
	}
	
	void InvulnerableUpdate()
	{
		// The flash ends after 0.12 seconds of fixed steps, for example six steps of 0.02. The
		// sprites are then reset.
		if (invulnerableTime >= 0.12f) {
			isInvulnerable = false;
			if(spriteRenderers != null && spriteRenderers.Length > 0)
			{
				foreach(SpriteRenderer t in spriteRenderers)
				{
					t.color = new Color (255f,255f,255f,255f);
				}
			}
		}else
		{	
			ChangeAlpha();
			invulnerableTime += Time.fixedDeltaTime;
		}
	}

	void ChangeAlpha() 
	{
		// The timer toggles the sprites every 0.03 seconds. A zero green channel marks the red
		// state, so the next toggle turns them white again.
		if (_timerAlpha.isZero) {
			_timerAlpha.Restart(0.03f);
			if(spriteRenderers != null && spriteRenderers.Length > 0)
			{
				foreach(SpriteRenderer t in spriteRenderers)
				{
					if(t.color.g == 0f)
					{
						t.color = new Color (255f,255f,255f,255f);
					}else
					{
						t.color = new Color (255f,0f,0f,255f);
					}

				}
			}
		}
	}
	
	
	public void OnDead()
	{
		// Setting the pause flag makes later calls return here, so the death sequence runs once.
		// The flag also halts Update's movement.
		if(Game._isPause == true)
			return;
		Game._isPause = true;
		PlayerController.instance.Pause();
		ResultUIState.isClear = true;

		// Only the fifth boss goes through Boss5Controller and a 3 second delay. The other two
		// types run the BossDie fade.
		if (type==BossType.Boss4) {
			this.GetComponentInChildren<Boss4AttackController>().enabled = false;	
		}
		if (type == BossType.Boss5) {
			Boss5Controller.instance.EndOfBoss();
			StartCoroutine(AfterEndOfBoss(3f));
		}else 
		StartCoroutine(BossDie(0.02f));
	}

	IEnumerator AfterEndOfBoss(float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		GamePlayUIState.instance.ShowClear();		
			string eventName = "UPDATE_COLLECTION";
			string ReqData = "SC_REQ_DATA";
			GSRequestData data = new GSRequestData();

			data.Add("type", "Character Introduction");
			// The item name comes from hierarchy names: the grandparent for Area3, and the parent
			// for the other areas. If no name matches, no event is sent.
			if(this.gameObject.transform.parent.parent.name == "Area3_Boss")
					data.Add("item_name","Nahashera Profile");
			else if(this.gameObject.transform.parent.name == "Area4_Boss")
					data.Add("item_name","Rakias Profile");
			else if(this.gameObject.transform.parent.name == "Area5_Boss")
					data.Add("item_name","Ice Fortress Profile");
		
			if(data.ContainsKey("item_name"))
			GameClient.SendEventRequest(eventName, ReqData, data);

	}

	/// <summary>
	/// The fade runs 10 rounds. In each round every renderer turns white, then red, then hidden,
	/// with a wait after each change. The alpha of the visible colours drops by 0.1 per round. With
	/// 4 renderers that is at least 10 × 3 × 4 × 0.02 = 2.4 seconds.
	/// </summary>
	IEnumerator BossDie(float delayTime)
	{	
		float maxColor = 1f;
		Debug.Log("In Boss Die");
		for(int k = 0; k < 10; k++)
		{
			foreach(SpriteRenderer sp in spriteRenderers)
			{
				sp.color = new Color (255f,255f,255f,maxColor);
				yield return new WaitForSeconds(delayTime);
			}
			foreach(SpriteRenderer sp in spriteRenderers)
			{
				sp.color = new Color (255f,0f,0f,maxColor);
				yield return new WaitForSeconds(delayTime);
			}
			foreach(SpriteRenderer sp in spriteRenderers)
			{
				sp.color = new Color (0f,0f,0f,0);
				yield return new WaitForSeconds(delayTime);
			}
			maxColor -= 0.1f;
		}
		if (head!=null) {
			head.color = new Color (0,0,0,0);
						
		}
		StartCoroutine(AfterEndOfBoss(0f));
	}

	/// <summary>
	/// Re-enabling clears any pause memory and shows the current health on the HP bar, if the UI
	/// exists yet.
	/// </summary>
	void OnEnable()
	{
		wasPaused = false;

		float temp = gameObject.GetComponent<Health>().percent;
		if(GamePlayUIState.instance != null)
		GamePlayUIState.instance.bossHPBar.value = temp;


	}

	/// <summary>
	/// A full heal on disable means the boss always comes back at full health.
	/// </summary>
	void OnDisable()
	{
		gameObject.GetComponent<Health>().FullHeal();
	}
}
