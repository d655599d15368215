/*
 * Makes a turret fire pooled lasers to the left on a randomized timer once the player is close.
 * Update counts the timer down while the game is unpaused. When the timer runs out and the turret
 * is within distanceToStart of the player, Update restarts the timer, runs a short indicator flash
 * that ends by opening the eye and shooting, and schedules the eye to close after 0.8 s.
 */
using UnityEngine;
using System.Collections;

public class DarumaLaser : MonoBehaviour
{
    public Transform laserSource;
    public GameObject eyeOpenSprite;
    public GameObject indicateLazerSprite;
    public int laserPoolId;
    FastPool laserPool;

    private float time;
    public float interval = 2f;
    public float variance = 1f;
    public float distanceToStart = 7.5f;


    void Start()
    {
        laserPool = FastPoolManager.GetPool(laserPoolId);
        SetTime();
        CloseEyes();
    }

    void Update()
    {
        if (Game._isPause == false)
        {
            time -= Time.deltaTime;
            if (time <= 0 && PlayerController.instance != null)
            {
                // The difference is signed, so a turret already behind the player also passes.
                // While the player is still far away the timer stays at or below zero, and the
                // shot fires on the first frame this check passes.
                if((gameObject.transform.position.x - PlayerController.instance.transform.position.x) < distanceToStart)
                {
                    if (!Game._isPause)
                    {
                        SetTime();
                        StartCoroutine(showIndicateLazer());
                        Invoke("CloseEyes", 0.8f);
                    }
                }
            }
        }
    }

    void SetTime()
    {
        
            // With the defaults the next wait is 2 ± 1, anywhere from 1 to 3 seconds.
            time = interval + UnityEngine.Random.Range(-variance, variance);
        
    }

    void CloseEyes()
    {
        eyeOpenSprite.gameObject.SetActive(false);
    }

    void OpenEyes()
    {
        // The sound plays only when the turret is between 2 units behind and 6.5 units ahead of
        // the player; the shot happens either way.
        if (transform.position.x - PlayerController.instance.gameObject.transform.position.x <= 6.5f)
        {
            if (transform.position.x - PlayerController.instance.gameObject.transform.position.x >= -2f)
            {
                SoundManager.Instance.PlayGameplaySound("SE_ENEMY_006");
            }                
        }

        eyeOpenSprite.gameObject.SetActive(true);
        ShootLaser();
    }

    void ShootLaser()
    {
        GameObject laser = laserPool.FastInstantiate();
        laser.transform.position = laserSource.position;
        laser.GetComponent<Projectile>().direction = new Vector3(-0.5f, 0, 0);
      
    }

    /// <summary>
    /// Five waits of 0.06 s put the shot about 0.3 s after the start, so the eye stays open roughly
    /// 0.5 s before the 0.8 s CloseEyes. Without an indicator sprite the shot is immediate.
    /// </summary>
    IEnumerator showIndicateLazer()
    {
        if (indicateLazerSprite != null)
        {
            indicateLazerSprite.GetComponent<SpriteRenderer>().color = new Color(255f, 255f, 255f, 255f);
            yield return new WaitForSeconds(0.06f);
            indicateLazerSprite.GetComponent<SpriteRenderer>().color = new Color(255f, 255f, 255f, 0f);
            yield return new WaitForSeconds(0.06f);
            indicateLazerSprite.GetComponent<SpriteRenderer>().color = new Color(255f, 255f, 255f, 255f);
            yield return new WaitForSeconds(0.06f);
            indicateLazerSprite.GetComponent<SpriteRenderer>().color = new Color(255f, 255f, 255f, 0f);
            yield return new WaitForSeconds(0.06f);
            indicateLazerSprite.GetComponent<SpriteRenderer>().color = new Color(255f, 255f, 255f, 255f);
            yield return new WaitForSeconds(0.06f);
            indicateLazerSprite.GetComponent<SpriteRenderer>().color = new Color(255f, 255f, 255f, 0f);

        }

        OpenEyes();
    }

}
