/*
 * Drops one item picked from a weighted list when this object's Health reports death. Start
 * subscribes to Health.OnDeath, and DropLua picks a prefab through WeightedRandomizer, then spawns
 * it at this object's position from the FastPool named by the prefab's AutoDespawnByCamera.
 */
using UnityEngine;

[RequireComponent(typeof(Health))]
public class LuaDropper : MonoBehaviour
{

    public WeightedRandomizer luaPrefabs;

    // Use this for initialization
    void Start()
    {
        Health health = GetComponent<Health>();
        health.OnDeath.AddListener(OnDeath);
    }

    void OnDeath()
    {
        DropLua();
    }

    void DropLua()
    {
        GameObject luaPrefab = luaPrefabs.GetRandom();
        if (luaPrefab != null)
        {
            var despawn = luaPrefab.GetComponent<AutoDespawnByCamera>();
            if (despawn != null)
            {
                var pool = FastPoolManager.GetPool(despawn.FastPoolID);
                var lua = pool.FastInstantiate();
                lua.transform.position = this.transform.position;
            }
            else
            {
                // A prefab without AutoDespawnByCamera has no pool ID, so nothing spawns and only
                // a log line is written.
                Debug.Log("No Auto Despawner");
            }
        }
    }

}
