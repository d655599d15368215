using UnityEngine;

public class Projectile : MonoBehaviour {
  public float speed = 200;
  public Vector3 direction = new Vector3(1, 0, 0);


	// Update is called once per frame
	void Update () {
    if (!Game._isPause) {
      // Moves in local space, so the parent's rotation and scale affect the path.
      transform.localPosition += direction * (speed * Time.deltaTime);
    }
	}
}
