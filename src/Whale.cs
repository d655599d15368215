/*
 * An enemy that fires volleys of six pooled bullets and loops a two-object body animation. Update
 * calls Attack when the bullet timer reads zero and the game is not paused. Attack restarts that
 * timer at 1.5 s after firing, so the gap is counted from the end of each volley. A second timer
 * restarts BodyAnimation every 1.25 s, which matches the coroutine's 0.5 + 0.75 s length, so the
 * cycles run back to back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Whale : MonoBehaviour
{
    [SerializeField]
    private GameObject enable;
    [SerializeField]
    private GameObject disable;


    public int bulletID;
    private FastPool enemyFastPool;

    private CountDownTimer _timerBullet = new CountDownTimer();
    private CountDownTimer _timerBodyAnimation = new CountDownTimer();

    /// <summary>
    /// Bullets spawn 1.5 units left of the whale and 1 unit above it.
    /// </summary>
    private float vertoffset = 1f;
    private float horzoffset = -1.5f;

    // Use this for initialization
    void Start () {
        _timerBodyAnimation.Start(1.25f);
        StartCoroutine("BodyAnimation");
    }
	
	// Update is called once per frame
	void Update () {

		if(_timerBullet.isZero && !Game._isPause){
			Attack();
		}

        if (_timerBodyAnimation.isZero)
        {
            _timerBodyAnimation.Restart(1.25f);
            StartCoroutine("BodyAnimation");
        }

	}
	
	public void Attack(){

        // The sound plays only when the whale is at most 6.5 units ahead of the player and at most
        // 2 units behind, measured on x.
        if (transform.position.x - PlayerController.instance.gameObject.transform.position.x <= 6.5f)
        {
            if (transform.position.x - PlayerController.instance.gameObject.transform.position.x >= -2f)
            {
                SoundManager.Instance.PlayGameplaySound("SE_ENEMY_035");
            }
        }

        // Looked up again on each attack; the enemyFastPool field is not used here.
        FastPool bulletPool = FastPoolManager.GetPool (bulletID, null, true);

		// All six bullets start at the same point and use three launch velocities, (7, 10), (-7,
		// 10) and (0, 10), each used twice.
		GameObject bullet0 = bulletPool.FastInstantiate ();
		bullet0.transform.localPosition = new Vector3 (transform.position.x + horzoffset, transform.position.y + vertoffset, transform.position.z);
        bullet0.transform.localScale = Vector3.one;
        Rigidbody2D rigidBody0 = bullet0.GetComponent<Rigidbody2D>();
        rigidBody0.velocity = new Vector2(7f, 10f);

        GameObject bullet1 = bulletPool.FastInstantiate ();
		bullet1.transform.localPosition = new Vector3 (transform.position.x + horzoffset, transform.position.y + vertoffset, transform.position.z);
        bullet1.transform.localScale = Vector3.one;
        Rigidbody2D rigidBody1 = bullet1.GetComponent<Rigidbody2D>();
        rigidBody1.velocity = new Vector2(-7f, 10f);

        GameObject bullet2 = bulletPool.FastInstantiate();
        bullet2.transform.localPosition = new Vector3(transform.position.x + horzoffset, transform.position.y + vertoffset, transform.position.z);
        bullet2.transform.localScale = Vector3.one;
        Rigidbody2D rigidBody2 = bullet2.GetComponent<Rigidbody2D>();
        rigidBody2.velocity = new Vector2(0f, 10f);

        GameObject bullet3 = bulletPool.FastInstantiate();
        bullet3.transform.localPosition = new Vector3(transform.position.x + horzoffset, transform.position.y + vertoffset, transform.position.z);
        bullet3.transform.localScale = Vector3.one;
        Rigidbody2D rigidBody3 = bullet3.GetComponent<Rigidbody2D>();
        rigidBody3.velocity = new Vector2(7f, 10f);

        GameObject bullet4 = bulletPool.FastInstantiate();
        bullet4.transform.localPosition = new Vector3(transform.position.x + horzoffset, transform.position.y + vertoffset, transform.position.z);
        bullet4.transform.localScale = Vector3.one;
        Rigidbody2D rigidBody4 = bullet4.GetComponent<Rigidbody2D>();
        rigidBody4.velocity = new Vector2(-7f, 10f);

        GameObject bullet5 = bulletPool.FastInstantiate();
        bullet5.transform.localPosition = new Vector3(transform.position.x + horzoffset, transform.position.y + vertoffset, transform.position.z);
        bullet5.transform.localScale = Vector3.one;
        Rigidbody2D rigidBody5 = bullet5.GetComponent<Rigidbody2D>();
        rigidBody5.velocity = new Vector2(0f, 10f);

        _timerBullet.Restart(1.5f);
    }

    private IEnumerator BodyAnimation()
    {
        // The object named disable is shown for the first 0.5 s and the object named enable for
        // the next 0.75 s.
        enable.SetActive(false);
        disable.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        enable.SetActive(true);
        disable.SetActive(false);
        yield return new WaitForSeconds(0.75f);
    }
}
