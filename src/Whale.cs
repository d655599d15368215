using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every 1.5 seconds sprays six pooled bullets upward, in pairs going left, straight up and right.
/// </summary>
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

    private float vertoffset = 1f;
    private float horzoffset = -1.5f;

    // Use this for initialization
    void Start () {
        _timerBodyAnimation.Start(1.25f);
        StartCoroutine("BodyAnimation");
    }
	
	// Update is called once per frame
	void Update () {

		// The bullet timer starts at zero, so the first volley fires on the first unpaused frame.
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

        if (transform.position.x - PlayerController.instance.gameObject.transform.position.x <= 6.5f)
        {
            if (transform.position.x - PlayerController.instance.gameObject.transform.position.x >= -2f)
            {
                SoundManager.Instance.PlayGameplaySound("SE_ENEMY_035");
            }
        }

        // Looked up again on each attack; the field of the same name is not used here.
        FastPool enemyFastPool = FastPoolManager.GetPool (bulletID, null, true);

		GameObject b = enemyFastPool.FastInstantiate ();
		// Each bullet spawns 1.5 units left of and 1 unit above the whale's position.
		b.transform.localPosition = new Vector3 (transform.position.x + horzoffset, transform.position.y + vertoffset, transform.position.z);
        b.transform.localScale = Vector3.one;
        Rigidbody2D rb = b.GetComponent<Rigidbody2D>();
        // x of ±7 sends bullets sideways, 0 straight up, each with upward speed 10.
        rb.velocity = new Vector2(7f, 10f);

        GameObject a = enemyFastPool.FastInstantiate ();
		a.transform.localPosition = new Vector3 (transform.position.x + horzoffset, transform.position.y + vertoffset, transform.position.z);
        a.transform.localScale = Vector3.one;
        Rigidbody2D rbv = a.GetComponent<Rigidbody2D>();
        rbv.velocity = new Vector2(-7f, 10f);

        GameObject bb = enemyFastPool.FastInstantiate();
        bb.transform.localPosition = new Vector3(transform.position.x + horzoffset, transform.position.y + vertoffset, transform.position.z);
        bb.transform.localScale = Vector3.one;
        Rigidbody2D rbx = bb.GetComponent<Rigidbody2D>();
        rbx.velocity = new Vector2(0f, 10f);

        GameObject c = enemyFastPool.FastInstantiate();
        c.transform.localPosition = new Vector3(transform.position.x + horzoffset, transform.position.y + vertoffset, transform.position.z);
        c.transform.localScale = Vector3.one;
        Rigidbody2D rbz = c.GetComponent<Rigidbody2D>();
        rbz.velocity = new Vector2(7f, 10f);

        GameObject d = enemyFastPool.FastInstantiate();
        d.transform.localPosition = new Vector3(transform.position.x + horzoffset, transform.position.y + vertoffset, transform.position.z);
        d.transform.localScale = Vector3.one;
        Rigidbody2D rbc = d.GetComponent<Rigidbody2D>();
        rbc.velocity = new Vector2(-7f, 10f);

        GameObject e = enemyFastPool.FastInstantiate();
        e.transform.localPosition = new Vector3(transform.position.x + horzoffset, transform.position.y + vertoffset, transform.position.z);
        e.transform.localScale = Vector3.one;
        Rigidbody2D rbr = e.GetComponent<Rigidbody2D>();
        rbr.velocity = new Vector2(0f, 10f);

        // Restarted only after a volley, so a pause delays the next shot.
        _timerBullet.Restart(1.5f);
    }

    private IEnumerator BodyAnimation()
    {
        enable.SetActive(false);
        disable.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        enable.SetActive(true);
        disable.SetActive(false);
        yield return new WaitForSeconds(0.75f);
    }
}
