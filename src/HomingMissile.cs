/*
 * A weapon that spawns a homing missile from its pool at its own position whenever the base Weapon
 * allows an attack and the game is not paused.
 */
using UnityEngine;

public class HomingMissile : Weapon
{
    public GameObject bullet;
    public int bulletFastPoolId;

    private FastPool pool;

    // Use this for initialization
    void Start () {
        // Each meta level takes 0.3 s off a 5 s cooldown, so level 5 gives 3.5 s.
        cooldown = 5 - PlayerData.metaOptions.homingMissile * 0.3f;

        pool = FastPoolManager.GetPool(bulletFastPoolId);
        _cooldownTime = cooldown;
    }

    public override void Update()
    {
        base.Update();
        if (!Game._isPause && CanAttack)
        {
            Attack();
        }
    }

    public override void Attack()
    {
        base.Attack();

        GameObject b = pool.FastInstantiate();
        b.transform.localScale = Vector3.one;
        b.transform.position = transform.position;


    }
}
