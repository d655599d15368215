/*
 * Base pickup behaviour: while a magnet target is set and the game is unpaused, it moves toward
 * that target at a constant speed; it plays its pickup sound on any trigger contact.
 */
using UnityEngine;

public class PowerUp : MonoBehaviour {
  public Transform magnetTarget;
  public string pickupSfx = "Pickup";

  protected float speed = 6f;

	// Use this for initialization
	
	protected void OnEnable () {
    magnetTarget = null;   
	}
	
	// Update is called once per frame
	protected void Update () {
    if(!Game._isPause && magnetTarget != null) {
      Vector3 d = magnetTarget.transform.position - transform.position;
      d.z = 0;

      transform.position += d.normalized * speed * Time.deltaTime;
    }
	}

  protected virtual void OnTriggerEnter2D(Collider2D other) {
    if(!string.IsNullOrEmpty(pickupSfx)) {
      SoundManager.Instance.PlayEffectSound(pickupSfx);
    }
  }
}
