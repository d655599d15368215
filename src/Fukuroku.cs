/*
 * Spawns a column of five pooled bombs on a repeating timer and destroys obstacle objects it
 * touches. Update counts time down, and at zero it calls SpawnBombRow and rearms with interval.
 * Because time starts at zero, the first row appears on the first frame.
 */
using UnityEngine;


public class Fukuroku : MonoBehaviour
{
    public GameObject ExplosionVfx;


    private float time;
    public float interval = 0.5f;

    void Update()
    {
        time -= Time.deltaTime;

        if(time <= 0f)
        {
            SpawnBombRow();

            time = interval;
        }
    }

    void SpawnBombRow()
    {
        Vector3 startPosition = transform.position;

        int bombCount = 5;
        float spacing = 1.5f;

        // Shifts the start up by half the column height so the row is centred: 1.5*4*0.5 = 3,
        // which puts the bombs at +3, +1.5, 0, -1.5 and -3 from this object.
        startPosition.y += spacing * (bombCount - 1) * 0.5f;


        for(int i=0; i < bombCount; i++)
        {
			FastPool pool = FastPoolManager.GetPool(15);
			var bomb = pool.FastInstantiate(null);



            bomb.transform.localPosition = startPosition;
            bomb.transform.localScale = Vector3.one;

            startPosition.y -= spacing;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Both layer branches destroy the object of every Obstacles component found on the hit
        // collider or its parents.
        if(other.gameObject.layer == LayerMask.NameToLayer("Obstacle"))
        {
            var destructibles = other.GetComponentsInParent<Obstacles>();

            if(destructibles.Length > 0)
            {
                for(int i=0; i < destructibles.Length; i++)
                {
                    Destroy(destructibles[i].gameObject);
                }
            }
        }
        else if(other.gameObject.layer == LayerMask.NameToLayer("Enemy"))
        {
            var destructibles = other.GetComponentsInParent<Obstacles>();

            if (destructibles.Length > 0)
            {
                for (int i = 0; i < destructibles.Length; i++)
                {
                    Destroy(destructibles[i].gameObject);
                }
            }
        }
    }

}
