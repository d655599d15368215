/*
 * Gives a breakable object its death and its laser-hit flash. Start registers OnDead with the
 * Health's OnDeath event. Contact with the player or a barrier kills the object, and contact with
 * a piercing laser clone starts the flash; AllEnemiesBlinkingoHit can also call StartTheLazer from
 * outside. OnDead spawns a pooled effect, deactivates the object and may show score text.
 */
using UnityEngine;
using System.Collections;

public class Destructible : MonoBehaviour
{
    public int destructVfxPrefabPoolID = 3;
    public SpriteRenderer spriteRenderer;
    bool running;
    private bool beenLazed;
    public bool IsDestroyedByShieldBarrier = true;


    public bool spritInChild;
    public bool spriteInParent;

    private bool vfxUsed;
    public bool Only1VfX;

    private Health health;

    void Start()
    {
        health = gameObject.GetComponent<Health>();
        if (health != null)
        {
            health.OnDeath.AddListener(OnDead);
        }

        // Later lookups override earlier ones, so with both flags set the parent's renderer is
        // used. GetComponentInChildren can return this object's own renderer.
        spriteRenderer = GetComponent<SpriteRenderer>();

        if (spritInChild)
        {
            spriteRenderer = GetComponentInChildren<SpriteRenderer>();
        }

        if (spriteInParent)
        {
            spriteRenderer = GetComponentInParent<SpriteRenderer>();
        }

    }

    public void OnDisable()
    {
        // Deactivation stops running coroutines, so the colour is restored and running cleared
        // here; otherwise the next StartTheLazer would be ignored.
        if (beenLazed)
        {
            if (spriteRenderer != null)
            {
                spriteRenderer.color = new Color(255f, 255f, 255f, 255f);
            }

            running = false;
        }
    }

    public void SpawnDestructVfx()
    {
        FastPool destructVfx = FastPoolManager.GetPool(destructVfxPrefabPoolID);
        // vfxUsed is cleared in OnEnable, so Only1VfX limits the effect to one per activation.
        if (destructVfx != null && vfxUsed == false)
        {
            GameObject instance = destructVfx.FastInstantiate();
            instance.transform.position = transform.position;
            instance.transform.localScale = Vector3.one;

            SoundManager.Instance.PlayEffectSound("Destructible");

            if (Only1VfX)
            {
                vfxUsed = true;
            }
        }
    }

    public void OnDead()
    {
        if (health != null)
        {
            health.Damage(health.maxHealth);
        }

        SpawnDestructVfx();

        gameObject.SetActive(false);

        // Score text appears when the score-attack total is a multiple of 100, including 0, and
        // score-attack mode is on.
        if (ScoreAttack._scoreAttack % 100 == 0)
        {
            if (PlayerController.isScoreAttack)
            {
                GamePlayUIState.instance.CreateText(ScoreAttack._scoreAttack);
            }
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
        }
        if (other.transform.name.Equals("PiercingLaser(Clone)"))
        {
            StartTheLazer();

        }

    }
    public virtual void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag.Equals("Player"))
        {
            OnDead();
        }
        if (IsDestroyedByShieldBarrier && collision.gameObject.tag.Equals("Barrier"))
        {
            OnDead();
        }
        if (collision.gameObject.transform.name.Equals("PiercingLaser(Clone)"))
        {
            StartTheLazer();

        }
    }

    public void StartTheLazer()
    {
        if (!isActiveAndEnabled || (health != null && health.noLaserDamage))
        {
            return;
        }
        // running stops a second flash from starting while one is in progress.
        if (running == false)
        {

            running = true;
            beenLazed = true;
            StartCoroutine(LaserHitOne(0.02f));
        }
    }


    IEnumerator LaserHitOne(float delayTime)
    {
        float maxColor = 1;
        // Two passes of white, red and white at 0.02 s each take about 0.12 s. With no renderer,
        // both passes end at once without waiting.
        for (int i = 0; i < 2;)
        {
            if (spriteRenderer != null)
            {
                spriteRenderer.color = new Color(255f, 255f, 255f, maxColor);
                yield return new WaitForSeconds(delayTime);
                spriteRenderer.color = new Color(255f, 0f, 0f, maxColor);
                yield return new WaitForSeconds(delayTime);
                spriteRenderer.color = new Color(255f, 255f, 255f, 255f);
                yield return new WaitForSeconds(delayTime);
            }

            i++;
        }

        running = false;
    }

    void OnEnable()
    {
        vfxUsed = false;
    }
}
