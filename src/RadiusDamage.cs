using UnityEngine;

public class RadiusDamage : Damage {
  public LayerMask layers;
  public float radius = 1f;

  protected override void Trigger(GameObject other) {
    Collider2D[] cs = Physics2D.OverlapCircleAll(transform.position, radius, layers.value);

    foreach (Collider2D c in cs) {
      Health health = c.transform.gameObject.GetComponent<Health>();

      // A PillarPart is skipped; colliders after it in the array still take damage.
      if(c.transform.gameObject.GetComponent<PillarPart>()) {
        continue;
      }
      if (health != null && !health.IsInvulnerable) {
        health.Damage(value);
      }
    }

    // Invoked once per trigger, even when nothing in range was damaged.
    OnDamage.Invoke();
  }
}
