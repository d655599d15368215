/*
 * Loops a three-frame body and beak animation, and plays one sound the first time an animation run
 * ends with the object just ahead of the player. A countdown restarts the 0.6 s coroutine every
 * 0.4 s, so successive runs overlap and their frame changes interleave.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Conpass : MonoBehaviour
{
    [SerializeField]
    private GameObject body0;
    [SerializeField]
    private GameObject body1;
    [SerializeField]
    private GameObject body2;
    [SerializeField]
    private GameObject beak0;
    [SerializeField]
    private GameObject beak1;

	private bool attack;
	private bool soundPlayed;
	private CountDownTimer timer = new CountDownTimer ();

    void Start()
    {
        attack = false;
		timer.Start (0.4f);
        StartCoroutine("BodyAnimation");
    }

    void Update()
    {
        if(timer.isZero)
        {
			timer.Restart (0.4f);
            StartCoroutine("BodyAnimation");
        }
    }

    private IEnumerator BodyAnimation()
    {
        body0.SetActive(true);
        body1.SetActive(false);
        body2.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        body0.SetActive(false);
        body1.SetActive(true);
        body2.SetActive(false);
		yield return new WaitForSeconds (0.2f);
        beak0.SetActive(true);
        beak1.SetActive(false);
		yield return new WaitForSeconds (0.2f);
		body0.SetActive(false);
		body1.SetActive(false);
		body2.SetActive(true);
		beak0.SetActive(false);
		beak1.SetActive(true);
		// The sound plays only when the object is between 0 and 10 units to the right of the
		// player in x. soundPlayed is never cleared, so it plays at most once per object.
		if (this.gameObject.transform.position.x - PlayerController.instance.transform.position.x < 10) {
			if (this.gameObject.transform.position.x - PlayerController.instance.transform.position.x > 0 && !Game._isPause && !soundPlayed ) {
				SoundManager.Instance.PlayGameplaySound ("SE_ENEMY_023");
				soundPlayed = true;
			}
		}
    }
}
