using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Hit points of the player, an enemy or a part. Added (pink) health from x2Heal is lost before the
/// normal health; OnDeath fires once when the normal health reaches zero.
/// </summary>
public class Health : MonoBehaviour
{
	public int maxHealth = 100;
	public int currentHealth = 100;
	public bool noLaserDamage;
	public UnityEvent OnDeath = new UnityEvent();
	public UnityEvent OnDamaged = new UnityEvent();
	public UnityEvent OnValueChanged = new UnityEvent();
	public UnityEvent OnAddedValueChanged = new UnityEvent();
	int addedHealth;
	bool isInvulnerable;

	public bool IsInvulnerable
	{
		get { return isInvulnerable; }
		set { isInvulnerable = value; }
	}

	public bool IsDead
	{
		get { return currentHealth <= 0; }
	}

	public float percent
	{
		get { return normalHealthPercent; }
	}

	public float normalHealthPercent
	{
		get { return (float)currentHealth / maxHealth; }
	}

	public float addedHealthPercent
	{
		get { return (float)addedHealth / maxHealth; }
	}

	/// <summary>
	/// Ignored while invulnerable or dead. A negative amount heals (Boss5Controller syncs with it).
	/// </summary>
	public void Damage(float amount)
	{
		if (IsInvulnerable || IsDead)
		{
			return;
		}
		int hit = Mathf.RoundToInt(amount);
		if (hit > 0 && addedHealth > 0)
		{
			int absorbed = Mathf.Min(hit, addedHealth);
			SetAdded(addedHealth - absorbed);
			hit -= absorbed;
		}
		SetHealth(currentHealth - hit);
		if (amount > 0)
		{
			OnDamaged.Invoke();
		}
		if (IsDead)
		{
			OnDeath.Invoke();
		}
	}

	public void Heal(float amount)
	{
		if (!IsDead)
		{
			SetHealth(currentHealth + Mathf.RoundToInt(amount));
		}
	}

	public void FullHeal()
	{
		SetHealth(maxHealth);
	}

	public void x2Heal()
	{
		FullHeal();
		SetAdded(maxHealth);
	}

	public void Kill()
	{
		if (!IsDead)
		{
			SetAdded(0);
			SetHealth(0);
			OnDeath.Invoke();
		}
	}

	void SetHealth(int value)
	{
		currentHealth = Mathf.Min(Mathf.Max(value, 0), maxHealth);
		OnValueChanged.Invoke();
	}

	void SetAdded(int value)
	{
		addedHealth = value;
		OnAddedValueChanged.Invoke();
	}
}
