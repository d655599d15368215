/*
 * Looks up the damage, hit points and score points for a part by name in
 * PlayerData.allPartsPropertiesProfiles, then deals that damage to whatever Health it touches.
 * Start takes the name from this object or from the ancestor one to four levels up, according to
 * the flags, and copies the matching profile's values. A non-default HP is then pushed into the
 * Health on the same object. Trigger and collision contacts both go through Trigger, which skips
 * invulnerable targets and a few name and layer cases before calling Health.Damage and OnDamage. A
 * piercing laser that hits an enemy part also makes the enclosing AllEnemiesBlinkingoHit blink all
 * its pieces.
 */
using UnityEngine;
using UnityEngine.Events;

public class Damage : MonoBehaviour
{
    public bool thisIsChildObject;
    public bool thisIsGrandChildObject;
    public bool thisIsGreatGrandChild;
    public bool thisIsGreatGreatGrandChild;
    public bool isEnemy;
    public int HP;
    public Health myMaxHealth;
    public Health myCurrentHealth;

    public int ScoreAttackPoints;
    public bool zeroZcoreAttackPoints;

    private string partName;
    public float value = 1f;
    [Header("CHECK THIS BOX IF YOU NEED TO CHECK IF GAMESPARKS IS DOING ITS JOB")]
    private bool gameSparksIsWorking;

    /// <summary>
    /// OnDamage is raised after each hit that actually calls Health.Damage, including the one-time
    /// layer-19 hit.
    /// </summary>
    public UnityEvent OnDamage;

    /// <summary>
    /// Reads true once Start has found at least one profile whose name equals partName.
    /// </summary>
    public bool GameSparksDone{get{return gameSparksIsWorking; }}

