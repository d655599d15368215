/*
 * Spawns one pooled effect from pool 36, parented here and six units behind the player's x, each
 * time the static willAttack flag is set. It then clears the flag, so it spawns once per request.
 */
using UnityEngine;

public class TokuyamaSpecial : MonoBehaviour
{
    public static bool willAttack = false;

    public static bool canAttackBoss;

	FastPool tokuyamaVfxPool { get {return FastPoolManager.GetPool(36);}}

	void Start()
    {
	}

    void Update()
    {
        if(willAttack)
        {
            Attack();
        }
    }

    public virtual void Attack()
    {
		var vfxTokuyama  = tokuyamaVfxPool.FastInstantiate(null);
        vfxTokuyama.transform.parent = transform;
        vfxTokuyama.transform.localPosition = new Vector3(PlayerController.instance.transform.position.x - 6, 0, 0);
        vfxTokuyama.transform.localScale = Vector3.one;

        willAttack = false;
    }
}
