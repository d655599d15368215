/*
 * Makes a boss tower fire one pooled laser leftward at a random 5 to 10 second interval once the
 * game has started, flashing a light first. It reports hits and its destruction to
 * Boss5Controller. Update counts down only while GamePlayUIState.isStartGame is set and the game
 * is not paused, so the interval freezes during pauses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FrontTower5AttackController : MonoBehaviour
{
    public GameObject lightObj;
    public Transform laserPosition;
    private FastPool laserPool;
    private float timeToAttack = -10;
    // Start is called before the first frame update
    void Start()
    {
        laserPool = FastPoolManager.GetPool(33, null, false);
        // The float overload of Random.Range is used, so the delay can be any value from 5 to 10
        // seconds.
        timeToAttack = Random.Range(5f, 10f);
    }

    // Update is called once per frame
    void Update()
    {
        if (GamePlayUIState.isStartGame && !Game._isPause)
        {
            timeToAttack -= Time.deltaTime;

            if (timeToAttack <= 0)
            {
                timeToAttack = Random.Range(5f, 10f);
                StartCoroutine(FrontTowerAttack(10, laserPool));
            }
        }
    }

    /// <summary>
    /// Front Tower Attack
    /// </summary>
    /// <param name="speed">bullet speed</param>
    /// <param name="fastPool">bullet type</param>
    /// <returns></returns>
    public IEnumerator FrontTowerAttack(float speed, FastPool fastPool)
    {
        lightObj.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        lightObj.SetActive(false);

        GameObject laser = fastPool.FastInstantiate();
        laser.transform.position = laserPosition.position;
        laser.GetComponent<Projectile>().speed = speed;
        laser.GetComponent<Projectile>().direction = new Vector3(-0.5f, 0, 0);
       
    }

    /// <summary>
    /// Each hit updates the boss's health through Boss5Controller before the flash coroutine
    /// starts.
    /// </summary>
    public void OnDame()
    {
        Boss5Controller.instance.UpdateCurrentHealth();
        StartCoroutine(OnDameCoroutine());
    }

    IEnumerator OnDameCoroutine()
    {
        this.GetComponent<SpriteRenderer>().color = new Color(255, 0, 0, 255);
        yield return new WaitForSeconds(.1f);
        this.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 255);
    }

    /// <summary>
    /// Adds to the boss's destroyed-tower count, then hides this tower rather than destroying it.
    /// </summary>
    public void OnDead()
    {
        Boss5Controller.instance.numberOfTowerDestroyed++;
        gameObject.SetActive(false);
    }
}
