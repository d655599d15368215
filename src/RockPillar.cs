using UnityEngine;

/// <summary>
/// Attach this scipt to any rock pillar.
/// This script will handle the child within.
/// The child must only have PillarPart class.
/// Please modify it <see cref="PillarPart"/>
/// </summary>
public class RockPillar : Obstacles
{

    [SerializeField]
    private GameObject[] childs;

    /// <summary>
    /// Releases parts baseValue-1 down to 0; baseValue must not exceed childs.Length. Triggers let
    /// falling parts pass through other objects.
    /// </summary>
    public void enableGravity(int baseValue)
    {
        for (int i = baseValue - 1; i >= 0; i--)
        { 
            childs[i].GetComponent<Rigidbody2D>().isKinematic = false;
            // Int Range: x from -10 to 9; y from the (-8, -10) pair yields -8 or -9.
            childs[i].GetComponent<Rigidbody2D>().AddForce(new Vector2(UnityEngine.Random.Range(-10, 10), UnityEngine.Random.Range(-8, -10)));
            childs[i].GetComponent<Rigidbody2D>().gravityScale = 0.9f;
            childs[i].GetComponent<PolygonCollider2D>().isTrigger = true;
            childs[i].GetComponent<PillarPart>().isFall = true;
        }
    }
}