    // Use this for initialization
    protected virtual void Start() {



        // HP starts at 1, which also serves as the "no override" marker: the Health component is
        // only rewritten below when a profile supplied a different value.
        HP = 1;

        //CODE FOR ALL OF THE OTHER ENEMIES
        if (GetComponent<Health>() != null)
        {
            // Both references point at the same Health, so later writes to maxHealth and
            // currentHealth land on one component.
            myMaxHealth = GetComponent<Health>();
            myCurrentHealth = GetComponent<Health>();
        }

        // GetComponentInParent also checks this object itself, so isEnemy is true when this object
        // or any ancestor carries AllEnemiesBlinkingoHit. It gates the blink relay in the contact
        // handlers.
        if (GetComponentInParent<AllEnemiesBlinkingoHit>() != null)
        {
            isEnemy = true;
        }

        // The blocks run in this order, and a later match overwrites an earlier one. partName
        // ends up holding the name from the last block that ran, and Trigger compares against that
        // name.
        if (thisIsGreatGreatGrandChild)
        {
            // Only the "(Clone)" that Instantiate adds is removed, so the name keeps its own letters.
            partName = (transform.parent.parent.parent.parent.name.Replace("(Clone)", ""));

            // Each of the three loops scans the whole array, so with duplicate names the last
            // matching profile's values win. With no match, value keeps its inspector default and
            // gameSparksIsWorking stays false.
            for (int i = 0; i < PlayerData.allPartsPropertiesProfiles.Length; i++)
            {
                if (PlayerData.allPartsPropertiesProfiles[i].name == partName)
                {
                    value = PlayerData.allPartsPropertiesProfiles[i].damage;
                    gameSparksIsWorking = true;
                }
            }

            for (int i = 0; i < PlayerData.allPartsPropertiesProfiles.Length; i++)
            {
                if (PlayerData.allPartsPropertiesProfiles[i].name == partName)
                {
                    // A profile HP of exactly 1 is treated like no value and leaves HP unchanged.
                    if (PlayerData.allPartsPropertiesProfiles[i].HP != 1)
                    {
                        HP = PlayerData.allPartsPropertiesProfiles[i].HP;
                    }
                }
            }


            for (int i = 0; i < PlayerData.allPartsPropertiesProfiles.Length; i++)
            {
                if (PlayerData.allPartsPropertiesProfiles[i].name == partName)
                {
                    ScoreAttackPoints = PlayerData.allPartsPropertiesProfiles[i].ScoreAttackPoints;
                }

            }

        }

        if (thisIsGreatGrandChild)
        {
            partName = (transform.parent.parent.parent.name.Replace("(Clone)", ""));

            for (int i = 0; i < PlayerData.allPartsPropertiesProfiles.Length; i++)
            {
                if (PlayerData.allPartsPropertiesProfiles[i].name == partName)
                {
                    value = PlayerData.allPartsPropertiesProfiles[i].damage;
                    gameSparksIsWorking = true;
                }
            }

            for (int i = 0; i < PlayerData.allPartsPropertiesProfiles.Length; i++)
            {
                if(PlayerData.allPartsPropertiesProfiles[i].name == partName)
                {
                    if(PlayerData.allPartsPropertiesProfiles[i].HP != 1)
                    {
                        HP = PlayerData.allPartsPropertiesProfiles[i].HP;
                    }
                }
            }


            for (int i = 0; i < PlayerData.allPartsPropertiesProfiles.Length; i++)
            {
                if (PlayerData.allPartsPropertiesProfiles[i].name == partName)
                {
                    ScoreAttackPoints = PlayerData.allPartsPropertiesProfiles[i].ScoreAttackPoints;
                }

            }

        }


        if (thisIsGrandChildObject)
        {
            partName = (transform.parent.parent.name.Replace("(Clone)", ""));

            for (int i = 0; i < PlayerData.allPartsPropertiesProfiles.Length; i++)
            {
                if (PlayerData.allPartsPropertiesProfiles[i].name == partName)
                {
                    value = PlayerData.allPartsPropertiesProfiles[i].damage;
                    gameSparksIsWorking = true;
                }
            }

            for (int i = 0; i < PlayerData.allPartsPropertiesProfiles.Length; i++)
            {
                if (PlayerData.allPartsPropertiesProfiles[i].name == partName)
                {
                    if (PlayerData.allPartsPropertiesProfiles[i].HP != 1)
                    {
                        HP = PlayerData.allPartsPropertiesProfiles[i].HP;
                    }
                }
            }


            for (int i = 0; i < PlayerData.allPartsPropertiesProfiles.Length; i++)
            {
                if (PlayerData.allPartsPropertiesProfiles[i].name == partName)
                {
                    ScoreAttackPoints = PlayerData.allPartsPropertiesProfiles[i].ScoreAttackPoints;
                }

            }
        }

        if (thisIsChildObject)
        {
            partName = (transform.parent.name.Replace("(Clone)", ""));

            for (int i = 0; i < PlayerData.allPartsPropertiesProfiles.Length; i++)
            {
                if(PlayerData.allPartsPropertiesProfiles[i].name == partName)
                {
                    value = PlayerData.allPartsPropertiesProfiles[i].damage;
                    gameSparksIsWorking = true;
                }
            }

            for (int i = 0; i < PlayerData.allPartsPropertiesProfiles.Length; i++)
            {
                if (PlayerData.allPartsPropertiesProfiles[i].name == partName)
                {
                    if (PlayerData.allPartsPropertiesProfiles[i].HP != 1)
                    {
                        HP = PlayerData.allPartsPropertiesProfiles[i].HP;
                    }
                }
            }


            for (int i = 0; i < PlayerData.allPartsPropertiesProfiles.Length; i++)
            {
                if (PlayerData.allPartsPropertiesProfiles[i].name == partName)
                {
                    ScoreAttackPoints = PlayerData.allPartsPropertiesProfiles[i].ScoreAttackPoints;
                }

            }
        }

        // Only when no ancestor flag is set is the object's own name looked up.
        if (!thisIsChildObject && !thisIsGrandChildObject && !thisIsGreatGrandChild && !thisIsGreatGreatGrandChild)
        {
            partName = (transform.name.Replace("(Clone)", ""));

            for (int i = 0; i < PlayerData.allPartsPropertiesProfiles.Length; i++)
            {
                if (PlayerData.allPartsPropertiesProfiles[i].name == partName)
                {
                    value = PlayerData.allPartsPropertiesProfiles[i].damage;
                    gameSparksIsWorking = true;
                }
            }

            for (int i = 0; i < PlayerData.allPartsPropertiesProfiles.Length; i++)
            {
                if (PlayerData.allPartsPropertiesProfiles[i].name == partName)
                {
                    if (PlayerData.allPartsPropertiesProfiles[i].HP != 1)
                    {
                        HP = PlayerData.allPartsPropertiesProfiles[i].HP;
                    }
                }
            }


            for (int i = 0; i < PlayerData.allPartsPropertiesProfiles.Length; i++)
            {
                if (PlayerData.allPartsPropertiesProfiles[i].name == partName)
                {
                    ScoreAttackPoints = PlayerData.allPartsPropertiesProfiles[i].ScoreAttackPoints;
                }

            }
        }

        // These logs fire when no profile matched, showing both the object's name and the name
        // that was searched.
        if (!gameSparksIsWorking)
        {
            Debug.Log("This enemy is not getting damage from GS: " + transform.name);

            Debug.Log("This is trying to use : " + partName);
        }

        // For example, a profile with HP 5 sets both maxHealth and currentHealth to 5, while a
        // missing profile or one with HP 1 leaves the Health component's own values.
        if(GetComponent<Health>() != null && HP != 1)
        {
            myMaxHealth.maxHealth = HP;
            myCurrentHealth.currentHealth = HP;
        }

        // This runs last, so it zeroes ScoreAttackPoints regardless of what any profile supplied.
        if (zeroZcoreAttackPoints)
        {
            ScoreAttackPoints = 0;
        }
    }

