/*
 * Deals a fixed damage value on trigger or collision contact to objects tagged Obstacle that have
 * a Health component and are not invulnerable.
 */
using UnityEngine;

public class RotatingShieldDamage : MonoBehaviour {
  public float value = 1f;

  protected virtual void Start () {
  }

  protected virtual void OnTriggerEnter2D(Collider2D other) {
    Trigger(other.gameObject);
  }

  protected virtual void OnCollisionEnter2D(Collision2D collision) {
    Trigger(collision.gameObject);
  }

  protected virtual void Trigger(GameObject other) {
    Health health = other.GetComponent<Health>();

    if (health != null && other.tag == "Obstacle" && !health.IsInvulnerable) {
      health.Damage(value);
    }
  }
}
