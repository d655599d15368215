/*
 * Fans one hit out to every Destructible, PartDestructible and Blink component under an enemy by
 * calling StartTheLazer on each, so the whole enemy reacts together. Start fills the lists from
 * the children unless the inspector arrays are kept. Four entry points then run the same loop: the
 * Hit flag polled in Update, a trigger from a piercing laser clone, a collision with a normal
 * bullet clone, and the public StartLazer that Damage calls. Destructible and PartDestructible
 * entries are skipped while inactive or disabled, but Blink entries are called regardless.
 */
using UnityEngine;

public class AllEnemiesBlinkingoHit : MonoBehaviour
{

    public SpriteRenderer[] spriteRenderers;

    public Destructible[] destructList;

    public PartDestructible[] partDestructList;

    public Blink[] blinkList;

    public bool tricky;

    public bool Hit;

    public bool useSerialized;

    void Start()
    {
        // With useSerialized set, the inspector-assigned arrays are kept as they are.
        // GetComponentsInChildren includes this object and skips inactive children, so parts that
        // are inactive at Start are never added.
        if (!useSerialized)
        {
            spriteRenderers = GetComponentsInChildren<SpriteRenderer>();
            destructList = GetComponentsInChildren<Destructible>();
            partDestructList = GetComponentsInChildren<PartDestructible>();
        }

        // tricky keeps the inspector's blinkList even when the other lists are gathered from
        // children.
        if (!tricky)
        {
            blinkList = GetComponentsInChildren<Blink>();
        }
    }

    void Update()
    {
        // Hit is a one-shot request: it is cleared before the fan-out, so setting it once triggers
        // exactly one round on the next frame.
        if (Hit)
        {
            Hit = false;
            foreach(Destructible item in destructList)
            {
                if (item.isActiveAndEnabled)
                {
                    item.StartTheLazer();
                }
            }

            foreach (PartDestructible item in partDestructList)
            {
                if (item.isActiveAndEnabled)
                {
                    item.StartTheLazer();
                }
            }

            foreach (Blink item in blinkList)
            {
                item.StartTheLazer();
            }
        }
    }

    public virtual void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name.Equals("PiercingLaser(Clone)"))
        {
            foreach (Destructible item in destructList)
            {
                if (item.isActiveAndEnabled)
                {
                    item.StartTheLazer();
                }
            }

            foreach (PartDestructible item in partDestructList)
            {
                if (item.isActiveAndEnabled)
                {
                    item.StartTheLazer();
                }
            }

            foreach (Blink item in blinkList)
            {
                item.StartTheLazer();
            }


        }

    }

    public void StartLazer()
    {
        foreach (Destructible item in destructList)
        {
            if (item.isActiveAndEnabled)
            {
                item.StartTheLazer();
            }
        }

        foreach (PartDestructible item in partDestructList)
        {
            if (item.isActiveAndEnabled)
            {
                item.StartTheLazer();
               
            }
        }

        foreach (Blink item in blinkList)
        {
            item.StartTheLazer();
        }
    }

    public virtual void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.transform.name.Equals("NormalBullet(Clone)"))
        {
            foreach (Destructible item in destructList)
            {
                if (item.isActiveAndEnabled)
                {
                    item.StartTheLazer();
                }
            }

            foreach (PartDestructible item in partDestructList)
            {
                if (item.isActiveAndEnabled)
                {
                    item.StartTheLazer();
                }
            }

            foreach (Blink item in blinkList)
            {
                item.StartTheLazer();
            }


        }

    }
}
