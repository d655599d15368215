/*
 * While isLaserDamage is true, deals damage (4 by default) to the Health on the same object on
 * every frame, so the total dealt grows with frame rate. Start clears the flag.
 */
using UnityEngine;
public class LaserDamage : MonoBehaviour
{

    private static LaserDamage _instance;

   
    public static LaserDamage instance
    {
        get { return _instance; }
    }
    public bool isLaserDamage;
    public int damage = 4;
    private Health _health;
   /// <summary>
   /// The Health component is looked up once, on first use, and then cached.
   /// </summary>
   public Health health
    {
        get
        {
            if (_health == null)
            {
                _health = GetComponent<Health>();
            }
           
            return _health;
        }

    }
    void Start()
    {
        isLaserDamage = false;
    }
    // Update is called once per frame
    void Update()
    {
        if (isLaserDamage)
        {
            health.Damage(damage);
        }
        
    }
}
