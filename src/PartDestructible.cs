/*
 * A breakable piece of a parent obstacle. It dies when its Health reports death, when it touches a
 * "Player"-tagged collider, or when it touches a "Barrier"-tagged collider if
 * IsDestroyedByShieldBarrier is set. On death it spawns a pooled destruction effect with a sound
 * and returns the parent Obstacles to its pool. In score attack it can also show a score text.
 * StartTheLazer flashes the sprite as a hit cue, and OnEnable clears vfxUsed so a reused instance
 * can play its effect again.
 */
using System;
using System.Collections;
using UnityEngine;

public class PartDestructible : MonoBehaviour
{
    public UnityEngine.Vector3 OldV3 = new UnityEngine.Vector3(0,0,0);

    private Health health;
    public Obstacles parentObj;
    public int destructVfxPrefabPoolID = 3;

    public bool IsDestroyedByShieldBarrier = true;

    public SpriteRenderer spriteRenderer;

    private bool running;
    private bool beenLazed;

    public bool Only1VfX;
    private bool vfxUsed;

    // Use this for initialization
    void Start()
    {
        health = gameObject.GetComponent<Health>();
        if (health != null)
        {
            health.OnDeath.AddListener(OnDead);
        }
        spriteRenderer = GetComponent<SpriteRenderer>();
        OldV3 =  transform.position;
        Debug.Log("Started in Part Destructible" +  OldV3);
    }

    public void SpawnDestructVfx()
    {
        FastPool destroyEffectPool = FastPoolManager.GetPool(destructVfxPrefabPoolID);
        if (destroyEffectPool != null && !vfxUsed)
        {
            if (Only1VfX)
            {
                vfxUsed = true;
                // vfxUsed is set before this distance test, so an unmoved part uses up its one
                // chance. For example, with OldV3.x 4.0 and a current x of 4.1 the gap is 0.1, so
                // nothing spawns now or on later calls until the part is re-enabled.
                if(Mathf.Abs(OldV3.x - transform.position.x) > 0.2f){
                    GameObject destroyObj = destroyEffectPool.FastInstantiate();
                    destroyObj.transform.position = transform.position;
                    destroyObj.transform.localScale = Vector3.one;

                    SoundManager.Instance.PlayGameplaySound("Destructible");
                }

            }
            else
            {
                GameObject destroyObj = destroyEffectPool.FastInstantiate();
                destroyObj.transform.position = transform.position;
                destroyObj.transform.localScale = Vector3.one;

                SoundManager.Instance.PlayGameplaySound("Destructible");
            }


        }
    }

    public void OnDisable()
    {
        // The colour is reset only when a flash has run, which also clears running if the
        // coroutine was cut off by the disable.
        if (beenLazed)
        {
            spriteRenderer.color = new Color(255, 255, 255, 255);
            running = false;
        }
    }

    public void OnDead()
    {
        if (health != null)
        {
            // OnDead is reached both from the Health death listener and from the triggers, and
            // this deals the Health its full maximum as damage.
            health.Damage(health.maxHealth);
        }
        SpawnDestructVfx();
        parentObj.DestroyPool();

        // A score of 0 also passes the multiple-of-100 test.
        if (ScoreAttack._scoreAttack % 100 == 0 && PlayerController.isScoreAttack)
        {
            GamePlayUIState.instance.CreateText(ScoreAttack._scoreAttack);
        }
    }

    public virtual void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag.Equals("Player"))
        {
            OnDead();
        }

        if (IsDestroyedByShieldBarrier && other.tag.Equals("Barrier"))
        {
            OnDead();
            Debug.Log("Barrier Death, Part Destructible");
        }

    }

    public void StartTheLazer()
    {
        // running blocks overlapping flashes. isActiveAndEnabled is checked because Unity cannot
        // start a coroutine on an inactive object.
        if (isActiveAndEnabled && running == false)
        {
            running = true;
            beenLazed = true;
            StartCoroutine(LaserHitOne(0.02f));
        }
    }

    IEnumerator LaserHitOne(float delayTime)
    {
        float maxColor = 1f;

        // Two cycles of three 0.02 s steps give roughly 0.12 s of flashing.
        for (int i = 0; i < 2; i++)
        {
            spriteRenderer.color = new Color(255, 255, 255, maxColor);
            yield return new WaitForSeconds(delayTime);
            spriteRenderer.color = new Color(255, 0, 0, maxColor);
            yield return new WaitForSeconds(delayTime);
            spriteRenderer.color = new Color(255, 255, 255, 255);
            yield return new WaitForSeconds(delayTime);
        }
        running = false;
    }

    void OnEnable()
    {
        vfxUsed = false;
    }
}
