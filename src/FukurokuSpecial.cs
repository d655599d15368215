/*
 * Spawns one pooled effect, parented here, whenever the static flag willAttack is set, and then
 * clears the flag. Because the flag is static, the first instance to update consumes it.
 */
using UnityEngine;


public class FukurokuSpecial : MonoBehaviour
{
    public static bool willAttack; 


	FastPool fukurokuVfxPool { get {return FastPoolManager.GetPool(2256);}}

    public GameObject target;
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

    void Attack()
    {
		var vfxFukuroku = fukurokuVfxPool.FastInstantiate(null);

        vfxFukuroku.transform.parent = transform;
        vfxFukuroku.transform.localPosition = new Vector3(target.transform.localPosition.x - 5, 1.5f, 0);
        vfxFukuroku.transform.localScale = Vector3.one;

        willAttack = false;
    }



}
