/*
 * Makes the player invulnerable while this barrier soaks up a limited number of hits, tinting its
 * sprite as the count drops, and removes the protection when the barrier breaks. Start sets the
 * player invulnerable, sets Ground.damage to zero and reads the hit allowance from the settings
 * profile whose shortCode is "OptionsEnergyBarrier". Hits come in through OnDamaged or through
 * trigger contact with three named colliders. Both paths share the absorbsLeft counter and a
 * 0.2-second coolDown flag. OnDeath puts Ground.damage back to 25 and clears invulnerability, and
 * OnEnable reruns Start so re-enabling refills the count.
 */
using System.Collections;
using UnityEngine;

public class EnergyBarrier : MonoBehaviour
{
    public Color color1;
    public Color color2;
    public Color endColor;

    public SpriteRenderer sprite;

    private float startHealth;

    private GameObject player;

    public int absorbTimesGS = 11;
    private int absorbsLeft = 11;
    private bool coolDown = false;

    public GameObject theBarrier;


    private Health health;

    // Use this for initialization
    void Start()
    {
        player = GameObject.Find("Player");
        player.GetComponent<Health>().IsInvulnerable = true;
        Ground.damage = 0f;

        for (int i = 0; i < PlayerData.allSettingsProfiles.Length; i++)
        {
            if(PlayerData.allSettingsProfiles[i].shortCode == "OptionsEnergyBarrier")
            {
                absorbTimesGS = PlayerData.allSettingsProfiles[i].wholeNumber;
            }
        }
        absorbsLeft = absorbTimesGS;
    }
    
    public void OnDeath()
    {
        Ground.damage = 25f;
        gameObject.SetActive(false);
        player.GetComponent<Health>().IsInvulnerable = false;
    }

    public void OnDamaged()
    {
        if (!coolDown)
        {
            // The tint is computed from the count before it is decremented. With absorbTimesGS 11,
            // the first counted hit uses 11/11 = 1 and shows color1, and later hits move the tint
            // toward color2.
            sprite.color = Color.Lerp(color2, color1, (float)absorbsLeft / absorbTimesGS);
            absorbsLeft--;
            coolDown = true;
            StartCoroutine(CoolDown());
        }

        // Hits during the cooldown skip the decrement but still reach these checks. The count
        // passes through 0, which shows endColor, and breaks at -1, so the barrier takes
        // absorbTimesGS + 1 counted hits.
        if (absorbsLeft == 0)
        {
            sprite.color = endColor;
        }

        if (absorbsLeft <= -1)
        {
            OnDeath();
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (!Game._isPause)
        {
            if (other.name == "Ground" 
                || other.name == "KanaBullet(Clone)" 
                || other.name == "DarumaLaser(Clone)")
            {
                if (!coolDown)
                {
                    sprite.color = Color.Lerp(color2, color1, (float)absorbsLeft / absorbTimesGS);
                    absorbsLeft--;
                    coolDown = true;
                    StartCoroutine(CoolDown());
                }

                if (absorbsLeft == 0)
                {
                    sprite.color = endColor;
                }

                if (absorbsLeft <= -1)
                {
                    OnDeath();
                }
            }
        }
    }

    private void OnEnable()
    {
        if (theBarrier.activeInHierarchy){
            Start();
        }
    }

    IEnumerator CoolDown()
    {
        yield return new WaitForSeconds(0.2f);
        coolDown = false;
    }

    void Update()
    {
        // Once the count goes below zero this stops re-forcing invulnerability, so the reset done
        // by OnDeath stays in effect.
        if (absorbsLeft >= 0)
        {
            player.GetComponent<Health>().IsInvulnerable = true;
        }
    }
}
