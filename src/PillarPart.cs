/*
 * One segment of a rock pillar. When a collider other than the four named player projectiles hits
 * it, the segment is pushed, the parent RockPillar is asked to drop the segments below baseValue,
 * and the segment starts spinning. Hits from those four projectiles instead stop the segment and
 * make it kinematic. The rigidbody and collider properties look up their components on first use
 * and cache them.
 */
using UnityEngine;

/// <summary>
/// Attach this script to any parts of the pillar.
/// Each part will have a baseValue <see cref="baseValue"/>
/// which will be used for rock pillar obstable.
/// </summary>
public class PillarPart : MonoBehaviour {

    public int baseValue;

    private int baseRotate = -1;


    private Rigidbody2D _rigidbody2d;

    public bool isFall = false;

    public Rigidbody2D rigidbody2D
    {
        get
        {
            if(_rigidbody2d == null)
            {
                _rigidbody2d = GetComponent<Rigidbody2D>();
            }
            return _rigidbody2d;
        }
    }

    private PolygonCollider2D _colli2d;

    public PolygonCollider2D colli2D
    {
        get
        {
            if(_colli2d == null)
            {
                _colli2d = GetComponent<PolygonCollider2D>();
            }
            return _colli2d; 
        } 
    }

	void Start () {
        rigidbody2D.gravityScale = 0;
        isFall = false;
        // The integer Random.Range excludes its upper bound, so the spin is 95 to 109 degrees per
        // second in either direction.
        baseRotate = UnityEngine.Random.Range(95, 110) * BaseRotate();
        // With weapon types 2, 3 or 4, segments start kinematic and so are not moved by physics
        // until something unfreezes them.
        if (Game.Weapon == 2 || Game.Weapon == 3 || Game.Weapon == 4) {
            GetComponent<Rigidbody2D>().isKinematic = true;
        }
    }
	
	// Update is called once per frame
	void Update () {
		if(isFall == true)
        {
            Vector3 localEulerAngle = transform.localEulerAngles;
            // For example, at -100 degrees per second and a 0.0167 s frame, z drops by about 1.67
            // degrees.
            localEulerAngle.z += baseRotate * Time.deltaTime;
            transform.localEulerAngles = localEulerAngle;
        }
	}
    

    void OnDead()
    {
        
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.transform.name == "PiercingLaser(Clone)" || other.gameObject.transform.name == "WideBullet(Clone)" || other.gameObject.transform.name == "Missles(Clone)" || other.gameObject.transform.name == "ShortRangeBullet(Clone)") {
            GetComponent<Rigidbody2D>().velocity = Vector3.zero;
            GetComponent<Rigidbody2D>().isKinematic = true;
        }

        if (other.gameObject.transform.name != "PiercingLaser(Clone)" && other.gameObject.transform.name != "WideBullet(Clone)" && other.gameObject.transform.name != "Missles(Clone)" && other.gameObject.transform.name != "ShortRangeBullet(Clone)") {
            RockPillar rockPillar = transform.parent.gameObject.GetComponent<RockPillar>();
            if (rigidbody2D != null)
            {
                GetComponent<Rigidbody2D>().isKinematic = false;
                rigidbody2D.AddForce(new Vector2(80, -10));
            }
            // RockPillar.enableGravity loops from index baseValue - 1 down to 0, so the parts
            // before this index in its childs array fall.
            rockPillar.enableGravity(baseValue);
            isFall = true;
        }
        

    }

    private int BaseRotate()
    {
        var rand = UnityEngine.Random.value;
        // A value above 0.5 gives -1 and anything else gives 1, so each direction is about equally
        // likely.
        if(rand > 0.5f)
        {
            return -1;
        }
        return 1;
    }
}
