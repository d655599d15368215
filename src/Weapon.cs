/*
 * Base cooldown gate for weapons: Attack restarts the countdown from cooldown, Update lowers it by
 * frame time, and CanAttack is true once it reaches zero or below.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{
  public const int timeNormalWeapon = 1;
  public const int timeWideWeapon = 2;
  public const float timeLaserWeapon = 0.25f;
  public const int timeShortRangeWeapon = 2;
  protected float _cooldownTime;
  public float cooldown = 1.0f;

  public virtual bool CanAttack
  {
    get { return _cooldownTime <= 0; }
  }

  public virtual void Update()
  {
    if (_cooldownTime > 0) _cooldownTime -= Time.deltaTime;
  }

  public virtual void Attack()
  {
    _cooldownTime = cooldown;
  }
}
