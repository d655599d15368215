/*
 * Holds an object still until a countdown ends and the player is within distanceToStart. It then
 * enables the object's FormationLeader, or its Projectile when projectile is set. Disabling resets
 * the local position and turns the mover off again.
 */
using UnityEngine;
using System.Collections;

public class startMoving : MonoBehaviour
{

    public float distanceToStart = 8f;
    public float timeToWaitNow = 1f;
    bool move;
    public bool projectile;


    // Use this for initialization
    void Start()
    {
        StartCoroutine(StartCountdown(timeToWaitNow));
    }

    // Update is called once per frame
    void Update()
    {

        // The difference is signed, so objects already behind the player also pass.
        if ((gameObject.transform.position.x - PlayerController.instance.transform.position.x) < distanceToStart)
        {
            if (!Game._isPause)
            {
                if (move)
                {
                    if (!projectile)
                    {
                        GetComponent<FormationLeader>().enabled = true;
                    }
                    if (projectile)
                    {
                        GetComponent<Projectile>().enabled = true;
                    }
                }
            }
        }
    }
    public IEnumerator StartCountdown(float timeToWait)
    {
        timeToWaitNow = timeToWait;

        // The count drops by whole seconds, so a value of 1 waits 1 s and a value of 1.5 waits 2 s
        // before move turns true.
        while (timeToWaitNow > 0f)
        {
            yield return new WaitForSeconds(1f);
            timeToWaitNow--;
        }

        move = true;
    }

    private void OnDisable()
    {
        gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);

        if (projectile)
        {
            GetComponent<Projectile>().enabled = false;
        }

        if (!projectile)
        {
            GetComponent<FormationLeader>().enabled = false;
        }
    }
}
