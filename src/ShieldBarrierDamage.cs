using UnityEngine;

public class ShieldBarrierDamage : MonoBehaviour {

	public UnityEngine.Events.UnityEvent OnDamage;
	public float value = 1;

	/// <summary>
	/// Function called before the first frame update.
	/// </summary>
	protected virtual void Start()
	{
		
	}

	/// <summary>
	/// Function called when the collider enters a trigger.
	/// </summary>
	/// <param name="other">The Collider involved in this collision.</param>
	protected virtual void OnTriggerEnter2D(Collider2D other)
	{
		Trigger(other.gameObject);
	}

	protected virtual void OnCollisionEnter2D(Collision2D collision)
	{
		Trigger(collision.gameObject);
	}

	/// <summary>
	/// Trigger the specified other.
	/// </summary>
	/// <param name="other">Other.</param>
	protected virtual void Trigger(GameObject other)
	{
		Health health = other.GetComponent<Health>();

		if(health != null)
		{
			if(other.tag == "Enemy")
			{
				if (other.gameObject.GetComponent<Destructible>().IsDestroyedByShieldBarrier)
				{
					// Invulnerable targets take no damage and raise no OnDamage.
					if (!health.IsInvulnerable)
					{
						health.Damage(value);
						// OnDamage fires once per damaging contact, after the damage is applied.
						OnDamage.Invoke();
					}

				}
			}
		}
	}
}