    protected virtual void OnTriggerEnter2D(Collider2D other)
    {
        // Trigger damages the other object's Health, not this one's.
        Trigger(other.gameObject);

        // GetComponentInParent also finds a component on this object itself, so the relay works
        // when Damage sits on the enemy root.
        if (other.transform.name.Equals("PiercingLaser(Clone)") && isEnemy && GetComponentInParent<AllEnemiesBlinkingoHit>() != null)
        {
            GetComponentInParent<AllEnemiesBlinkingoHit>().StartLazer();
        }
    }
    protected virtual void OnCollisionEnter2D(Collision2D collision)
    {

        Trigger(collision.gameObject);

        if (collision.gameObject.transform.name.Equals("PiercingLaser(Clone)") && isEnemy && GetComponentInParent<AllEnemiesBlinkingoHit>() != null)
        {
            GetComponentInParent<AllEnemiesBlinkingoHit>().StartLazer();
        }
    }

    protected virtual void Trigger(GameObject other)
    {
        // Nothing happens when the other object has no Health or reports IsInvulnerable.
        Health health = other.GetComponent<Health>();

        if (health != null && !health.IsInvulnerable)
        {
            // partName is the profile name chosen in Start, so these checks match on the attacking
            // part, while the layer and noLaserDamage come from the target.
            if(partName == "PiercingLaser" && health.noLaserDamage)
            {
                return;
            }

            // A DarumaLaser deals nothing to objects on layer 19.
            if (partName.ToString() == "DarumaLaser" && other.layer == 19)
            {
                return;
            }

            if (partName.ToString() == "TokuyamaKu" && other.layer == 19)
            {
                // TokuyamaSpecial.canAttackBoss is a shared static flag. One hit on layer 19
                // consumes it by setting it false, and further hits there do nothing until other
                // code sets it again.
                if (!TokuyamaSpecial.canAttackBoss)
                {
                    return;
                }

                if (TokuyamaSpecial.canAttackBoss)
                {
                    health.Damage(value);
                    OnDamage.Invoke();
                    TokuyamaSpecial.canAttackBoss = false;
                    return;
                }
            }

            // All other cases deal the profile damage stored in value, which is 1 by default.
            health.Damage(value);
            OnDamage.Invoke();
        }
    }
}
